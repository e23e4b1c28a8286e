/*
 * Shows live DALI bus traffic that a gateway reports over UDP, one grid row per decoded frame.
 * connect_disconnect starts a background worker (thr) that opens a UDP socket and sends a connect
 * request whose hex digit encodes the four enable menu items. The worker then hands every received
 * datagram to the UI thread. There display_data reads eight hex digits from each message and sorts
 * the value by bit masks into DALI1 16-bit or 24-bit frame kinds. It looks up command descriptions
 * in text tables loaded at construction, and add_stringa appends a numbered row. The stop flag and
 * thp are shared between the UI and the worker, and a DALI1 special command 0xC1 switches which
 * device table later lookups use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace TEST_DALI
{
	/// <summary>
	/// The form owns the socket state, the decoding tables and the grid. Its handlers hide it
	/// rather than close it, so tables, rows and the counter survive between showings.
	/// </summary>
	public class Test_Sniffer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tables are read relative to the current working directory, so a commands folder must be
		/// reachable from there; a missing file throws here and the form is not created. Device
		/// table 1 stays active until a 0xC1 special command selects another.
		/// </summary>
		public Test_Sniffer()
		{
			InitializeComponent();

            // Each table line starts with a hex code that display_data compares against: two
            // characters at offset 0 for the standard and device tables, and at offsets 1 and 2
            // for the special table.
            special_commands = File.ReadAllLines("commands\\Special_commands_1.txt");
            Standard_commands_1 = File.ReadAllLines("commands\\Standard_commands_1.txt");
            Standard_commands_2 = File.ReadAllLines("commands\\Standard_commands_2.txt");
            Device_commands_0 = File.ReadAllLines("commands\\Device_commands_0.txt");
            Device_commands_1 = File.ReadAllLines("commands\\Device_commands_1.txt");
            Device_commands_2 = File.ReadAllLines("commands\\Device_commands_2.txt");
            Device_commands_3 = File.ReadAllLines("commands\\Device_commands_3.txt");
            Device_commands_4 = File.ReadAllLines("commands\\Device_commands_4.txt");
            Device_commands_5 = File.ReadAllLines("commands\\Device_commands_5.txt");
            Device_commands_6 = File.ReadAllLines("commands\\Device_commands_6.txt");
            Device_commands_7 = File.ReadAllLines("commands\\Device_commands_7.txt");
            Device_commands_8 = File.ReadAllLines("commands\\Device_commands_8.txt");
            Device_commands = Device_commands_1;


        // The designer checks all four enable items and these lines clear them, so the connect
        // request carries 0 unless the user ticks items before connecting.
        DALI1_ANSWER.Checked=false;
        DALI1_COMMAND.Checked=false;
        DALI2_EVENT.Checked=false;
        DALI2_COMMAND.Checked=false;
      }

		/// <summary>
		/// Disconnects first when connected, so the worker sends its disconnect message, then only
		/// hides the form.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (!stop) connect_disconnect();
			Hide();
		}

  	/// <summary>
  	/// Gateway address and UDP port, which the owner must set before connecting; thr binds the same
  	/// number locally and also sends to it.
  	/// </summary>
  	public string IPaddress;
		public ushort port;
		/// <summary>
		/// Set true as soon as the worker starts, before the socket exists, and set false again by
		/// thr if the socket cannot be opened.
		/// </summary>
		public bool connesso;
		 public bool connesso_old;
        private string[] str_tot;
        string[] special_commands;

        string[] Standard_commands_1;
        string[] Standard_commands_2;
        
        string[] Device_commands_0;
        string[] Device_commands_1;
        string[] Device_commands_2;
        string[] Device_commands_3;
        string[] Device_commands_4;
        string[] Device_commands_5;
        string[] Device_commands_6;
        string[] Device_commands_7;
        string[] Device_commands_8;
        /// <summary>
        /// Active device table, consulted when Standard_commands_1 has no match; it points at one
        /// of the nine tables above and changes only through special command 0xC1.
        /// </summary>
        string [] Device_commands;

        DataGridView DGV;
        DataGridViewTextBoxColumn NUM;
        DataGridViewTextBoxColumn TYPE;
        DataGridViewTextBoxColumn ADDRESS;
        DataGridViewTextBoxColumn COMMAND;
        DataGridViewTextBoxColumn VALUE;
        DataGridViewTextBoxColumn DATE;
        DataGridViewTextBoxColumn Description;
        ToolStrip toolStrip1;
        ToolStripButton nuovoToolStripButton;
        ToolStripButton apriToolStripButton;
        ToolStripTextBox toolStripTextBox1;
        ToolStripButton salvaToolStripButton;
        ToolStripSeparator toolStripSeparator;
        ToolStripSeparator toolStripSeparator2;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton toolStripButton1;
        ToolStripButton toolStripButton2;
      ToolStripButton ToolStripButton;
      ToolStripSplitButton toolStripSplitButton1;
      public ToolStripMenuItem DALI1_ANSWER; 
      public ToolStripMenuItem DALI1_COMMAND;
      public ToolStripMenuItem DALI2_EVENT;
      public ToolStripMenuItem DALI2_COMMAND;


        /// <summary>
        /// true means idle. connect_disconnect clears it before starting the worker and raises it
        /// to end the loop; thr also raises it when the socket cannot be opened.
        /// </summary>
        public bool stop=true;
        /// <summary>
        /// Current worker; thr compares itself against this field, so an older worker ends after a
        /// reconnect replaces it.
        /// </summary>
        Thread thp;
        public bool esegui_comando=false;
        /// <summary>
        /// Counts every message passed to display_data, including those that fail to parse or are
        /// filtered out, so NUM values can have gaps: if the second of three messages is filtered,
        /// the rows read 1 and 3.
        /// </summary>
        uint num_event_arrived=0;
        System.Drawing.Color colore = System.Drawing.Color.Red;
        /// <summary>
        /// Worker body: open the socket, send the connect request once, loop on receive until
        /// stopped or replaced, then send the disconnect message and close.
        /// </summary>
        public void thr()
		{
            
			string str;
			byte enables=0;

				// stop is not checked during this wait, so a disconnect within it still leads to a
				// connect request, followed at once by the disconnect message.
				Thread.Sleep(2000);
				// Binds the same local port number as the gateway's port. Connect sets the default
				// destination, so Send needs no endpoint. If either fails, the monitor is left
				// disconnected.
				UdpClient udpClient = null;
				try
				{
				udpClient = new UdpClient(port);
				udpClient.Connect(IPaddress, port);
				}
				catch
				{
					if (udpClient != null) udpClient.Close();
					stop = true;
					connesso = false;
					return;
				}
    	 	
                Byte[] sendBytes;
                var utf8 = new System.Text.UTF8Encoding();

                // The enable mask is read only here, at connect time; ticking items later changes
                // only what display_data shows, not what the gateway was asked for.
                if (DALI1_ANSWER.Checked) enables |= 1;
                if (DALI1_COMMAND.Checked) enables |= 2;
                if (DALI2_EVENT.Checked) enables |= 4;
                if (DALI2_COMMAND.Checked) enables |= 8;

                // ANSWER=1, DALI1 COMMAND=2, DALI2 EVENT=4, DALI2 COMMAND=8, sent as one hex
                // digit: ANSWER plus DALI2 EVENT gives "F_CONNEC_5", all four give "F_CONNEC_F".
                sendBytes=utf8.GetBytes("F_CONNEC_" + enables.ToString("X"));
						udpClient.Send(sendBytes, sendBytes.Length);

						IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

						// A worker that a newer connect has replaced stops too.
						while(!stop && thp == Thread.CurrentThread)
						{
							// Receive throws on each 100 ms timeout and the empty catch swallows
							// it, which is what lets the loop test stop and thp again at regular
							// intervals.
							udpClient.Client.ReceiveTimeout=100;
							try
							{
							Byte[] receiveBytes = udpClient.Receive(ref RemoteIpEndPoint);

							
							// The lambda captures str. Invoke blocks until display_data has run on
							// the UI thread, so the next receive cannot overwrite str before it is
							// used.
							str=System.Text.Encoding.UTF8.GetString(receiveBytes,0, receiveBytes.Length);

              // The grid and the enable items belong to the UI thread, hence the marshalling. The
              // appended line break lies past the eight hex digits that display_data reads.
              this.Invoke((Action)(() => display_data(str + "\r\n")));

            }
							catch
							{
							}

						}
                        // Reached both when stop is raised and when a newer worker has replaced
                        // this one.
                        sendBytes=utf8.GetBytes ("F_DISCON");
        				udpClient.Send(sendBytes, sendBytes.Length);   
						udpClient.Close();


		}

		/// <summary>
		/// stop doubles as the connection state, and is cleared before the thread starts, so a
		/// second click disconnects. Disconnect only raises the flag, and the thread finishes on
		/// its own within one receive timeout. The thread does not keep the program running.
		/// </summary>
		private void connect_disconnect()
		{

			if (stop == true)
			{
					stop = false;
					thp = new Thread(thr);
					thp.IsBackground = true;
          thp.Start();
          connesso=true;
          

			}
			else
			{
				 stop=true;
				 connesso=false;
			}

		}

		/// <summary>
		/// Same toggle as the toolbar Connect button.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			connect_disconnect();
		}

		public void AppendText(string text, System.Drawing.Color color)
    {
    }
    /// <summary>
    /// Columns are NUM, TYPE, ADDRESS, COMMAND, VALUE, DATE, Description. For power frames (str4
    /// contains "PWR") str3 fills COMMAND and str4 fills VALUE; otherwise str4 goes to COMMAND,
    /// VALUE stays empty and str3 is not shown.
    /// </summary>
    public void add_stringa(string  str_dali_ver,string str2,string str3,string str4,string str5)
    {
        if (str4.Contains("PWR")) DGV.Rows.Add(new object[]
            {
                 num_event_arrived.ToString(),
                 str_dali_ver,
                 str2,
                 str3,
                 str4,
                 DateTime.Now.ToString(),
                 str5
            }
            );
        else DGV.Rows.Add(new object[]
            {
                 num_event_arrived.ToString(),
                 str_dali_ver,
                 str2,
                 str4,
                 "",
                 DateTime.Now.ToString(),
                 str5
            }
            );

        // Scrolls so the newest row stays in view after each add.
        DGV.FirstDisplayedScrollingRowIndex = DGV.RowCount - 1;
    }



    /// <summary>
    /// Output fields of prepara_stringa. display_data reads them back through this., because its
    /// own locals of the same names hide them.
    /// </summary>
    string str1 = "";
    string str2= "";
    string str3 = "";
    string str4 = "";
    /// <summary>
    /// Turns an input event into text: type picks the label in str2 and the meaning of evento in
    /// str4, and instance goes to str3 as two digits. Every path sets all three fields, so nothing
    /// carries over from an earlier call.
    /// </summary>
    void prepara_stringa( uint type, uint  instance, uint evento)
     {

         if (type == 0)
         {
             str2 = "GENERIC INPUT    ";
             if (evento == 0) str4 = " Generic Input released";
             else if (evento == 1) str4 = " Generic Input pressed ";
             else str4 = " Unknown           ";
         }
         else if (type == 1)
         {
             str2 = "PUSH BUTTON      ";
             if (evento == 0) str4 = " Button released   ";
             else if (evento == 1) str4 = " Button pressed    ";
             else if (evento == 2) str4 = " Short press       ";
             else if (evento == 5) str4 = " Double press      ";
             else if (evento == 9) str4 = " Long press start  ";
             else if (evento == 11) str4 = " Long press repeat ";
             else if (evento == 12) str4 = " Long press stop   ";
             else if (evento == 14) str4 = " Button free       ";
             else if (evento == 15) str4 = " Button stuck      ";
             else str4 = " Unknown           ";
         }
         else if (type == 2)
         {
             str2 = "ABSOLUTE INPUT   ";
             if (evento == 0) str4 = " Abs Input released";
             else if (evento == 1) str4 = " Abs Input pressed ";
             else str4 = " Unknown           ";
         }
         else if (type == 3)
         {
             str2 = "OCCUPANCY SENSOR ";
             // Occupancy events are bit flags. For example, 0x0B (binary 1011) gives " Movement
             // Sensor Occupied with movement"; bit 2 is clear, so no " Long" is added.
             if ((evento & 0x08) != 0) str4 = " Movement Sensor"; else str4 = " Presence Sensor";
             if ((evento & 0x04) != 0) str4 += " Long";
             if ((evento & 0x02) != 0) str4 += " Occupied"; else str4 += " Vacant";
             if ((evento & 0x01) != 0) str4 += " with movement"; else str4 += " no movement";

         }
         else if (type == 4)
         {
             str2 = "LIGHT SENSOR     ";
             // The raw 10-bit value is shown in decimal, unscaled.
             str4 = " Illuminance value = " + evento.ToString();
         }
         else if (type == 5)
         {
             str2 = "COLOR SENSOR     ";
             // Three hex digits cover the whole 10-bit event field.
             str4 = " event =0x" + evento.ToString("X3");
         }
         else if (type == 6)
         {
             str2 = "RELATIVE INPUT   ";
             if (evento == 0) str4 = " Rel Input released";
             else if (evento == 1) str4 = " Rel Input pressed ";
             else str4 = " Unknown           ";
         }
         else
         {
             str2 = "unknown type     ";
             str4 = " event =0x" + evento.ToString("X3");
         }
          str3 = " instance=" + instance.ToString("D2");
 
        
    } 
    
    /// <summary>
    /// Runs on the UI thread once per datagram. The message must hold eight hex digits starting at
    /// character 4; a shorter or non-hex message throws in the conversion, and the empty catch
    /// drops it without a row.
    /// </summary>
    void display_data(string str)
        {
        uint address = 0;
        uint instance_type = 0;
        uint data = 0;
        uint special = 0;

        uint instance = 0;

        uint evento = 0;
        string description = "";

        int i = 0; 
        string str_dali_ver="DALI 24";

        string str2="";
        string str3 = "";
        string str4="";


        bool valida=false;


        try
        {

        num_event_arrived++;

            
						// A message whose characters 4 to 11 are "00000AFE" gives val 0x0AFE,
						// which takes the 16-bit path.
						UInt32 val=Convert.ToUInt32(str.Substring(4,8),16);





                        // A value with the upper 16 bits clear is a 16-bit frame only while a
                        // DALI1 item is ticked; with both unticked it falls through to the 24-bit
                        // tests below.
                        if (((val & 0xFFFF0000) == 0) && (DALI1_COMMAND.Checked | DALI1_ANSWER.Checked))
                        {

                            /**************** DALI1 ANSWERS AND COMMANDS *******************/
                            str_dali_ver = "DALI 16";
                            ////////////////////// ANSWER  ///////////////////////
                            if (str.Contains("ANS") && DALI1_ANSWER.Checked)
                            {
                                
                                // Any message containing "ANS" counts as an answer while
                                // DALI1_ANSWER is ticked; only the low byte is used and the label
                                // becomes 8-bit. With the item unticked, the same message is tried
                                // as a command.
                                valida=true;
                                str_dali_ver = "DALI 8";
                                data = val & 0xFF;

                                str4 = "ANS =" + data.ToString("X2");


                            }
                            /////////////////////////////////  NORMAL POWER ARC //////////////
                            else if (((val & 0x8100) == 0) && DALI1_COMMAND.Checked) // normal arc
                            {
                                // Bit 15 clear selects a short address and bit 8 clear a direct
                                // power level. For 0x0AFE, address = 0x0A00 >> 9 = 5 and the level
                                // is FE, shown as DEVICE=05 and PWR =FE.
                                valida=true;

                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "DEVICE="+ address.ToString("D2");
                                str4 = "PWR =" + data.ToString("X2");

                            }
                             /////////////////////////////////  GROUP POWER ARC //////////////
                            else if (((val & 0xE100) == 0x8000) && DALI1_COMMAND.Checked)
                            {
                                // Bits 15 to 13 equal to 100 with bit 8 clear mark a group arc.
                                // Bits 13 and 14 are zero here, so the group is 0 to 15: 0x8A80
                                // gives GROUP =05, PWR =80.
                                valida=true;

                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "GROUP =" + address.ToString("D2");
                                str4 = "PWR =" + data.ToString("X2");

                            }
                            /////////////////////////////////  BROADCAST POWER ARC //////////////
                            else if (((val & 0xFD00) == 0xFC00) && DALI1_COMMAND.Checked)
                            {
                                // Mask 0xFD00 ignores bit 9, so high bytes 0xFC and 0xFE both
                                // match here as broadcast power.
                                valida=true;

                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "BROADCAST" ;
                                str4 = "PWR =" + data.ToString("X2");

                            }
                            /////////////////////////////////  BROADCAST POWER ARC //////////////
                            else if (((val & 0xFF00) == 0xFE00) && DALI1_COMMAND.Checked)
                            {
                                valida=true;

                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "BROADCAST";
                                str4 = "PWR =" + data.ToString("X2");

                            }
                            
                            /////////////////////////////////  NORMAL COMMAND ARC //////////////
                            else if (((val & 0x8100) == 0x100) && DALI1_COMMAND.Checked)
                            {
                                
                                // Bit 8 set selects a command. The description comes from the
                                // first Standard_commands_1 line whose first two characters equal
                                // the byte in upper-case hex, with any "XX" replaced by that byte;
                                // only if no line matches is the active device table tried.
                                valida=true;
                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "DEVICE="+ address.ToString("D2");
                                str4 = "COM =" + data.ToString("X2");

                                i=0;
                                while (i < Standard_commands_1.Length)
                                {
                                    // Each table line needs at least two characters, or Substring
                                    // throws and the outer catch drops the whole message.
                                    if (data.ToString("X2") == Standard_commands_1[i].Substring(0, 2))
                                    {
                                        if (description == "")
                                        {
                                            // The text starts after the two-character code and one
                                            // separator character.
                                            description = Standard_commands_1[i].Substring(3).Replace("XX", data.ToString("X2"));
                                        }
                                    }
                                    i++;
                                }
                                if (description == "")
                                {
                                    if (Device_commands != null)
                                    {
                                        i = 0;
                                        while (i < Device_commands.Length)
                                        {
                                            if (data.ToString("X2") == Device_commands[i].Substring(0, 2))
                                            {
                                                if (description == "")
                                                {
                                                    description = Device_commands[i].Substring(3).Replace("XX", data.ToString("X2"));
                                                }
                                            }
                                            i++;
                                        }
                                    }
                                }

                            }
                            /////////////////////////////////  GROUP COMMAND ARC //////////////
                            else if (((val & 0xE100) == 0x8100) && DALI1_COMMAND.Checked)
                            {
                                
                                // Same lookup as for a single device; only the address label
                                // differs.
                                valida=true;
                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;
                                str2 = "GROUP =" + address.ToString("D2");
                                str4 = "COM =" + data.ToString("X2");

                                i=0;
                                while (i < Standard_commands_1.Length)
                                {
                                    if (data.ToString("X2") == Standard_commands_1[i].Substring(0, 2))
                                    {
                                        if (description == "")
                                        {
                                            description = Standard_commands_1[i].Substring(3).Replace("XX", data.ToString("X2"));
                                        }
                                    }
                                    i++;
                                }
                                if (description == "")
                                {
                                    if (Device_commands != null)
                                    {
                                        i = 0;
                                        while (i < Device_commands.Length)
                                        {
                                            if (data.ToString("X2") == Device_commands[i].Substring(0, 2))
                                            {
                                                if (description == "")
                                                {
                                                    description = Device_commands[i].Substring(3).Replace("XX", data.ToString("X2"));
                                                }
                                            }
                                            i++;
                                        }
                                    }
                                }
                            }
                            /////////////////////////////////  BROADCAST COMMAND ARC //////////////
                            else if (((val & 0xFD00) == 0xFD00) && DALI1_COMMAND.Checked)
                            {
                                
                                // High bytes 0xFD and 0xFF both match, since the mask ignores bit
                                // 9.
                                valida=true;
                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;

                                str2 = "BROADCAST";
                                str4 = "COM =" + data.ToString("X2");
                                i=0;
                                while (i < Standard_commands_1.Length)
                                {
                                    if (data.ToString("X2") == Standard_commands_1[i].Substring(0, 2))
                                    {
                                        if (description == "")
                                        {
                                            description = Standard_commands_1[i].Substring(3).Replace("XX", data.ToString("X2"));
                                        }
                                    }
                                    i++;
                                }
                                if (description == "")
                                {
                                    if (Device_commands != null)
                                    {
                                        i = 0;
                                        while (i < Device_commands.Length)
                                        {
                                            if (data.ToString("X2") == Device_commands[i].Substring(0, 2))
                                            {
                                                if (description == "")
                                                {
                                                    description = Device_commands[i].Substring(3).Replace("XX", data.ToString("X2"));
                                                }
                                            }
                                            i++;
                                        }
                                    }
                                }
                            }
                            /////////////////////////////////  BROADCAST COMMAND ARC //////////////
                            else if (((val & 0xFE00) == 0x100) && DALI1_COMMAND.Checked)
                            {
                                
                                valida=true;
                                address = (val & 0x7E00) >> 9;
                                data = val & 0xFF;

                                str2 = "BROADCAST";
                                str4 = "COM =" + data.ToString("X2");
                                i=0;
                                while (i < Standard_commands_1.Length)
                                {
                                    if (data.ToString("X2") == Standard_commands_1[i].Substring(0, 2))
                                    {
                                        if (description == "")
                                        {
                                            description = Standard_commands_1[i].Substring(3).Replace("XX", data.ToString("X2"));
                                        }
                                    }
                                    i++;
                                }
                                if (description == "")
                                {
                                    if (Device_commands != null)
                                    {
                                        i = 0;
                                        while (i < Device_commands.Length)
                                        {
                                            if (data.ToString("X2") == Device_commands[i].Substring(0, 2))
                                            {
                                                if (description == "")
                                                {
                                                    description = Device_commands[i].Substring(3).Replace("XX", data.ToString("X2"));
                                                }
                                            }
                                            i++;
                                        }
                                    }
                                }
                            }
                            /////////////////////////////////  SPECIAL COMMANDS ARC     /////////
                            else if ((val & 0x8000) != 0)
                            {
                                // Reached by any remaining frame with bit 15 set, which is why the
                                // broadcast tests must come first. The high byte is the special
                                // command code.
                                valida = true;
                                special = (val & 0xFF00) >> 8;
                                data = val & 0xFF;

                                str2 = "SPECIAL COMMAND =" + special.ToString("X2");
                                str4 = "DAT =" + data.ToString("X2");
                                i=0;
                                while (i < special_commands.Length)
                                {
                                    // Unlike the other lookups, every matching line overwrites
                                    // description, so the last matching line wins.
                                    if (special.ToString("X2") == special_commands[i].Substring(1, 2))
                                    {
                                        description = special_commands[i].Substring(7).Replace("XX", data.ToString("X2"));
                                        // 0xC1 selects the device table for later command lookups:
                                        // data 1 to 8 picks that table and any other value picks
                                        // table 0, so frame 0xC106 makes Device_commands_6 active.
                                        // The choice outlives the connection and happens only if
                                        // the special table has a C1 line.
                                        if (special == 0xc1)
                                        {
                                            if(data==1) Device_commands =Device_commands_1;
                                            else if(data==2) Device_commands =Device_commands_2;
                                            else if(data==3) Device_commands =Device_commands_3;
                                            else if(data==4) Device_commands =Device_commands_4;
                                            else if(data==5) Device_commands =Device_commands_5;
                                            else if(data==6) Device_commands =Device_commands_6;
                                            else if(data==7) Device_commands =Device_commands_7;
                                            else if(data==8) Device_commands =Device_commands_8;
                                            else            Device_commands =Device_commands_0;
                                        }
                                    }
                                    i++;


                                }


                            }
                            else { }
                        }
                                ///////////////////////////////// DALI 2 EVENTS AND COMMANDS/////////////
                        else if (((val & 0x818000) == 0) && DALI2_COMMAND.Checked) // Abilita dali2
                        {
                            // 24-bit frames carry the address in bits 17 to 22, the instance in
                            // bits 10 to 14 and data in bits 0 to 9; bits 23, 16 and 15 all clear
                            // mark a device frame. For 0x0A0C05 that gives address 5, instance 3,
                            // data 005, and str3 is not shown because the row is not a PWR row.
                            valida=true;

                            address = (val & 0x7E0000) >> 17;
                            instance = (val & 0x7C00) >> 10;
                            data = val & 0x3FF;

                            str2 = "DEVICE..="+ address.ToString("D2");
                            str3 = "INSTTYPE=" + instance.ToString("D2");
                            str4 = "DATA=" + data.ToString("X3");
                        }
                        ///////////////////////////////// DALI 2 EVENTS        ////////////
                        else if ((val & 0x818000) == 0x8000)
                        {
                            // Bit 15 set with bits 23 and 16 clear. This branch, like the 0x800000
                            // and 0xC00000 branches below, is shown regardless of the enable
                            // items. X2 still prints three digits once data exceeds 0xFF.
                            valida=true;

                            address = (val & 0x7E0000) >> 17;
                            
                            data = val & 0x3FF;

                            str2 =address.ToString("D2");
                            str4 = "DATA=" + data.ToString("X2");

                        }
                        else if ((val & 0xC18000) == 0x800000)
                        {
                            // Bit 23 set and bit 22 clear mark a group, whose address uses only
                            // bits 17 to 21, so 0 to 31.
                            valida=true;

                            address = (val & 0x3E0000) >> 17;
                            instance = (val & 0x7C00) >> 10;
                            data = val & 0x3FF;

                            str2 = "DEVGROUP=" + address.ToString("D2");
                            str3 = "INSTTYPE=" + instance.ToString("D2");
                            str4 = "DATA=" + data.ToString("X3");

                        }
                        else if (((val & 0xC18000) == 0x808000) && DALI2_EVENT.Checked)
                        {
                            // Input event frame. Bits 17-21 are the instance type passed to
                            // prepara_stringa, not a group address.
                            valida=true;

                            instance_type = (val & 0x3E0000) >> 17;
                            instance = (val & 0x7C00) >> 10;
                            evento = val & 0x3FF;                
                                     
                            // For 0x828809 this gives type 1, instance 2, event 9, so PUSH BUTTON,
                            // instance=02 and Long press start; only str2 and str4 reach the grid.
                            prepara_stringa(instance_type, instance, evento);
                            // These locals hide the fields of the same names, so the results are
                            // copied explicitly.
                            str2 = this.str2;
                            str3 = this.str3;
                            str4 = this.str4;

                        }
                        else if ((val & 0xC18000) == 0xC00000)
                        {
                            // Bits 23 and 22 both set mark an instance group.
                            valida=true;


                            address = (val & 0x3E0000) >> 17;
                            instance = (val & 0x7C00) >> 10;
                            data = val & 0x3FF;

                            str2 = "INSTGRUP=" + address.ToString("D2");
                            str3 = "INSTTYPE=" + instance.ToString("D2");
                            str4 = "DATA=" + data.ToString("X3");

                        }
                        else if (DALI2_COMMAND.Checked)
                        {
                            // Catch-all for other 24-bit values while DALI2 COMMAND is ticked. The
                            // decoded fields do not reach the row, which holds only the number,
                            // the version label and the time.
                            valida=true;


                            address = (val & 0x3E0000)>>17;
                            instance = (val & 0x7C00)>>10;
                            data = val & 0x3FF;
                        }
                        else{}

                        // Only branches that set valida produce a row. description is filled only by
                        // the DALI1 command lookups.
                        if(valida) add_stringa(str_dali_ver,str2,str3,str4,description);
                    }
                        catch
                        {
                        }

        }

	
       /// <summary>
       /// Only sets the flag; nothing is sent from here.
       /// </summary>
       private void abilita_scrittura_dali2()
        {
            esegui_comando = true;
        }

       private void button3_Click(object sender, EventArgs e)
       {
           abilita_scrittura_dali2();

       }

        private void comboBox_Standard_SelectedIndexChanged(object sender, EventArgs e)
        {
            abilita_scrittura_dali2();
        }

        /// <summary>
        /// Toolbar Connect button, the same toggle as button2.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            connect_disconnect();
        }

        /// <summary>
        /// The form has no control box, so this Quit button is how the user leaves it. It
        /// disconnects first and then hides the form rather than closing it.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
 			if (!stop) connect_disconnect();
			Hide();
        }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }


        private void nuovoToolStripButton_Click(object sender, EventArgs e)
        {
            // Only the rows are cleared. num_event_arrived keeps counting, so numbering continues
            // after a clear.
            DGV.Rows.Clear();

        }



      /// <summary>
      /// The grid's seven columns follow the order in which add_stringa fills them. The four enable
      /// items start checked here, but the constructor clears them afterwards.
      /// </summary>
      private void InitializeComponent()
      {
          System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::TEST_DALI.Test_Sniffer));
          this.DGV = new System.Windows.Forms.DataGridView();
          this.NUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.TYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.ADDRESS = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.COMMAND = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.VALUE = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
          this.toolStrip1 = new System.Windows.Forms.ToolStrip();
          this.nuovoToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.apriToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
          this.salvaToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.ToolStripButton = new System.Windows.Forms.ToolStripButton();
          this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
          this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
          this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
          this.DALI1_ANSWER = new System.Windows.Forms.ToolStripMenuItem();
          this.DALI1_COMMAND = new System.Windows.Forms.ToolStripMenuItem();
          this.DALI2_EVENT = new System.Windows.Forms.ToolStripMenuItem();
          this.DALI2_COMMAND = new System.Windows.Forms.ToolStripMenuItem();
          ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
          this.toolStrip1.SuspendLayout();
          this.SuspendLayout();
          // 
          // DGV
          // 
          dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
          dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Blue;
          this.DGV.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
          this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NUM,
            this.TYPE,
            this.ADDRESS,
            this.COMMAND,
            this.VALUE,
            this.DATE,
            this.Description});
          this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
          this.DGV.Location = new System.Drawing.Point(0, 27);
          this.DGV.Name = "DGV";
          this.DGV.RowHeadersWidth = 51;
          this.DGV.RowTemplate.Height = 24;
          this.DGV.Size = new System.Drawing.Size(1365, 1028);
          this.DGV.TabIndex = 302;
          // 
          // NUM
          // 
          this.NUM.HeaderText = "NUM";
          this.NUM.MinimumWidth = 6;
          this.NUM.Name = "NUM";
          this.NUM.Width = 60;
          // 
          // TYPE
          // 
          this.TYPE.HeaderText = "TYPE";
          this.TYPE.MinimumWidth = 6;
          this.TYPE.Name = "TYPE";
          this.TYPE.Width = 60;
          // 
          // ADDRESS
          // 
          this.ADDRESS.HeaderText = "ADDRESS";
          this.ADDRESS.MinimumWidth = 6;
          this.ADDRESS.Name = "ADDRESS";
          this.ADDRESS.Width = 140;
          // 
          // COMMAND
          // 
          this.COMMAND.HeaderText = "COMMAND";
          this.COMMAND.MinimumWidth = 6;
          this.COMMAND.Name = "COMMAND";
          this.COMMAND.Width = 80;
          // 
          // VALUE
          // 
          this.VALUE.HeaderText = "VALUE";
          this.VALUE.MinimumWidth = 6;
          this.VALUE.Name = "VALUE";
          this.VALUE.Width = 80;
          // 
          // DATE
          // 
          this.DATE.HeaderText = "DATE";
          this.DATE.MinimumWidth = 6;
          this.DATE.Name = "DATE";
          this.DATE.Width = 120;
          // 
          // Description
          // 
          this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
          this.Description.HeaderText = "Description";
          this.Description.MinimumWidth = 6;
          this.Description.Name = "Description";
          // 
          // toolStrip1
          // 
          this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
          this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoToolStripButton,
            this.apriToolStripButton,
            this.toolStripTextBox1,
            this.salvaToolStripButton,
            this.toolStripSeparator,
            this.toolStripSeparator2,
            this.toolStripSeparator1,
            this.ToolStripButton,
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripSplitButton1});
          this.toolStrip1.Location = new System.Drawing.Point(0, 0);
          this.toolStrip1.Name = "toolStrip1";
          this.toolStrip1.Size = new System.Drawing.Size(1365, 27);
          this.toolStrip1.TabIndex = 302;
          this.toolStrip1.Text = "toolStrip1";
          // 
          // nuovoToolStripButton
          // 
          this.nuovoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.nuovoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("nuovoToolStripButton.Image")));
          this.nuovoToolStripButton.Name = "nuovoToolStripButton";
          this.nuovoToolStripButton.Size = new System.Drawing.Size(29, 24);
          this.nuovoToolStripButton.Text = "&Nuovo";
          this.nuovoToolStripButton.Click += new System.EventHandler(this.nuovoToolStripButton_Click);
          // 
          // apriToolStripButton
          // 
          this.apriToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.apriToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("apriToolStripButton.Image")));
          this.apriToolStripButton.Name = "apriToolStripButton";
          this.apriToolStripButton.Size = new System.Drawing.Size(29, 24);
          this.apriToolStripButton.Text = "&Apri";
          // 
          // toolStripTextBox1
          // 
          this.toolStripTextBox1.Font = new System.Drawing.Font("Segoe UI", 9F);
          this.toolStripTextBox1.Name = "toolStripTextBox1";
          this.toolStripTextBox1.Size = new System.Drawing.Size(140, 27);
          this.toolStripTextBox1.Text = "filename.txt";
          // 
          // salvaToolStripButton
          // 
          this.salvaToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.salvaToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaToolStripButton.Image")));
          this.salvaToolStripButton.Name = "salvaToolStripButton";
          this.salvaToolStripButton.Size = new System.Drawing.Size(29, 24);
          this.salvaToolStripButton.Text = "&Salva";
          // 
          // toolStripSeparator
          // 
          this.toolStripSeparator.Name = "toolStripSeparator";
          this.toolStripSeparator.Size = new System.Drawing.Size(6, 27);
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
          // 
          // ToolStripButton
          // 
          this.ToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
          this.ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton.Image")));
          this.ToolStripButton.Name = "ToolStripButton";
          this.ToolStripButton.Size = new System.Drawing.Size(29, 24);
          this.ToolStripButton.Text = "&?";
          // 
          // toolStripButton2
          // 
          this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
          this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
          this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.toolStripButton2.Name = "toolStripButton2";
          this.toolStripButton2.Size = new System.Drawing.Size(29, 24);
          this.toolStripButton2.Text = "Quit";
          this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
          // 
          // toolStripButton1
          // 
          this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
          this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripButton1.Image = global::TEST_DALI.Properties.Resources.rete;
          this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.toolStripButton1.Name = "toolStripButton1";
          this.toolStripButton1.Size = new System.Drawing.Size(29, 24);
          this.toolStripButton1.Text = "Connect";
          this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
          // 
          // toolStripSplitButton1
          // 
          this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DALI1_ANSWER,
            this.DALI1_COMMAND,
            this.DALI2_EVENT,
            this.DALI2_COMMAND});
          this.toolStripSplitButton1.Image = global::TEST_DALI.Properties.Resources.appunti;
          this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
          this.toolStripSplitButton1.Name = "toolStripSplitButton1";
          this.toolStripSplitButton1.Size = new System.Drawing.Size(39, 24);
          this.toolStripSplitButton1.Text = "Enables";
          // 
          // DALI1_ANSWER
          // 
          this.DALI1_ANSWER.Checked = true;
          this.DALI1_ANSWER.CheckOnClick = true;
          this.DALI1_ANSWER.CheckState = System.Windows.Forms.CheckState.Checked;
          this.DALI1_ANSWER.Name = "DALI1_ANSWER";
          this.DALI1_ANSWER.Size = new System.Drawing.Size(214, 26);
          this.DALI1_ANSWER.Text = "DALI1 ANSWER";
          this.DALI1_ANSWER.ToolTipText = "Enable Dali1 Answer";
          // 
          // DALI1_COMMAND
          // 
          this.DALI1_COMMAND.Checked = true;
          this.DALI1_COMMAND.CheckOnClick = true;
          this.DALI1_COMMAND.CheckState = System.Windows.Forms.CheckState.Checked;
          this.DALI1_COMMAND.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
          this.DALI1_COMMAND.Name = "DALI1_COMMAND";
          this.DALI1_COMMAND.Size = new System.Drawing.Size(214, 26);
          this.DALI1_COMMAND.Text = "DALI1 COMMAND";
          this.DALI1_COMMAND.ToolTipText = "Enable Dali1 Commands";
          // 
          // DALI2_EVENT
          // 
          this.DALI2_EVENT.Checked = true;
          this.DALI2_EVENT.CheckOnClick = true;
          this.DALI2_EVENT.CheckState = System.Windows.Forms.CheckState.Checked;
          this.DALI2_EVENT.Name = "DALI2_EVENT";
          this.DALI2_EVENT.Size = new System.Drawing.Size(214, 26);
          this.DALI2_EVENT.Text = "DALI2 EVENT";
          this.DALI2_EVENT.ToolTipText = "Enable Dali2 Events";
          // 
          // DALI2_COMMAND
          // 
          this.DALI2_COMMAND.Checked = true;
          this.DALI2_COMMAND.CheckOnClick = true;
          this.DALI2_COMMAND.CheckState = System.Windows.Forms.CheckState.Checked;
          this.DALI2_COMMAND.Name = "DALI2_COMMAND";
          this.DALI2_COMMAND.Size = new System.Drawing.Size(214, 26);
          this.DALI2_COMMAND.Text = "DALI2 COMMAND";
          this.DALI2_COMMAND.ToolTipText = "Enable Dali2 Commands";
          // 
          // Test_Sniffer
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(1365, 1055);
          this.ControlBox = false;
          this.Controls.Add(this.DGV);
          this.Controls.Add(this.toolStrip1);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "Test_Sniffer";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "Sniffer";
          ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
          this.toolStrip1.ResumeLayout(false);
          this.toolStrip1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }


      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

   }
}
