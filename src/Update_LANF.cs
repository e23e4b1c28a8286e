/*
 * Updates a device's firmware and web area over UDP and sends it a few service commands; a
 * separate class builds a fixed-layout byte request. Every exchange goes through read_generico,
 * which sends an ASCII command to indirizzo_ip (or to broadcast) on a given port and leaves the
 * reply text in testo_da_mostrare, where callers look for "O.K." or show it. start_prg_phase puts
 * the device in boot mode, update_program or update_web then send the file as 256-byte hex blocks
 * through scrivi_settore, and end_prg_phase returns the device to its application. READ_REQ copies
 * a DCE_RPC header into a 164-byte array and appends a 64-byte big-endian block after it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
 
namespace TEST_DALI
{
	/// <summary>
	/// Descrizione di riepilogo per Update_LAN.
	/// </summary>
	public partial class Update_LANF : System.Windows.Forms.Form
	{
		#region Dichiarazioni di porte UDP

		private const UInt16 PORTA_APP_1 = 10000;   // Default
		private const UInt16 PORTA_APP_2 = 5000;    // Alternativa (per AD200...)
        private const UInt16 PORTA_AUX = 10001;     // per set e get DateTime
        
        #endregion

		#region Apparati supportati

		private enum Apparati
		{
			NO_ONE, DATA_LOGGER, ALARM_MODEM, CAN_ANALIZER, CAN_TO_CAN, CAN_TO_485,
			NEXT
		};

		#endregion

		#region Variabili di classe

		/// <summary>
		/// Port for application-level commands (READSTATUS, GO_TO_BOOT); it starts at PORTA_APP_1
		/// and a caller can set it to PORTA_APP_2.
		/// </summary>
		public UInt16 porta_app = PORTA_APP_1;
		/// <summary>
		/// Port for bootloader commands: block writes, the configuration word, MAC, protection and
		/// the boot version query.
		/// </summary>
		public UInt16 porta_boot = 2008;   // Definisco la porta di boot

		/// <summary>
		/// Shared result of the last exchange in read_generico; scrivi_settore and write_program1
		/// check it for "O.K.", so it must be read before the next call overwrites it.
		/// </summary>
		public String testo_da_mostrare = "";

		/// <summary>
		/// Abilita l'emissione di uin bip acustico al termine delle principali operazioni (erase, write Flash)
		/// </summary>
		private	bool audio_on = false;
		/// <summary>
		/// When true, read_generico replaces the first character of GO_TO_BOOT and READSTATUS
		/// commands with a raw control byte before sending.
		/// </summary>
		public bool modalita_byte = true;
		/// <summary>
		/// Size in bytes of the file being written, used as the progress bar maximum and reset to 0
		/// when a write ends.
		/// </summary>
		public int bytes_totali = 0;

		/// <summary>
		/// Position_top, Position_left and Position_width are applied to the form by
		/// start_prg_phase, so they must be set before it is called.
		/// </summary>
		public Int32 Position_top = 0;
		public Int32 Position_left = 0;
		public Int32 Position_width = 0;
		public String defaultdir = "";
		public String aux = "";
		/// <summary>
		/// When true, read_generico sends nothing and leaves testo_da_mostrare unchanged, and
		/// scrivi_settore reports success without any network traffic.
		/// </summary>
		public bool testmode = false;

		#endregion

		#region Costruttori

		public Update_LANF()
		{
			//
            // Necessario per la finestra di progettazione
			//

			InitializeComponent();

		}

		#endregion

		#region Alcuni metodi utili
        
		/// <summary>
		/// Sends str on port and collects replies into testo_da_mostrare. The first reply may take
		/// up to delay ms; after each reply the timeout drops to 100 ms, and the receive timeout
		/// exception ends the loop. In broadcast mode every reply is appended followed by "\r\n ",
		/// for example "A\r\n B\r\n FINE" when two devices answer and display is true.
		/// </summary>
		private void read_generico(String str, int port, int delay, bool display)
		{
			if(!testmode)
			{
                if (display) {
                    // With display false this placeholder is not written, so in the single-reply
                    // path testo_da_mostrare keeps its previous value.
                    testo_da_mostrare = "---------------";
                }

				IPEndPoint Remote = new IPEndPoint(IPAddress.Broadcast, port); 
				IPEndPoint RemSource = new IPEndPoint(IPAddress.Any, port);
				// ASCII encoding yields one byte per character, so the byte at index 0 below is
				// the command's first letter.
				Byte[] sendBytes = Encoding.ASCII.GetBytes(str);
				
				if(str.Contains("GO_TO_BOOT") || str.Contains("READSTATUS"))
				{
					if(modalita_byte)
					{
						if(str.Contains("GO_TO_BOOT"))
							sendBytes[0] = 0x02;
						if(str.Contains("READSTATUS"))
							sendBytes[0] = 0x00;
					}
				}

				// Full broadcast: the command is sent once through a raw socket with
				// SocketFlags.DontRoute, then again through a UdpClient bound to the same port,
				// which then stays open to collect the answers.
				if(indirizzo_ip == "255.255.255.255")
				{
                    Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    IPEndPoint sd1 = new IPEndPoint(IPAddress.Parse(indirizzo_ip), port); 
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    // Binding to the command port means the packets leave from that port, and
                    // replies sent back to it are received by the client opened next.
                    socket.Bind(new IPEndPoint(IPAddress.Any, port));
                    socket.SendTo(sendBytes, 0, sendBytes.Length, SocketFlags.DontRoute, sd1);
                    socket.Close();

					// Invio il comando

					UdpClient udpSend = new UdpClient(RemSource);

                    udpSend.EnableBroadcast = true;
                    udpSend.Client.ReceiveTimeout = delay;
                    udpSend.Send(sendBytes, sendBytes.Length, Remote);
					
					// Leggo gli eventuali join
                        
                    bool fine = true;
                     
                    testo_da_mostrare = "";
                    while (fine)
                    {
                        try
                        {
                            Byte[] rec = udpSend.Receive(ref RemSource);
                            testo_da_mostrare = testo_da_mostrare + Encoding.UTF8.GetString(rec, 0, rec.Length) + "\r\n ";
                            udpSend.Client.ReceiveTimeout = 100;
                        }
                        catch
                        {
                            if(display)    testo_da_mostrare += "FINE";
                            fine = false;
                        }
                    }

                    udpSend.Close();
				}
				else
				{
                    // Unicast or subnet path: Connect filters incoming datagrams to indirizzo_ip,
                    // so only that device's reply is accepted.
                    UdpClient udpReceive = new UdpClient(RemSource);

                    udpReceive.EnableBroadcast = true;
                    udpReceive.Client.ReceiveTimeout = delay;
                    udpReceive.Connect(indirizzo_ip, port);						
                    udpReceive.Send(sendBytes, sendBytes.Length);

                    // Any address containing "255" is handled as a broadcast. The connected client
                    // is replaced with an unconnected one on the same port, because a connected
                    // UDP socket drops replies from any other sender.
                    if (indirizzo_ip.Contains("255"))
                    {
                        udpReceive.Close();

                        udpReceive = new UdpClient(RemSource);
                        udpReceive.EnableBroadcast = true;
                        udpReceive.Client.ReceiveTimeout = delay;

                        bool fine = true;

                        testo_da_mostrare = "";
                        while (fine)
                        {
                            try
                            {
                                Byte[] rec = udpReceive.Receive(ref RemSource);
                                testo_da_mostrare = testo_da_mostrare + Encoding.UTF8.GetString(rec, 0, rec.Length) + "\r\n ";
                                udpReceive.Client.ReceiveTimeout = 100;
                            }
                            catch
                            {
                                if (display)    testo_da_mostrare += "FINE";
                                fine = false;
                            }
                        }
                    }
                   else {
                         // Single device: exactly one reply is awaited for up to delay ms, and a
                         // timeout gives "ERROR" when display is true.
                         try
                        {
                            Byte[] rec = udpReceive.Receive(ref RemSource);
                            if (display)    testo_da_mostrare = Encoding.UTF8.GetString(rec, 0, rec.Length);
                        }
                        catch
                        {
                            if (display) testo_da_mostrare = "ERROR";
                        }
                   }
                    

					udpReceive.Close();
				}
			}
		}

		/// <summary>
		/// Queries the bootloader; the reply text (the boot version) is left in testo_da_mostrare.
		/// </summary>
		public void read_boot_vers()
		{
			read_generico("000000005000\n\r", porta_boot, 2000, true);  // Pacchetti di nolo, ma per il device indicano il comando
		}

		public void read_status()
		{
			read_generico("READSTATUS\r\n", porta_app, 2000, true);
		}

		/// <summary>
		/// Sends the boot port command, without showing its reply, and then reads the application
		/// status, so testo_da_mostrare ends up holding the READSTATUS reply.
		/// </summary>
		public void go_to_app()
		{
			read_generico("000000004100\n\r", porta_boot, 2000, false);  // Pacchetti di nolo, ma per il device indicano il comando
            read_status();
		}

		/// <summary>
		/// GO_TO_BOOT gets 4000 ms, twice the other commands; read_boot_vers then confirms the
		/// bootloader answers on porta_boot.
		/// </summary>
		public void go_to_boot()
		{
			read_generico("GO_TO_BOOT\r\n", porta_app, 4000, false);
			read_boot_vers();
		}



		/// <summary>
		/// Builds a block frame with type field "01". The frame is intext as 2 hex digits, address
		/// as 6, the type, the byte count as 4, the data hex and the CRC as 2. Returns 0 when the
		/// reply contains "O.K.", otherwise 1.
		/// </summary>
		private Int32 scrivi_settore(String str, int address, int numero, int intext, Byte CRC, bool mode_new)
		{
			String comando;
			Int32 ritorno = 0;

			if(!testmode)
			{
				if(address < 0x68000)
					comando = intext.ToString("X2") + address.ToString("X6") + "01" + numero.ToString("X4") + str + CRC.ToString("X2");
				else
					comando = intext.ToString("X2") + address.ToString("X6") + "01" + numero.ToString("X4") + str + CRC.ToString("X2");

				read_generico(comando, porta_boot, 2000, true);  // Pacchetti di nolo, ma per il device indicano il comando
    			if(!(testo_da_mostrare.Contains("O.K.")))
    				ritorno++;
			}

			return ritorno;
		}

		/// <summary>
		/// Writes one block and returns 0 when the reply contains "O.K.", otherwise 1. Example:
		/// intext 0, address 0x8000, 256 bytes, CRC 0x3C gives "00" + "008000" + "02" + "0100" +
		/// 512 data hex digits + "3C". From address 0x68000 upward the type field is "0B" instead
		/// of "02".
		/// </summary>
		private Int32 scrivi_settore(String str, int address, int numero, int intext, Byte CRC)
		{
			String comando;
			Int32 ritorno = 0;

			if(!testmode)
			{
				if(address < 0x68000)
					comando = intext.ToString("X2") + address.ToString("X6") + "02" + numero.ToString("X4") + str + CRC.ToString("X2");
				else
					comando = intext.ToString("X2") + address.ToString("X6") + "0B" + numero.ToString("X4") + str + CRC.ToString("X2");

				read_generico(comando, porta_boot, 2000, true);  // Pacchetti di nolo, ma per il device indicano il comando
    			if(!(testo_da_mostrare.Contains("O.K.")))
    				ritorno++;
			}

			return ritorno;
		}

		#endregion

		#region Metodi comuni a ogni struttura

		/// <summary>
		/// Order matters: the form is shown and placed before go_to_boot, so its progress bar is
		/// visible during the write that follows.
		/// </summary>
		public void start_prg_phase()
		{
			this.Show();
			this.Top = Position_top;
			this.Left = Position_left;
			this.Width = Position_width;
			go_to_boot();
		}

		/// <summary>
		/// Hides the form, then sends the device back to its application and reads its status.
		/// </summary>
		public void end_prg_phase()
		{
			this.Hide();
			go_to_app();
		}

		public void update_program()
		{
            write_program1();
		}

		public void update_web()
		{
			write_web();
		}
		
		public void update_conf()
		{
		}

		#endregion

		#region Variabili di eprogrammazione

		/// <summary>
		/// mac_address and protection are inserted verbatim into commands, so they must already be
		/// hex text.
		/// </summary>
		public String mac_address;
		public String protection;
        public String indirizzo_ip;
		public string nomefile;
		public string nome_web_file;
        /// <summary>
        /// inputfile and rinputfile are shared by both write methods; each opens them at the start
        /// and closes them in its finally block.
        /// </summary>
        private FileStream inputfile;
		private BinaryReader rinputfile;
		/// <summary>
		/// startprg and stopprg are the flash address range occupied by the program image; crcprg
		/// is the 32-bit sum of all its bytes.
		/// </summary>
		private int startprg;
		private int stopprg;
		private Int32 crcprg;

		#endregion
        
        #region Programmazione di Flash

		/// <summary>
		/// Writes nomefile to flash from 0x8000 in 256-byte blocks. Each block is tried up to three
		/// times, and the first block still failing stops the loop. After all blocks succeed, the
		/// image end and sum are sent as a configuration word. Returns 0 on success, non-zero on
		/// failure.
		/// </summary>
		private Int32 write_program1()
        {
			Byte CRC = 0;
            Int32 ritorno = 0;
            Int32 intext = 0;
			Int32 address = 0x8000;
			Int32 settore_size = 256;
			
            // Leggo l'intero programma
            inputfile = new FileStream(nomefile, FileMode.Open, FileAccess.Read);
             
            rinputfile = new BinaryReader(inputfile);

            Int32 c;
			Byte numero;
            
            Int32 byte_written = 0;

            // Casting to Int32 limits the image to files under 2 GB; each byte also becomes two
            // hex characters in the frame.
            Int32 filescount = (Int32)(inputfile.Length);

			bytes_totali = filescount;

			progressBar1.Maximum = bytes_totali;

			crcprg = 0;

			startprg = 0x8000;
			stopprg = startprg + filescount;
            
			if(ritorno == 0)
            {
                int numerobyte = 0;                
                String str = "";
                // The file is closed even when a block cannot be sent.
                try
                {
                for (c = 0; c < filescount; c++)
                {

                    numero = rinputfile.ReadByte();
					// The running sum wraps silently on overflow (unchecked Int32), unlike CRC,
					// which is a per-block XOR reset after each block.
					crcprg += numero;

                    str += numero.ToString("X2");
                    CRC ^= numero;
                    numerobyte++;

                    if (numerobyte == settore_size)
                    {
						ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);

						if(ritorno != 0)
                        {
							ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);
							if(ritorno != 0)
								ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);
                        }
                        
						str = "";
                        CRC = 0;
                        address += numerobyte;
                        numerobyte = 0;

                        // c is the index of the block's last byte, so after the first block the
                        // bar shows 255 out of the file length.
                        byte_written = c;

						progressBar1.Value = byte_written;
                    }

                	if(ritorno > 0)
                	{
                		break;
                	}
                }

				// The trailing partial block is sent once, without retries. Example: a 1000-byte
				// file sends three full blocks (768 bytes) and then 232 bytes at 0x8300.
				if(ritorno == 0)
					if(numerobyte > 0)  // C'è del materiale non ancora inviato
					{
						ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);

                        str = "";
                        CRC = 0;
						address += numerobyte;
						numerobyte = 0;
					}

                }
                finally
                {
				inputfile.Close();
                }

				if(ritorno == 0)
				{
					// Fixed prefix, then stopprg and crcprg each as four bytes lowest first, then
					// a fixed trailer. Example: a 1000-byte file gives stopprg 0x83E8, sent as
					// "E8830000".
					string scrivi_word_config = "000781000B001000800000" + 
						(stopprg & 0xff).ToString("X2") + 
						((stopprg >> 8) & 0xff).ToString("X2") + 
						((stopprg >> 16) & 0xff).ToString("X2") + 
						((stopprg >> 24) & 0xff).ToString("X2") +
						(crcprg & 0xff).ToString("X2") + 
						((crcprg >> 8) & 0xff).ToString("X2") + 
						((crcprg >> 16) & 0xff).ToString("X2") + 
						((crcprg >> 24) & 0xff).ToString("X2") + 
						"00000000A5";

					read_generico(scrivi_word_config, porta_boot, 2000, true); 

					if(!(testo_da_mostrare.Contains("O.K.")))
						ritorno++;
				}

           }

            // On failure it waits or beeps 500 ms and then shows a modal box; on success "DONE!!!"
            // replaces the last reply text.
            if(ritorno != 0)
            {
        		suona(500,500);
        		MessageBox.Show("FIRMWARE PROGRAMMING ERROR ...Test Connection or Device Status", "FIRMWARE PROGRAMMING ERROR ", MessageBoxButtons.OK);
            }
            else
            {
            	testo_da_mostrare = "DONE!!!";
            }

			bytes_totali = 0;

			return ritorno;
        }
        
		/// <summary>
		/// Same block loop as write_program1, but it reads nome_web_file and starts at 0x0C0000.
		/// That address is above 0x68000, so every block uses type "0B". No checksum or
		/// configuration word is sent afterwards.
		/// </summary>
		private Int32 write_web()
        {
			Byte CRC = 0;
            Int32 ritorno = 0;
            Int32 intext = 0;
			Int32 address = 0x0C0000;  // web area
			Int32 settore_size = 256;
			
            inputfile = new FileStream(nome_web_file, FileMode.Open, FileAccess.Read);
             
            rinputfile = new BinaryReader(inputfile);

            Int32 c;
			Byte numero;
            
            Int32 byte_written = 0;

            Int32 filescount = (Int32)(inputfile.Length);

			bytes_totali = filescount;

			progressBar1.Maximum = bytes_totali;
            
			if(ritorno == 0)
            {
                int numerobyte = 0;                
                String str = "";
                // The file is closed even when a block cannot be sent.
                try
                {
                for (c = 0; c < filescount; c++)
                {
                    numero = rinputfile.ReadByte();
                    str += numero.ToString("X2");
                    CRC ^= numero;
                    numerobyte++;

                    if (numerobyte == settore_size)
                    {
						ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);

						if(ritorno != 0)
                        {
							ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);
							if(ritorno != 0)
								ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);
                        }
                        
						str = "";
                        CRC = 0;
                        address += numerobyte;
                        numerobyte = 0;

                        byte_written = c;

						progressBar1.Value = byte_written;
                    }

                	if(ritorno > 0)
                	{
                		break;
                	}
                }

				if(ritorno == 0)
					if(numerobyte > 0)  // C'è del materiale non ancora inviato
					{
						ritorno = scrivi_settore(str, address, numerobyte, intext, CRC);

                        str = "";
                        CRC = 0;
						address += numerobyte;
						numerobyte = 0;
					}

                }
                finally
                {
				inputfile.Close();
                }
           }

            if(ritorno != 0)
            {
        		suona(500,500);
        		MessageBox.Show("WEB PROGRAMMING ERROR ...Test Connection or Device Status", "WEB PROGRAMMING ERROR ", MessageBoxButtons.OK);
            }
            else
            {
            	testo_da_mostrare = "DONE!!!";
            }

			bytes_totali = 0;

			return ritorno;
        }
        
        /// <summary>
        /// Sends mac_address between a fixed prefix and trailer; the reply is left in
        /// testo_da_mostrare and is not checked here.
        /// </summary>
        public void write_mac()
		{
			string comando = "000780040B0006" + mac_address + "A5";  // set mac address
			read_generico(comando, porta_boot, 2000, true); 
		}

		public void write_protection()
		{
			string comando = "000780000B0004" + protection + "A5";  // set protection
			read_generico(comando, porta_boot, 2000, true); 
		}


		#endregion

		#region Metodi ausiliari

        /// <summary>
        /// When sound is off it sleeps for the same duration, so the delay before the error message
        /// is the same either way.
        /// </summary>
        private void suona(Int32 frequency, Int32 duration)
    	{
    		// alert sound
    		if(audio_on)
    			Console.Beep(frequency,duration);
    		else
    			System.Threading.Thread.Sleep(duration);
    	}

        /// <summary>
        /// The progress bar fills the whole borderless form, and the form has no control box and no
        /// taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(472, 30);
            this.progressBar1.TabIndex = 217;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Update_LANF
            // 
            this.ClientSize = new System.Drawing.Size(472, 30);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.Name = "Update_LAN";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        #endregion

		#region Funzioni per set e get parametri: date&time, indirizzo mac. temperatura sensore

		/// <summary>
		/// DateTime.Now.ToString() follows the PC's current culture, so the text sent to the
		/// auxiliary port changes with regional settings.
		/// </summary>
		public void set_Date_and_time()
		{
			string comando;

			comando = "SET=" + DateTime.Now.ToString();

			read_generico(comando, PORTA_AUX, 2000, true); 
		}

		public void get_Date_and_time()
		{
			string comando = "GET=DATA & TIME";

			read_generico(comando, PORTA_AUX, 2000, true); 
		}

		#endregion
	
	}
}

namespace TEST_DALI
{
    // Struttura dati per richiesta lettura di record dati
    class READ_REQ
    {
        /// <summary>
        /// Output buffer of 164 bytes filled by calcola_array; the DCE_RPC header is copied first
        /// and this block (64 bytes) follows it, so the header array can be at most 100 bytes long.
        /// </summary>
        public Byte[] array;
        public DCE_RPC DCE_RPC_0;
        /// <summary>
        /// Public so a caller can set it before calcola_array; the constructor fills it with zeros.
        /// </summary>
        public Byte[] ARUUID;
        private Byte[] Target_ARUUID;
        private Byte[] padding;
        
        // uint16 block type
        private UInt16 btype = 0x0009;
        // uint16 block length
        private UInt16 BlockLength = 60;
        // uint8 Version High = 1(0x01)
        private Byte VersionH = 0x01;
        // uint8 Version low = 0(0x00)
        private Byte VersionL = 0x00;
        // uint16 Sequence number
        public UInt16 Sequence = 0;
        // uint32 API = 0
        public UInt32 API = 0; 
        // uint16 slot
        public UInt16 Slot = 2;
        // uint16 sublot
        public UInt16 Subslot = 1;
        // uint16 Hole
        public UInt16 Zero = 0;
        // uint16 Index
        public UInt16 Index = 0xAFF0;
        // uint32 Data length
        public UInt32 DataLength = 24;

        /// <summary>
        /// Allocates the buffers and the DCE_RPC header; every UUID and padding byte starts at
        /// zero.
        /// </summary>
        public READ_REQ()   // costruttore
        {
            array = new Byte[164];
            ARUUID = new Byte[16];
            Target_ARUUID = new Byte[16];
            padding = new Byte[8];

            ARUUID[0] = 0x00;
            ARUUID[1] = 0x00;
            ARUUID[2] = 0x00;
            ARUUID[3] = 0x00;
            ARUUID[4] = 0x00;
            ARUUID[5] = 0x00;
            ARUUID[6] = 0x00;
            ARUUID[7] = 0x00;
            ARUUID[8] = 0x00;
            ARUUID[9] = 0x00;
            ARUUID[10] = 0x00;
            ARUUID[11] = 0x00;
            ARUUID[12] = 0x00;
            ARUUID[13] = 0x00;
            ARUUID[14] = 0x00;
            ARUUID[15] = 0x00;

            Target_ARUUID[0] = 0x00;
            Target_ARUUID[1] = 0x00;
            Target_ARUUID[2] = 0x00;
            Target_ARUUID[3] = 0x00;
            Target_ARUUID[4] = 0x00;
            Target_ARUUID[5] = 0x00;
            Target_ARUUID[6] = 0x00;
            Target_ARUUID[7] = 0x00;
            Target_ARUUID[8] = 0x00;
            Target_ARUUID[9] = 0x00;
            Target_ARUUID[10] = 0x00;
            Target_ARUUID[11] = 0x00;
            Target_ARUUID[12] = 0x00;
            Target_ARUUID[13] = 0x00;
            Target_ARUUID[14] = 0x00;
            Target_ARUUID[15] = 0x00;

            DCE_RPC_0 = new DCE_RPC();
            
        }

        /// <summary>
        /// Copies the header built by DCE_RPC_0.calcola_array, then writes each field high byte
        /// first. Example: Index 0xAFF0 becomes AF, F0. BlockLength 60 equals the 64 block bytes
        /// written minus the four bytes of type and length.
        /// </summary>
        public void calcola_array()
        {
            // Riempe il COMMYNICATION
            Int32 j = 0;
            Int32 i = 0;

            DCE_RPC_0.calcola_array();

            for(i = 0; i < DCE_RPC_0.array.Length; i++)
                array[j++] = DCE_RPC_0.array[i];

            // Riempe il BLOCK
            array[j++] = (Byte)(btype >> 8);
            array[j++] = (Byte)(btype);

            array[j++] = (Byte)(BlockLength >> 8);
            array[j++] = (Byte)(BlockLength);

            array[j++] = VersionH;
            array[j++] = VersionL;

            array[j++] = (Byte)(Sequence >> 8);
            array[j++] = (Byte)(Sequence);

            // The order of the fields here fixes the wire layout; moving a write shifts every
            // later field.
            for (i = 0; i < 16; i++)
                array[j++] = ARUUID[i];

            array[j++] = (Byte)(API >> 24);
            array[j++] = (Byte)(API >> 16);
            array[j++] = (Byte)(API >> 8);
            array[j++] = (Byte)(API);

            array[j++] = (Byte)(Slot >> 8);
            array[j++] = (Byte)(Slot);

            array[j++] = (Byte)(Subslot >> 8);
            array[j++] = (Byte)(Subslot);

            array[j++] = (Byte)(Zero >> 8);
            array[j++] = (Byte)(Zero);

            array[j++] = (Byte)(Index >> 8);
            array[j++] = (Byte)(Index);

            array[j++] = (Byte)(DataLength >> 24);
            array[j++] = (Byte)(DataLength >> 16);
            array[j++] = (Byte)(DataLength >> 8);
            array[j++] = (Byte)(DataLength);

            for (i = 0; i < 16; i++)
                array[j++] = Target_ARUUID[i];

            for (i = 0; i < 8; i++)
                array[j++] = padding[i];
        }
    }
}
