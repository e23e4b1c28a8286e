/*
 * Shows events that arrive by UDP and holds a small panel for picking a command.
 * connect_disconnect starts thr on a background thread. thr receives datagrams on port and writes
 * each one as text into the 100-slot ring str_tot. timer1_Tick, on the UI thread, drains the ring
 * from str_index_out, decodes a hex field of each message into bit fields, and appends the result
 * to Rbox in four colors. The stop flag, together with a check that thread1 is still the running
 * thread, ends the receiver. Picking a command or pressing SEND only copies fields and raises
 * esegui_comando.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace TEST_DALI
{
    public partial class Test : Form
    {
        /// <summary>
        /// These are read by thr when it starts, so they must be set before connecting.
        /// </summary>
        public string IPaddress;
        public ushort port;
        /// <summary>
        /// true means disconnected. thr runs only while this is false.
        /// </summary>
        public bool stop = true;

        public bool esegui_comando = false;

        /// <summary>
        /// Only the receiver thread advances str_index_in, and only timer1_Tick advances
        /// str_index_out. Both wrap from 99 back to 0.
        /// </summary>
        int str_index_in = 0;
        int str_index_out = 0;
        string[] str_tot;

        uint num_event_arrived = 0;
        public Test()
        {
            InitializeComponent();
            // Each slot starts as "", so the ring never holds null.
            str_tot = new string[100];
            for (int i = 0; i < 100; i++)
                        str_tot[i]="";

        }


        private void button1_Click(object sender, EventArgs e)
        {
            // The monitor is stopped first. Hide keeps the form alive so it can be shown again
            // later.
            if(!stop)
                connect_disconnect();
            this.Hide();
        }

        private void Test_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window by its frame does what the Close button does, so the main form
            // can show the same window again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                button1_Click(sender, e);
                e.Cancel = true;
            }
        }

        private void checkCHGIP_CheckedChanged(object sender, EventArgs e)
        {

        }
        
        public void thr()
        {
            string post;

                // If the socket cannot be set up, the monitor is left disconnected.
                UdpClient server = null;
                try
                {
                // The socket is bound to the local port. Any failure while creating or connecting
                // it lands in the catch below.
                server = new UdpClient(port);
                server.Connect(IPaddress, 0);
                }
                catch
                {
                    if (server != null) server.Close();
                    stop = true;
                    // thr runs off the UI thread, so the button is reset through BeginInvoke.
                    BeginInvoke((Action)(() => buttonconnect.Text = "connect"));
                    return;
                }
                byte[] received = new byte[100];
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                
                // A receiver that a newer connect has replaced stops too.
                while (!stop && thread1 == Thread.CurrentThread)
                {
                    // Receive waits at most 100 ms. A timeout throws and is swallowed, so the loop
                    // checks stop and thread1 again at least that often.
                    server.Client.ReceiveTimeout = 100;
                        try
                        {
                            received = server.Receive(ref sender);
                        
                            // The whole datagram is decoded as UTF-8, and CRLF is added before it
                            // is stored.
                            post = Encoding.UTF8.GetString(received, 0, received.Length);
                            str_tot[str_index_in] = post + "\r\n";
                            str_index_in++;
                        if (str_index_in >= 100) str_index_in = 0;
                        }
                        catch
                        { }
                }
                
                // The socket is closed once the loop ends, whether through stop or through a newer
                // thread.
                server.Close();
            

        }



        Thread thread1;
        private void connect_disconnect()
        {
            if (stop)
            {
                // stop is cleared before the thread starts, so a second click disconnects. The
                // thread is a background one, so it does not keep the program running.
                stop = false;
                thread1 = new Thread(new ThreadStart(thr));
                thread1.IsBackground = true;
            thread1.Start();
            buttonconnect.Text="DisConnect";
            }
            else
            {
                // The thread is not joined. It sees stop within about 100 ms, when its current
                // receive times out.
                Rbox.Text = "";
            stop = true;
            buttonconnect.Text = "connect";
            }
        }
       
        private void buttonconnect_Click(object sender, EventArgs e)
        {
            connect_disconnect();
             
        }


         public void AppendText(string text, Color color)
    {
      Rbox.SelectionColor = color;
      Rbox.AppendText(text);
    }

        public void add_stringa(String str1, String str2, String str3, String str4)
    {
      // The four parts are always written in order: counter in white, first field in blue, second
      // in green, third in red.
      AppendText(str1, Color.White);
      AppendText(str2, Color.Blue);
      AppendText(str3, Color.Green);
      AppendText(str4, Color.Red);   
    }

        String str1 = "", str2="", str3="", str4="";
        private void prepara_stringa(UInt32 type, UInt32 instance, UInt32 evento)
        {
            // Sets str2 to the type name, str4 to the event text and str3 to the instance; str1 is
            // left as the caller set it. For type 3 with evento 0x003, bit 3 is clear, bit 2 is
            // clear, bit 1 is set and bit 0 is set, giving " Presence Sensor Occupied with
            // movement".
            if (type == 0) //   generic 0x00 
            {
                str2 = "GENERIC INPUT    ";

                if (evento == 0x000) str4 = " Generic Input released";
                else if (evento == 0x001) str4 = " Generic Input pressed ";

                else str4 = " Unknown           ";
            }
            else if (type == 1) // push button 0x01
            {
                str2 = "PUSH BUTTON      ";

                if (evento == 0x000) str4 = " Button released   ";
                else if (evento == 0x001) str4 = " Button pressed    ";
                else if (evento == 0x002) str4 = " Short press       ";
                else if (evento == 0x005) str4 = " Double press      ";
                else if (evento == 0x009) str4 = " Long press start  ";
                else if (evento == 0x00B) str4 = " Long press repeat ";
                else if (evento == 0x00C) str4 = " Long press stop   ";
                else if (evento == 0x00E) str4 = " Button free       ";
                else if (evento == 0x00F) str4 = " Button stuck      ";
                else str4 = " Unknown           ";
            }
            else if (type == 2) // absolute 0x02
            {
                str2 = "ABSOLUTE INPUT   ";

                if (evento == 0x000) str4 = " Abs Input released";
                else if (evento == 0x001) str4 = " Abs Input pressed ";
                
                else str4 = " Unknown           ";
            }
            else if (type == 3) // occupancy 0x03
            {
                str2 = "OCCUPANCY SENSOR ";

                if ((evento & 0x008) == 0x008)
                    str4 = " Movement Sensor";
                else
                    str4 = " Presence Sensor";
                if ((evento & 0x004) == 0x004)
                    str4 += " Long";
                if ((evento & 0x002) == 0x002)
                    str4 += " Occupied";
                else
                    str4 += " Vacant";
                if ((evento & 0x001) == 0x001)
                    str4 += " with movement";
                else
                    str4 += " no movement";
            }
            else if (type == 4) // brightness sensor 0x04
            {
                str2 = "LIGHT SENSOR     ";
                // The light value is shown in decimal. Color and unknown types show it as three
                // hex digits.
                str4 = " Illuminance value = " + evento.ToString();
            }
            else if (type == 5) // color sensor 0x05
            {
                str2 = "COLOR SENSOR     ";
                str4 = " event =0x" + evento.ToString("X3");
            }

            else if (type == 6) // RELATIVE 0x06
            {
                str2 = "RELATIVE INPUT   ";

                if (evento == 0x000) str4 = " Rel Input released";
                else if (evento == 0x001) str4 = " Rel Input pressed ";

                else str4 = " Unknown           ";
            }
            else
            {
                str2 = "unknown type     ";
                str4 = " event =0x" + evento.ToString("X3");
            }

            str3 = " instance=" + instance.ToString("D2");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Equal indices mean the ring is empty. Each tick drains every waiting message.
            while (str_index_in != str_index_out)
            {
                try
                {

                    num_event_arrived++;

                    str1 = "\r\n"+ num_event_arrived.ToString("D8") +"  ";

                    // Characters 4 to 11 of the message are parsed as hex. A shorter or non-hex
                    // message throws, and the catch skips it.
                    UInt32 event2 = Convert.ToUInt32(str_tot[str_index_out].Substring(4, 8), 16);

                    // Mask 0x818000 tests bits 23, 16 and 15. For example, 0x0A4C05 has all three
                    // clear, so it shows device 05, type 19 and data 005.
                    if ((event2 & 0x818000) == 0x000000)
                    {
                        UInt32 device2 = (event2 & 0x7E0000) >> 17; // device number 0-63
                        UInt32 insttyp = (event2 & 0x007C00) >> 10; // input device type
                        UInt32 d2      = (event2 & 0x0003FF);      // d2 code
                        str2 = "DEVICE..=" + device2.ToString("D2");
                        str3 = "INSTTYPE=" + insttyp.ToString("D2");
                        str4 = "    DATA=" + d2.ToString("X3");
                    }

                    else if ((event2 & 0x818000) == 0x008000)
                    {
                        UInt32 device2 = (event2 & 0x7E0000) >> 17; // device number 0-63
                        UInt32 instnum = (event2 & 0x007C00) >> 10; // instance number
                        UInt32 d2 = (event2 & 0x0003FF);      // d2 code
                        str2 = "  DEVICE=" + device2.ToString("D2");
                        str3 = " INSTNUM=" + instnum.ToString("D2");
                        str4 = "    DATA=" + d2.ToString("X3");
                    }


                    else if ((event2 & 0xC18000) == 0x800000)
                    {
                        UInt32 infogroup = (event2 & 0x3E0000) >> 17; // info group = device group
                        UInt32 insttyp = (event2 & 0x007C00) >> 10; // input device type
                        UInt32 d2 = (event2 & 0x0003FF);      // d2 code
                        str2 = "DEVGROUP=" + infogroup.ToString("D2");
                        str3 = "INSTTYPE=" + insttyp.ToString("D2");
                        str4 = "    DATA=" + d2.ToString("X3");
                    }
                    else if ((event2 & 0xC18000) == 0x808000)
                    {
                        UInt32 infogroup = (event2 & 0x3E0000) >> 17; // info group = device group
                        UInt32 instnum   = (event2 & 0x007C00) >> 10; // instance number
                        UInt32 d2        = (event2 & 0x0003FF);      // d2 code

                        prepara_stringa(infogroup, instnum, d2);
                    }
                    else if ((event2 & 0xC18000) == 0xC00000)
                    {
                        UInt32 infogroup = (event2 & 0x3E0000) >> 17; // info group = device group
                        UInt32 insttyp = (event2 & 0x007C00) >> 10; // input device type
                        UInt32 d2 = (event2 & 0x0003FF);      // d2 code
                        str2 = "INSTGRUP=" + infogroup.ToString("D2");
                        str3 = "INSTTYPE=" + insttyp.ToString("D2");
                        str4 = "    DATA=" + d2.ToString("X3");
                    }

                    else
                    {
                        // Any other bit pattern shows the raw text unchanged.
                        str2 = str_tot[str_index_out];
                        str3 = "";
                        str4 = "";
            }

                    add_stringa(str1, str2, str3, str4);
                }
                catch
                {
                }


                    // The index moves outside the try, so a message that fails to parse is dropped
                    // instead of blocking the ring.
                    str_index_out++;
                    if (str_index_out >= 100) str_index_out = 0;
                
                
            }
        }

        private void Rbox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Rbox.Text = "";
        }

//***********************************************************************
// segue parte dedicata a PannelliDaliFN3
        private void Test_Load(object sender, EventArgs e)
        {

        }

        private void abilita_scrittura_dali2()
        {
        // Only the flag is raised. Nothing in this class clears it or sends the command.
        esegui_comando = true;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            abilita_scrittura_dali2();
        }

        private void comboBox_Standard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Characters 0–1, 3–4 and 6–7 of the combo text become address, opcode and instance.
            // For text "AA BB CC ..." these are AA, BB and CC, and text shorter than 8 characters
            // throws.
            address.Text = comboBox_Standard.Text.Substring(0, 2);
            opcode.Text = comboBox_Standard.Text.Substring(3, 2);
            instance.Text = comboBox_Standard.Text.Substring(6, 2);
            // Picking an entry arms the command just as SEND does.
            abilita_scrittura_dali2();
        }
    }
}
