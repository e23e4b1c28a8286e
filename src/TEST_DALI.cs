/*
 * Runs the main console form's exchanges with the gateway and rebuilds its views from the replies.
 * ASCII requests go by UDP, or on the serial line chosen in Setup, to the address and ports held
 * in Setup. The DALI_INFO= and DALI_SCEN= replies are copied into diag_letta and scene_letta, and
 * populate_treeview reads diag_letta to list the devices and sensors present. set_panels and
 * mostra_objs_per_pannello choose which panels show for the selected node, the command lists are
 * filled from text files under "commands", and save_on_file and load_from_file move the same
 * buffers through NET.TXT in one fixed order.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace TEST_DALI
{
    public partial class TEST_DALI : Form
    {
        /// <summary>
        /// Setup, Test and Update_LAN are read without null checks, and the constructor shown does
        /// not create them, so each must be assigned before any method that reads it is called.
        /// </summary>
        Setup Setup;
        Test Test;
        compara compara;
        Update_LANF Update_LAN;

        /// <summary>
        /// Bytes per record in diag_letta: device n starts at dim_Dev * n, sensor n at
        /// dim_Dev * (n + 64).
        /// </summary>
        const int dim_Dev = 8;
        /// <summary>
        /// write_web writes the web image at 0x0C0000; its header is 128 ints, so the files follow
        /// 512 bytes later.
        /// </summary>
        const int START_POSITION_WEB_DATA = 0x0C0000 + 512;

        /// <summary>
        /// diag_letta holds 128 records of 8 bytes, 1024 bytes in all: 64 device records, then 64
        /// sensor records. scene_letta is 64 × 16 = 1024 bytes. A search resets diag_letta to 0 and
        /// scene_letta to 255.
        /// </summary>
        byte[] diag_letta = new byte[dim_Dev * 128];
        byte[] scene_letta = new byte[64 * 16];
        byte[] buff_dali = new byte[1024];
        string[] valori_ausiliari = new string[256];
        string[] status = new string[100];
        string[] arcval = new string[100];
        int[] nodes;
        int[] devices;
        int[] presents;
        byte[] byte_ricevuti;

        /// <summary>
        /// Per-instance values of the selected sensor, indexed by instance number 0 to 31.
        /// load_dati_per_instance fills them, so n must stay below 32.
        /// </summary>
        byte[] instances = new byte[32];
        byte[] primaryinstances = new byte[32];
        byte[] group1instances = new byte[32];
        byte[] group2instances = new byte[32];
        byte[] event_modes = new byte[32];
        byte[] enabledinstances = new byte[32];
        ComboBox[] combo_for_scenes = new ComboBox[16];
        Button[] but_for_scenes = new Button[16];
        RadioButton[] rbut_for_instances = new RadioButton[32];
        Button[] but_for_instances = new Button[32];

        int device_selezionato, sensor_selezionato, gruppo_selezionato, scena_selezionata, selected_instance;
        /// <summary>
        /// set_panels sets unicast, multicast, broadcast and sensor from the mode of the selected
        /// node. Exactly one of the first three is true after each call.
        /// </summary>
        bool unicast, multicast, broadcast, sensor, device_sensori = true, trovato_, loading_all;
        bool enable_refresh = true, enable_first = true, alto, ricercaincorso, enable_compare;
        byte risultato, incre_;
        int load_data, attesaperrescan;
        string da_mostrare = "", IP_ADD = "", buttonconnect_old = "connect", nodo_Selezionato = "DALINET";

        public TEST_DALI()
        {
            // Only the designer layout is built here. The helper forms and the timers' work depend
            // on state assigned later.
            InitializeComponent();
        }

        //===========================================
        // comunicazione con la scheda
        //===========================================

        /// <summary>
        /// Sends a text request to the device port and waits delay ms for one reply. DALI_INFO=
        /// and DALI_SCEN= replies fill diag_letta and scene_letta; any other reply is shown when
        /// display is set. Without a reply only the text changes.
        /// </summary>
        private void read_generico(string str, ushort port, int delay, bool display)
        {
            // The send and the receive are both inside this try. scambio_udp throws when no reply
            // arrives in time, and that throw is what leads to the NO ANSWER text.
            try
            {
                byte[] richiesta = Encoding.ASCII.GetBytes(str);
                byte[] ricevuti = scambio_udp(richiesta, richiesta.Length, port, delay);
                // The request text is compared exactly. The copy is cut to the buffer size: a
                // 2000-byte reply fills only the 1024 bytes of diag_letta. A 300-byte reply
                // overwrites the first 300 bytes and leaves the rest unchanged.
                if (str == "DALI_INFO=")
                    Array.Copy(ricevuti, diag_letta, Math.Min(ricevuti.Length, diag_letta.Length));
                else if (str == "DALI_SCEN=")
                    Array.Copy(ricevuti, scene_letta, Math.Min(ricevuti.Length, scene_letta.Length));
                else if (display)
                    testo_da_mostrare.Text = Encoding.ASCII.GetString(ricevuti);
            }
            catch (Exception)
            {
                // With display false a failed request leaves no trace.
                if (display)
                    testo_da_mostrare.Text = str + " --------  NO ANSWER";
            }
        }

        /// <summary>
        /// Sends the first num bytes of dati by UDP to the gateway's IP and port from an ephemeral
        /// port and returns the one reply; throws when none comes within delay ms.
        /// </summary>
        private byte[] scambio_udp(byte[] dati, int num, ushort port, int delay)
        {
            // A new client is used for each exchange. The finally block closes it even when
            // Receive throws on timeout.
            MyUdpClient udp = new MyUdpClient();
            try
            {
                // ReceiveTimeout is in milliseconds. A delay of 0 would make Receive wait without
                // limit.
                udp.Client.ReceiveTimeout = delay;
                udp.Send(dati, num, Setup.textBox_IP_ADD.Text, port);
                // Receive returns the first datagram that arrives and overwrites sorgente with
                // that datagram's sender.
                IPEndPoint sorgente = new IPEndPoint(IPAddress.Any, 0);
                return udp.Receive(ref sorgente);
            }
            finally
            {
                udp.Close();
            }
        }

        /// <summary>
        /// Sends the first num bytes of buff as a frame, by UDP to the console port or on the
        /// serial line chosen in Setup, and returns the reply text, or "--------" when none came.
        /// </summary>
        private string read_generico_buffer(byte[] buff, int num, ushort port)
        {
            // The placeholder is returned unchanged whenever either path fails, so callers cannot
            // tell a timeout from a bad port or bad settings.
            string risposta = "--------";
            if (Setup.radioseriale.Checked)
            {
                SerialPort seriale = null;
                try
                {
                    // The port name, speed and parity come from Setup. The parity name is parsed
                    // without regard to case, so "even" gives Parity.Even. A non-numeric speed
                    // throws here and is caught below.
                    seriale = new SerialPort(Setup.serport1.Text, Convert.ToInt32(Setup.speedport1.Text),
                        (Parity)Enum.Parse(typeof(Parity), Setup.combo_parity.Text, true));
                    // ReadLine waits up to one second for a line end. A timeout throws and leaves
                    // the placeholder as the result.
                    seriale.ReadTimeout = 1000;
                    seriale.Open();
                    seriale.Write(buff, 0, num);
                    // ReadLine drops the newline itself. Trim then removes any carriage return or
                    // spaces left around the reply.
                    risposta = seriale.ReadLine().Trim();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Closing in finally frees the port, so the next call can open it again.
                    if (seriale != null)
                        seriale.Close();
                }
                return risposta;
            }
            try
            {
                // The UDP path uses a fixed 1000 ms wait, whatever the caller's usual delay.
                risposta = Encoding.ASCII.GetString(scambio_udp(buff, num, port, 1000));
            }
            catch (Exception)
            {
            }
            return risposta;
        }

        private void read_status()
        {
            Update_LAN.indirizzo_ip = Setup.textBox_IP_ADD.Text;
            // This Convert is outside any try. Text that is not numeric, or above 65535, throws to
            // the caller.
            Update_LAN.porta_app = Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text);
            Update_LAN.read_status();
            testo_da_mostrare.Text = Update_LAN.testo_da_mostrare;
        }

        /// <summary>
        /// Settings file: IP address, console port and device port, one a line.
        /// </summary>
        private void loadfromfile(string nomefile)
        {
            // A missing file leaves all three settings unchanged. A shorter file sets only the
            // fields of its lines, so a file with two lines sets only the address and the console
            // port.
            if (!File.Exists(nomefile))
                return;
            string[] righe = File.ReadAllLines(nomefile);
            if (righe.Length > 0) Setup.textBox_IP_ADD.Text = righe[0].Trim();
            if (righe.Length > 1) Setup.textBox_IP_PORT.Text = righe[1].Trim();
            if (righe.Length > 2) Setup.textBox_IP_PORT_2.Text = righe[2].Trim();
        }

        //===========================================
        // albero della rete e pannelli
        //===========================================

        private bool presente(int record)
        {
            // Only bytes 0, 1 and 3 of a record decide presence. For device 5 these are bytes 40,
            // 41 and 43; bytes 2 and 4 to 7 are ignored.
            return diag_letta[dim_Dev * record] != 0 || diag_letta[dim_Dev * record + 1] != 0 || diag_letta[dim_Dev * record + 3] != 0;
        }

        private void populate_treeview_init()
        {
            DeviceView.BeginUpdate();
            DeviceView.Nodes.Clear();
            // Each node's key equals its text. Nodes["DEVICES"] and Nodes.Find by name depend on
            // that.
            TreeNode rete = DeviceView.Nodes.Add("DALINET", "DALINET");
            rete.Nodes.Add("DEVICES", "DEVICES");
            rete.Nodes.Add("SENSORS", "SENSORS");
            TreeNode gruppi = rete.Nodes.Add("GROUPS", "GROUPS");
            TreeNode scene = rete.Nodes.Add("SCENES", "SCENES");
            for (int i = 0; i < 16; i++)
            {
                gruppi.Nodes.Add("GROUP" + i, "GROUP" + i);
                scene.Nodes.Add("SCENE" + i, "SCENE" + i);
            }
            rete.Expand();
            DeviceView.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the tree with a node for every device and sensor present in diag_letta and
        /// selects nodo_Selezionato again.
        /// </summary>
        private void populate_treeview(bool espandi)
        {
            populate_treeview_init();
            TreeNode rete = DeviceView.Nodes[0];
            // One pass covers both halves of diag_letta: device i is record i and sensor i is
            // record i + 64.
            for (int i = 0; i < 64; i++)
            {
                if (presente(i))
                    rete.Nodes["DEVICES"].Nodes.Add("DEVICE" + i, "DEVICE" + i);
                if (presente(i + 64))
                    rete.Nodes["SENSORS"].Nodes.Add("SENSOR" + i, "SENSOR" + i);
            }
            if (espandi)
                DeviceView.ExpandAll();
            // Find searches the whole rebuilt tree by key. If the remembered node is gone, nothing
            // stays selected, because Clear dropped the old selection.
            TreeNode[] trovati = DeviceView.Nodes.Find(nodo_Selezionato, true);
            if (trovati.Length > 0)
                DeviceView.SelectedNode = trovati[0];
        }

        private void populate_treeview_init_search()
        {
            // With every byte zero, presente is false for all 128 records, so only the fixed
            // branches stay in the tree.
            for (int i = 0; i < diag_letta.Length; i++) diag_letta[i] = 0;
            for (int i = 0; i < scene_letta.Length; i++) scene_letta[i] = 255;
            populate_treeview_init();
        }

        /// <summary>
        /// Sets the addressing of the node's mode and shows the panels whose jobs apply to it.
        /// </summary>
        private void set_panels(modo_di_lavoro modo)
        {
            // Any mode other than DEVICE, SENSOR or GROUP counts as broadcast. For example, GROUP
            // gives multicast only, and SCENES gives broadcast.
            unicast = modo == modo_di_lavoro.DEVICE || modo == modo_di_lavoro.SENSOR;
            multicast = modo == modo_di_lavoro.GROUP;
            broadcast = !unicast && !multicast;
            sensor = modo == modo_di_lavoro.SENSOR;
            // label3 changes only for broadcast. In the other modes the caller sets the caption.
            if (broadcast)
                label3.Text = "BROADCAST";
            p_values.Visible = modo == modo_di_lavoro.DEVICE;
            p_scenes_set.Visible = modo == modo_di_lavoro.DALINET || modo == modo_di_lavoro.DEVICES || modo == modo_di_lavoro.DEVICE || modo == modo_di_lavoro.GROUP;
            p_instances.Visible = sensor;
            instancetabControl1.Visible = sensor;
            p_scenes.Visible = modo == modo_di_lavoro.SCENE;
            p_group.Visible = unicast;
        }

        private void mostra_objs_per_pannello(bool device)
        {
            // This writes some of the visibilities that set_panels also writes, so whichever runs
            // last decides those panels.
            Device_Status_Flags.Visible = device;
            p_values.Visible = device;
            p_scenes_set.Visible = device;
            Sensor_Status_Flags.Visible = !device;
            p_instances.Visible = !device;
            instancetabControl1.Visible = !device;
        }

        /// <summary>
        /// Reads type, enabled state, groups and event scheme of instance n of the selected sensor.
        /// </summary>
        private void load_dati_per_instance(byte n)
        {
            // Each query keeps its result only when trovato_ is set after write_command_2 returns.
            // A failed query leaves the array's earlier value in place.
            write_command_2((byte)sensor_selezionato, n, 0x80);
            if (trovato_) instances[n] = risultato;
            write_command_2((byte)sensor_selezionato, n, 0x86);
            if (trovato_) enabledinstances[n] = risultato;
            write_command_2((byte)sensor_selezionato, n, 0x88);
            if (trovato_) primaryinstances[n] = risultato;
            write_command_2((byte)sensor_selezionato, n, 0x89);
            if (trovato_) group1instances[n] = risultato;
            write_command_2((byte)sensor_selezionato, n, 0x8A);
            if (trovato_) group2instances[n] = risultato;
            write_command_2((byte)sensor_selezionato, n, 0x8B);
            if (trovato_) event_modes[n] = risultato;
            // The caption uses instances[n] even if the type query failed, so it can show an
            // earlier sensor's value.
            but_for_instances[n].Text = "INSTANCE " + n.ToString() + " TYPE " + instances[n].ToString();
            // Only the value 255 counts as enabled. Any other value paints the button gray.
            but_for_instances[n].BackColor = enabledinstances[n] == 255 ? Color.Azure : Color.Gray;
            but_for_instances[n].Visible = true;
        }

        //===========================================
        // liste dei comandi, impostazioni e file
        //===========================================

        private void riempi_combo(ComboBox combo, params string[] nomi)
        {
            // The files are read from a relative "commands" folder and their lines are added in
            // argument order. Missing files and blank lines are skipped, and kept lines are added
            // untrimmed.
            combo.Items.Clear();
            foreach (string nome in nomi)
            {
                string file = Path.Combine("commands", nome + ".txt");
                if (File.Exists(file))
                    foreach (string riga in File.ReadAllLines(file))
                        if (riga.Trim() != "")
                            combo.Items.Add(riga);
            }
        }

        private void load_combo_commands(string standard, string special, string composed)
        {
            riempi_combo(comboBox_Standard, standard, special, composed);
        }

        private void load_combo_commands_2(string standard, string special, string composed)
        {
            riempi_combo(Test.comboBox_Standard, standard, special, composed);
        }

        private void load_combo_sensor(string standard, string special, string composed)
        {
            riempi_combo(comboBox_Device, standard, special, composed);
            label7.Text = "Sensor commands";
        }

        private void load_combo_device(int type)
        {
            // For example, type 6 reads commands/Device_commands_6.txt.
            riempi_combo(comboBox_Device, "Device_commands_" + type.ToString());
            label7.Text = "Device commands";
        }

        private void carica_interfacce()
        {
            Test.combointerfaces.Items.Clear();
            // Only IPv4 unicast addresses are listed. Interfaces are not filtered by state, so
            // loopback and inactive adapters may appear too.
            foreach (NetworkInterface scheda in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation indirizzo in scheda.GetIPProperties().UnicastAddresses)
                    if (indirizzo.Address.AddressFamily == AddressFamily.InterNetwork)
                        Test.combointerfaces.Items.Add(indirizzo.Address.ToString());
        }

        private void load_serials_port()
        {
            Setup.serport1.Items.Clear();
            Setup.serport1.Items.AddRange(SerialPort.GetPortNames());
        }

        private void load_nodes(string nomefile)
        {
            if (!File.Exists(nomefile))
                return;
            string[] righe = File.ReadAllLines(nomefile);
            // nodes must already be allocated. Reading stops at the shorter of the file and the
            // array, and a non-numeric line throws.
            for (int i = 0; i < righe.Length && i < nodes.Length; i++)
                nodes[i] = Convert.ToInt32(righe[i].Trim());
        }

        /// <summary>
        /// NET.TXT: every byte of diag_letta, then of scene_letta, then every valori_ausiliari entry,
        /// one a line.
        /// </summary>
        private void save_on_file()
        {
            // The file holds 1024 + 1024 + 256 = 2304 lines. A null valori_ausiliari entry is
            // written as an empty line.
            StreamWriter sw = new StreamWriter("NET.TXT");
            foreach (byte b in diag_letta) sw.WriteLine(b);
            foreach (byte b in scene_letta) sw.WriteLine(b);
            foreach (string s in valori_ausiliari) sw.WriteLine(s);
            sw.Close();
        }

        private void load_from_file(string nomefile)
        {
            // The lines are read back in the order save_on_file wrote them. Fewer than 2304 lines,
            // or a byte value above 255, throws before the tree is rebuilt, and empty lines come
            // back as "" instead of null.
            string[] righe = File.ReadAllLines(nomefile);
            int j = 0;
            for (int i = 0; i < diag_letta.Length; i++) diag_letta[i] = Convert.ToByte(righe[j++]);
            for (int i = 0; i < scene_letta.Length; i++) scene_letta[i] = Convert.ToByte(righe[j++]);
            for (int i = 0; i < valori_ausiliari.Length; i++) valori_ausiliari[i] = righe[j++];
            populate_treeview(true);
        }
    }
}
