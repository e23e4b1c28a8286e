/*
 * Builds the byte frames sent to the DALI line and drives the form's timers, menus and buttons
 * that trigger them. The frame layout depends on which interface radio button in Setup is checked.
 * The SCI1 and SCI2 frames end in an XOR checksum, and the third layout is an 11-byte frame that
 * carries the incre_ counter. Each frame is staged in the shared buff_dali array and then handed
 * to manda_pacchetto with its length. Text commands go through read_generico on the port in
 * Setup.textBox_IP_PORT_2. Replies arrive in da_mostrare, and aggiorna_trovato turns them into
 * trovato_ and risultato, which the write_/read helpers check right after sending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
 
namespace TEST_DALI {
    public partial class TEST_DALI : Form {

        private void write_command(byte cmd)
        {
            // i ends up as the frame length. If no interface radio is checked it stays 0 and an
            // empty frame is sent.
            int i = 0;
            // The address checks run in sequence, so if more than one mode flag is true the last
            // one wins: broadcast over multicast over unicast.
            byte ad = 0;
            if (unicast)
                ad = (byte)device_selezionato;
            // Groups are numbered from 64, so group 3 gives ad 67.
            if (multicast)
                ad = (byte)(gruppo_selezionato + 64);
            if (broadcast)
                ad = 127;
            if (Setup.radioSCI1.Checked){
                // Doubling the address and setting the low bit marks the second byte as a command
                // rather than an arc level. Device 5 gives 11, group 3 gives 135 and broadcast
                // gives 255.
                i = prepare_command_sci1(3,0,0,0,(byte)(ad*2+1),cmd);
                }
            else if (Setup.radioSCI2.Checked){
                i = prepare_command_sci2(131,0,(byte)(ad*2+1),cmd);
                }
            else if (Setup.radioadfweb.Checked) {
                // This branch builds an 11-byte frame with a sequence byte refreshed by
                // incre_update. The address has 128 added instead of being shifted, so device 5
                // travels as 133.
                buff_dali[i++] = 0;
                buff_dali[i++] = 16;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 2;
                buff_dali[i++] = 4;
                incre_update();
                buff_dali[i++] = incre_;
                buff_dali[i++] = (byte)(ad + 128);
                buff_dali[i++] = cmd;
                buff_dali[i++] = 0;
            }
            // The true flag is passed for every addressed command. The raw SCI test sends below
            // pass false.
            manda_pacchetto(i, true);
        }

        /// <summary>
        /// Sends a command carrying an instance byte. address is used only by the third frame
        /// layout, and address2 only by SCI1 and SCI2. SCI1 has no field for instance and drops it.
        /// </summary>
        private void write_command_2(byte address, byte instance, byte cmd,byte address2)
        {
            int i = 0;
            if (Setup.radioSCI1.Checked)
            {
                i = prepare_command_sci1(3, 0, 0, 0, address2, cmd);
            }
            else if (Setup.radioSCI2.Checked)
            {
                // SCI2 uses 132 here, where write_command uses 131.
                i = prepare_command_sci2(132, address2, instance, cmd);
            }
            else if (Setup.radioadfweb.Checked)
            {
                buff_dali[i++] = 0;
                // This frame differs from write_command's in its second byte, 32 instead of 16.
                // Its last byte is the instance rather than 0.
                buff_dali[i++] = 32;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 2;
                buff_dali[i++] = 4;
                incre_update();
                buff_dali[i++] = incre_;
                buff_dali[i++] = address;
                buff_dali[i++] = cmd;
                buff_dali[i++] = instance;
            }
            manda_pacchetto(i, true);
        }

        private void write_command_2(byte address, byte instance, byte cmd)
        {
            // The same byte serves as both addresses, so the caller must already supply it in the
            // form each interface expects.
            write_command_2(address,instance,cmd,address);
        }

        /// <summary>
        /// Targets the selected sensor (sensor_selezionato), not device_selezionato, unless
        /// multicast or broadcast is set.
        /// </summary>
        private void write_command_2(byte instance, byte cmd)
        {
            byte ad = 0;
            if (unicast)
            {
                ad = (byte)sensor_selezionato;
             }
            if (multicast)
            {
                ad = (byte)(gruppo_selezionato + 64);
            }
            if (broadcast)
            {
                ad = 127;
            }

            // The raw ad goes to the third frame layout and the shifted ad*2+1 to SCI1/SCI2. For
            // example, sensor 4 gives 4 and 9.
            write_command_2(ad, instance, cmd, (byte)(ad * 2 + 1));
        }

        /// <summary>
        /// All three strings are hex. An invalid value or one above FF makes Convert.ToByte throw
        /// before anything is sent.
        /// </summary>
        public void send_command_DALI_2(string address, string opcode, string instance)
        {
            // The address "XX" means use the current selection and mode flags instead of an
            // explicit address.
            if (address == "XX")
            {
                write_command_2(System.Convert.ToByte(instance, 16), System.Convert.ToByte(opcode, 16));
            }
            else
            {
                write_command_2(System.Convert.ToByte(address, 16), System.Convert.ToByte(instance, 16), System.Convert.ToByte(opcode, 16));
            }
        }

        /// <summary>
        /// Parses textSci1 as consecutive hex pairs and sends them unchanged, with no checksum
        /// added. An odd trailing character is ignored by the integer division, so "03000B" sends 3
        /// bytes.
        /// </summary>
        private void write_command_sci1()
        {
            for (int i = 0; i < Test.textSci1.Text.Length / 2; i++)
                buff_dali[i] = System.Convert.ToByte(Test.textSci1.Text.Substring(i * 2, 2), 16);
            manda_pacchetto(Test.textSci1.Text.Length / 2, false);
        }

        private void write_command_sci2()
        {

            // Only the first two characters of each box are used. A box shorter than two
            // characters makes Substring throw.
            buff_dali[0] = (System.Convert.ToByte(Test.textSci2_0.Text.Substring(0, 2), 16));
            buff_dali[1] = System.Convert.ToByte(Test.textSci2_1.Text.Substring(0, 2), 16);
            buff_dali[2] = System.Convert.ToByte(Test.textSci2_2.Text.Substring(0, 2), 16);
            buff_dali[3] = System.Convert.ToByte(Test.textSci2_3.Text.Substring(0, 2), 16);
            // The checksum is the XOR of the four bytes, matching prepare_command_sci2.
            buff_dali[4] = (byte)(buff_dali[0] ^ buff_dali[1] ^ buff_dali[2] ^ buff_dali[3]);
            manda_pacchetto(5, false); 
            
        }

        /// <summary>
        /// Expects 24 hex characters in textchip, giving 12 bytes plus an XOR checksum in byte 12.
        /// Any parse or length failure is swallowed, so nothing is sent.
        /// </summary>
        private void write_command_chgip()
        {
            try
            {
                int i = 0;
                for (; i < 12; i++)
                    buff_dali[i] = System.Convert.ToByte(Test.textchip.Text.Substring(i * 2, 2), 16);
                // Byte 12 starts at 0 so the following loop accumulates only the 12 parsed bytes.
                buff_dali[12] = 0;
                i = 0;
                for (; i < 12; i++)
                    buff_dali[12] = (byte)(buff_dali[12] ^ buff_dali[i]);
                manda_pacchetto(13, false);
            }
            catch { }
        }

        private void write_command_protocol(string str)
        {
            // The text goes out as is through read_generico. The 1000 and true arguments match
            // every other read_generico call in this file.
            read_generico(str, System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void write_command_poll()
        {
            read_generico("X", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        /// <summary>
        /// Fills buff_dali[0..5] and appends their XOR as byte 6. It returns the frame length 7 for
        /// manda_pacchetto. For example, 3,0,0,0,11,5 gives a checksum of 3^11^5 = 13.
        /// </summary>
        private int prepare_command_sci1(byte d0, byte d1, byte d2, byte d3,byte d4,byte d5)
        {

            buff_dali[0] = d0;
            buff_dali[1] = d1;
            buff_dali[2] = d2;
            buff_dali[3] = d3;
            buff_dali[4] = d4;
            buff_dali[5] = d5;
            buff_dali[6] = (byte)(buff_dali[0] ^ buff_dali[1] ^ buff_dali[2] ^ buff_dali[3] ^ buff_dali[4] ^ buff_dali[5]);
            return 7;
        }

        /// <summary>
        /// SCI2 form of the same idea: four data bytes plus an XOR checksum, length 5. For example,
        /// 131,0,11,5 gives 131^11^5 = 141.
        /// </summary>
        private int prepare_command_sci2(byte d0, byte d1, byte d2, byte d3)
        {

            buff_dali[0] = d0;
            buff_dali[1] = d1;
            buff_dali[2] = d2;
            buff_dali[3] = d3;
            buff_dali[4] = (byte)(buff_dali[0] ^ buff_dali[1] ^ buff_dali[2] ^ buff_dali[3]);
            return 5;
        }


         /// <summary>
         /// Sends dat as a direct arc level. The SCI address is ad*2 with the low bit clear, so
         /// device 5 gives 10. The third layout sends ad without the +128 used for commands.
         /// </summary>
         private void write_arc_power_con_comando(byte dat)
        {
            int i = 0;
            byte ad = 0;
            if (unicast)
                ad = (byte)device_selezionato;
            if (multicast)
                ad = (byte)(gruppo_selezionato + 64);
            if (broadcast)
                ad = 127;
            // The branch order differs from write_command, but only one interface radio is
            // expected to be checked.
            if (Setup.radioadfweb.Checked)
            {
                buff_dali[i++] = 0;
                buff_dali[i++] = 16;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 2;
                buff_dali[i++] = 4;
                incre_update();
                buff_dali[i++] = incre_;
                buff_dali[i++] = ad;
                buff_dali[i++] = dat;
                buff_dali[i++] = 0;
            }
            else if (Setup.radioSCI1.Checked)
            {
                i = prepare_command_sci1(3, 0, 0, 0, (byte)(ad*2), dat);
            }
            else if (Setup.radioSCI2.Checked)
            {
                i = prepare_command_sci2(131, 0, (byte)(ad*2), dat);
            }

            manda_pacchetto(i, true);
        }

        /// <summary>
        /// Same as write_arc_power_con_comando except for the first byte of the third frame layout,
        /// which here depends on the target.
        /// </summary>
        private void write_arc_power_dato(byte dat)
        {
            int i = 0;
            byte ad = 0;
            if (unicast)
                ad = (byte)device_selezionato;
            if (multicast)
                ad = (byte)(gruppo_selezionato + 64);
            if (broadcast)
                ad = 127;
            if (Setup.radioadfweb.Checked)
            {
                // For the first byte, a device gives index+1, a group gives index+65 and broadcast
                // gives 81. So device 0 gives 1 and group 0 gives 65.
                if (unicast)
                    buff_dali[i++] = (byte)(device_selezionato + 1);
                if (multicast)
                    buff_dali[i++] = (byte)(gruppo_selezionato + 65);
                if (broadcast)
                    buff_dali[i++] = 81;
                buff_dali[i++] = 16;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 0;
                buff_dali[i++] = 2;
                buff_dali[i++] = 4;
                incre_update();
                buff_dali[i++] = incre_;
                buff_dali[i++] = ad;
                buff_dali[i++] = dat;
                buff_dali[i++] = 0;
            }
            else if (Setup.radioSCI1.Checked)
            {
                i = prepare_command_sci1(3, 0, 0, 0, (byte)(ad*2), dat);
            }
            else if (Setup.radioSCI2.Checked)
            {
                i = prepare_command_sci2(131, 0, (byte)(ad*2), dat);
            }
            manda_pacchetto(i, true);
        }

        /// <summary>
        /// A one-byte frame of 170, sent by timer1_Tick just before F_CONNEC is requested.
        /// </summary>
        private void write_null_data()
        {
            buff_dali[0] = 170;
            manda_pacchetto(1,true);
        }

        private void panel1_MouseClick(object sender, MouseEventArgs e)
        {
            write_DTR_ON_SCENE(0);
        }

        private void DeviceView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            show_device_data(e.Node.Text);
        }

        /// <summary>
        /// Two requests refresh the data, after which the tree is rebuilt. The unicast selection is
        /// then shown again using the node names "SENSOR"+n or "DEVICE"+n.
        /// </summary>
        private void read_and_populate()
        {
            read_generico("DALI_INFO=", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
            read_generico("DALI_SCEN=", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
            populate_treeview(false);
            if (unicast)
            {
                if (sensor)
                    show_device_data("SENSOR" + sensor_selezionato.ToString());
                else
                    show_device_data("DEVICE" + device_selezionato.ToString());
            }
            // Turning the button white again closes the grey "refresh pending" state set by the
            // refresh button and by DeviceView_MouseUp.
            button_refresh.BackColor = Color.White;
        }

        /// <summary>
        /// This handler and DeviceView_MouseUp share enable_first and enable_refresh. A Click after
        /// the first one clears enable_refresh, so the next MouseUp only re-arms it instead of
        /// scheduling a reload.
        /// </summary>
        private void DeviceView_Click(object sender, EventArgs e)
        {
            if (!enable_first)
                enable_refresh = false;
            else
                enable_first = false;
        }


        private void DeviceView_MouseUp(object sender, MouseEventArgs e)
        {
            // Setting load_data to 1 schedules read_and_populate on the next timer1 tick, but only
            // while Setup.Autorefresh is checked.
            if (enable_refresh)
            {
                load_data = 1;
                button_refresh.BackColor = Color.Gray;
            }
            else
                enable_refresh = true;
        }

        private void sETUPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Setup.Show();
            Setup.BringToFront();
        }

        private void button_refresh_Click(object sender, EventArgs e)
        {
            button_refresh.BackColor = Color.Gray;            
            read_and_populate();
        }

        private void DeviceView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// For sensors the DTR value is (n&lt;&lt;1)+1, so 5 gives 11. Otherwise the raw number is
        /// sent through write_command_2. The UInt16 is cast to byte, so values above 255 wrap: 300
        /// gives 44.
        /// </summary>
        private void button_set_address_Click(object sender, EventArgs e)
        {
            if(device_sensori)
                 store_XX_DTR((byte)((System.Convert.ToUInt16(add_to_set.Text)<<1) + 1));
            else
                write_command_2(96, 48,(byte)(System.Convert.ToUInt16(add_to_set.Text)),96);
            save_DTR_ADD();
        }

        /// <summary>
        /// Polls several flags set elsewhere and acts on each one once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Changing the IP text restarts a 40-tick countdown. read_status runs only after the
            // address has stayed unchanged for 40 ticks.
            if (Setup.textBox_IP_ADD.Text != IP_ADD)
            {
                attesaperrescan = 40;
                IP_ADD = Setup.textBox_IP_ADD.Text;
            }
            if (attesaperrescan != 0)
            {
                attesaperrescan--;
                if (attesaperrescan == 0)
                    read_status();
            }
            if (Setup.Autorefresh.Checked)
            {
                // load_data counts down once per tick and triggers read_and_populate when it
                // reaches 0. It is left untouched while Autorefresh is off.
                if (load_data > 0)
                {
                    load_data--;
                    if (load_data == 0)
                    {
                        read_and_populate();
                    }
                }
            }

            // aggiorna_modalita is a one-shot request from Setup. checkscan picks F_STOP, and
            // otherwise R_DALI1 chooses between F_SCAN1 and F_SCAN2.
            if (Setup.aggiorna_modalita)
            {
                if(Setup.checkscan.Checked)
                    read_generico("F_STOP", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                else{
                    if (Setup.R_DALI1.Checked)
                        read_generico("F_SCAN1", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                    else
                        read_generico("F_SCAN2", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                    }
                Setup.aggiorna_modalita = false;
            }

            if (Test.esegui_comando)
            {
                send_command_DALI_2(Test.address.Text, Test.opcode.Text, Test.instance.Text);
                Test.esegui_comando = false;
            }

            // buttonconnect_old keeps the last seen caption, so the connect or disconnect request
            // is sent only when the caption changes.
            if (Test.buttonconnect.Text != buttonconnect_old)
            {
                buttonconnect_old = Test.buttonconnect.Text;
                if (buttonconnect_old == "connect")
                    read_generico("F_DISCON", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                else
                {
                    // The 170 byte is sent before F_CONNEC.
                    write_null_data();
                    read_generico("F_CONNEC", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                    no_load();
                }
            }
        }

        /// <summary>
        /// Turns the pending reply in da_mostrare into screen text, trovato_ and risultato. An
        /// empty da_mostrare leaves all three unchanged.
        /// </summary>
        private void aggiorna_trovato()
        {
            string tmp = "";
            if (da_mostrare != "")
            {
                // In SCI1 and SCI2 modes every reply sets trovato_, but risultato is not updated.
                // Text containing "--------" is not displayed.
                if (Setup.radioSCI1.Checked) {
                    if(!da_mostrare.Contains("--------"))
                        testo_da_mostrare.Text = da_mostrare;
                    trovato_ = true;
                }
                else if (Setup.radioSCI2.Checked) {
                   if(!da_mostrare.Contains("--------"))
                       testo_da_mostrare.Text = da_mostrare;
                   trovato_ = true;
                }
                else if (da_mostrare.Contains("ANSWER NOT RECEIVED"))
                {
                    testo_da_mostrare.Text = "";
                    trovato_ = false;
                }
                else if (da_mostrare.Contains("ANSWER"))
                {
                    // The reply value is taken from the last two characters as hex. For example,
                    // "...ANSWER=3C" gives risultato 60, and "FF" is also labelled YES.
                    tmp = da_mostrare.Substring(da_mostrare.Length - 2);
                    if (tmp == "FF")
                        testo_da_mostrare.Text ="ANSWER=0X" + tmp + " (YES)";
                    else
                        testo_da_mostrare.Text ="ANSWER=0X" + tmp;
                    trovato_ = true;
                    try
                    {
                        risultato = Convert.ToByte(tmp, 16);
                    }
                    catch{ risultato = 0;
                    }
                }
                else
                {
                    trovato_ = false;
                }
                // Clearing da_mostrare ensures each reply is processed only once.
                da_mostrare = "";
            }
        }

        /// <summary>
        /// Handles the pending reply first, then treats the Test window's check boxes as one-shot
        /// triggers.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            aggiorna_trovato();
            if (Test.checkSci1.Checked)
            {
                // Each box is unchecked before its send, so a send that throws does not repeat on
                // every tick.
                Test.checkSci1.Checked = false;
                write_command_sci1();
            }
            if (Test.checkSci2.Checked)
            {
                Test.checkSci2.Checked = false;
                write_command_sci2();
            }
            if (Test.checkCHGIP.Checked)
            {
                Test.checkCHGIP.Checked = false;
                write_command_chgip();
            }
            if (Test.checkProtocol1.Checked)
            {
                Test.checkProtocol1.Checked = false;
                write_command_protocol(Test.textProtocol1.Text);
            }
            if (Test.checkProtocol2.Checked)
            {
                Test.checkProtocol2.Checked = false;
                write_command_protocol(Test.textProtocol2.Text);
            }
            if (Test.checkpoll.Checked)
            {
                Test.checkpoll.Checked = false;
                write_command_poll();
            }
	

        }

        /// <summary>
        /// A nonzero time blocks the UI thread for that many milliseconds and then closes the box.
        /// With 0 the box stays open.
        /// </summary>
        private void show_about_box(int time)
        {
            AboutBox1 ab = new AboutBox1();
            /* for about box */
            ab.Top = this.Top;
            ab.Left = this.Left;
            ab.Show();
            // Refresh paints the box before Thread.Sleep, which would otherwise stop it from
            // drawing.
            ab.Refresh();
            if (time != 0)
            {
                Thread.Sleep(time);
                ab.Close();
            }
        }

        private void show_about_box(int time,string str)
        {
            AboutBox1 ab = new AboutBox1();
            /* for about box */
            ab.Top = this.Top;
            ab.Left = this.Left;
            ab.textBoxDescription.Text = str;
            ab.Show();
            ab.Refresh();
            if (time != 0)
            {
                Thread.Sleep(time);
                ab.Close();
            }
        }

        private void hELPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Update_LAN needs the address and port set before read_status. Its testo_da_mostrare
            // is then shown in an about box that stays open.
            Update_LAN.indirizzo_ip = Setup.textBox_IP_ADD.Text;
            Update_LAN.porta_app = System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text);
            Update_LAN.read_status();
            show_about_box(0, Update_LAN.testo_da_mostrare);
        }

        private void panel_power_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button_scene_Click(object sender, EventArgs e)
        {
            go_to_SCENE((byte)scena_selezionata);
        }

        /// <summary>
        /// Splits a 24-bit address into high, middle and low bytes. For example, 0x123456 gives
        /// 0x12, 0x34, 0x56, and bits above 24 are dropped. The method then pauses 200 ms.
        /// </summary>
        private void compare_add(UInt32 long_add)
        {
            write_special_command(212, (byte)((long_add >> 16) & 0xff), (byte)((long_add >> 8) & 0xff), (byte)(long_add & 0xff), 0);
            Thread.Sleep(200);
        }

        private void spec_comm_initialize(byte mode)
        {
            // start initzalization (DALI2 sensors)
            write_special_command(210,mode,0,0,100);
        }

        private void spec_comm_randomize()
        {
            // randomize
            write_special_command(211,0,0,0,100);
        }

        /// <summary>
        /// The channel is shifted and the low bit set, so channel 3 gives 7. Channels of 128 and
        /// above wrap in the byte cast.
        /// </summary>
        private void spec_comm_prog_short(byte channel)
        {
            // program short add
            write_special_command(219, (byte)((channel << 1) + 1), 0, 0,10);
        }

        private void spec_comm_verify(byte channel)
        {
            // prog and verify short add
            write_special_command(220, (byte)((channel << 1) + 1), 0, 0, 10);
        }

        private void spec_comm_withdraw()
        {
            // withdraw
            write_special_command(213,0,0,0,10);
        }
        /// <summary>
        /// Unlike spec_comm_prog_short, this overload passes channel unshifted.
        /// </summary>
        private void spec_comm_withdraw(byte channel)
        {
            // withdraw
            write_special_command(213, channel,0,0, 100);
        }

        private void spec_comm_terminate()
        {
            // stop the initialization
            write_special_command(208, 0,0,0, 500);
        }

        /// <summary>
        /// Returns the first slot from start to 63 whose record in diag_letta has bytes 0, 1 and 3
        /// all zero. Byte 2 is not checked. If every slot is taken it returns 64.
        /// </summary>
        private byte find_empty_position(byte start)
        {
            byte i = start;
            for (; i < 64; i++)
            {
                if ((diag_letta[dim_Dev * i] == 0) && (diag_letta[dim_Dev * i + 1] == 0) && (diag_letta[dim_Dev * i + 3] == 0)) 
                {
                    break;
                }
            }
            return i;
        }

    /// <summary>
    /// Packs every file in source_dir into dest_file and writes a matching C table to tfs_data.c in
    /// the working directory. The packed file has a 128-int header followed by each file's
    /// '/'-prefixed, zero-terminated name and then its contents.
    /// </summary>
    private void prepara_file_per_web(string source_dir,string dest_file)
        {
            int i;
            int index = 0;
            int index2;
            int[] tmp = new int[128];
            string strdata="#include <tfs.h>\r\nTFS_DIR_ENTRY tfs_data[] = {\r\n";
            // The .bak files are deleted first so they are not included in files2.
            string[] files = System.IO.Directory.GetFiles(source_dir, "*.bak");
            foreach (string filename in files)
                File.Delete(filename);
            int j = START_POSITION_WEB_DATA;
            string[] files2 = Directory.GetFiles(source_dir);
            FileStream fs1 = new FileStream(dest_file, FileMode.Create, FileAccess.Write);        
            BinaryWriter bw = new BinaryWriter(fs1);
            // The streams are closed even when a file cannot be read or the header overflows.
            FileStream fs0 = null;
            try
            {
            // The header holds 4 fixed ints plus 4 per file in a 128-int array, so at most 31
            // files fit. A 32nd file makes the index overflow.
            tmp[index++] = 0x68AA33EE;// magic number
            tmp[index++] =  files2.Length;
            tmp[index++] =  files2.Length;
            tmp[index++] = 0x68AA33EE;// magic number
            foreach (string filename2 in files2)
            {
                fs0 = new FileStream(filename2, FileMode.Open, FileAccess.Read);
                int size=(int)fs0.Length;
                // Each entry records the name offset, 0, the data offset and the size. For
                // example, "index.htm" of 100 bytes at offset S has its data at S+11, and the next
                // entry starts at S+111.
                tmp[index++] = j;
                tmp[index++] = 0;
                // The stored name is the text after the first backslash of the path that
                // Directory.GetFiles returned.
                index2 = filename2.IndexOf("\\") + 1;
                // The +2 covers the leading '/' and the terminating 0 byte written in the second
                // pass.
                j = j+filename2.Substring(index2).Length + 2;
                tmp[index++] = j;
                tmp[index++] = size;
                j += size;
                fs0.Close();
            }
            
            // All 128 ints are written, with unused entries left at zero, so the data starts after
            // a fixed 512-byte header.
            for (i = 0; i < 128; i++)
                bw.Write(tmp[i]);
            // j restarts from the same base so the second pass reproduces the offsets already
            // written to the header. The C table therefore matches the header.
            j = START_POSITION_WEB_DATA;
            foreach (string filename3 in files2)
            {
                fs0 = new FileStream(filename3, FileMode.Open, FileAccess.Read);
                BinaryReader br0 = new BinaryReader(fs0);
                int size = (int)fs0.Length;
                strdata = strdata + "{(unsigned char *)0X" + j.ToString("X8");
                // The offsets count one byte per name character, which matches the bytes
                // BinaryWriter writes only for ASCII names.
                bw.Write('/');
                index2 = filename3.IndexOf("\\") + 1;
                for (i = 0; i < filename3.Substring(index2).Length; i++)
                    bw.Write((filename3.ToCharArray())[index2 + i]);
                bw.Write((byte)0);
                j = j + filename3.Substring(index2).Length + 2;
                strdata = strdata + ",0,(unsigned char *)0X" + j.ToString("X8") + ",0X" + size.ToString("X8") + "},\r\n";
                for (i = 0; i < size; i++)
                    bw.Write(br0.ReadByte());
                j += size;
                fs0.Close();
            }
            strdata = strdata + "{0,0,0,0}};";
            StreamWriter sw = new StreamWriter("tfs_data.c");
            sw.WriteLine(strdata);
            sw.Close();
            }
            finally
            {
            if (fs0 != null) fs0.Close();
            fs1.Close();
            }
        }

        /// <summary>
        /// Rebuilds the web image from whichever source folders exist. If neither exists, the
        /// web_files_dali.bin already in binaryfiles is used. The firmware and web image are then
        /// sent through Update_LAN.
        /// </summary>
        private void programma_scheda()
        {
            if (System.IO.Directory.Exists("web_files_dali_melbedor") || System.IO.Directory.Exists("web_files_dali_cymetra"))
            {
                if (System.IO.Directory.Exists("web_files_dali_melbedor"))
                    prepara_file_per_web("web_files_dali_melbedor", @"binaryfiles\web_files_dali_melbedor.bin");
                if (System.IO.Directory.Exists("web_files_dali_cymetra"))
                    prepara_file_per_web("web_files_dali_cymetra", @"binaryfiles\web_files_dali_cymetra.bin");
                // The melbedor image takes precedence. The cymetra image is copied only when it is
                // missing.
                if (System.IO.File.Exists(@"binaryfiles\web_files_dali_melbedor.bin"))
                    System.IO.File.Copy(@"binaryfiles\web_files_dali_melbedor.bin", @"binaryfiles\web_files_dali.bin", true);
                else
                    System.IO.File.Copy(@"binaryfiles\web_files_dali_cymetra.bin", @"binaryfiles\web_files_dali.bin", true);
            }
           
            // Refresh makes the message visible before the blocking programming calls.
            testo_da_mostrare.Text = "PROGRAMMING!!!";
            Refresh();
            Update_LAN.bytes_totali = 100;
            Update_LAN.indirizzo_ip = Setup.textBox_IP_ADD.Text;
            Update_LAN.nomefile = @"binaryfiles\B209.bin";
            Update_LAN.Position_left = Left;
            Update_LAN.Position_top = Top+panel_tree_image.Top + 200;
            Update_LAN.Position_width = Width;
            Update_LAN.nome_web_file = @"binaryfiles\web_files_dali.bin";
            // The four Update_LAN calls run in the order start, program, web, end, after the file
            // names and window position are set.
            Update_LAN.start_prg_phase();
            Update_LAN.update_program();
            Update_LAN.update_web();
            Update_LAN.end_prg_phase();
            testo_da_mostrare.Text = Update_LAN.testo_da_mostrare + "..." + Update_LAN.aux;
        }

        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            programma_scheda();
        }

        /// <summary>
        /// The combo text chooses the scene action: "OFF", "ACT" or a numeric level. A number
        /// outside 0-255 or non-numeric text makes Convert.ToByte throw.
        /// </summary>
        private void imposta_scena(byte index)
        {
            if (combo_for_scenes[index].Text == "OFF") write_OFF_SCENE(index);
            else if (combo_for_scenes[index].Text == "ACT") write_ACTUAL_ON_SCENE(index);
            else write_ON_SCENE(index, System.Convert.ToByte(combo_for_scenes[index].Text));
        }

        /// <summary>
        /// Pushes the on-screen settings to the currently selected device: six parameters, 16 group
        /// memberships and 16 scenes.
        /// </summary>
        private void set_all_for_device(byte channel)
        {
            write_min_level();
            write_max_level();
            write_system_failure_level();
            write_power_on_level();
            write_fade_time();
            write_fade_rate();
            int i = 0;
            for (; i < 16; i++)
            {
                // A checked group i sends command 96+i and an unchecked one 112+i. So group 3
                // gives 99 or 115.
                if (checked_Group_Flags.GetItemChecked(i))
                {
                    write_command((byte)(96 + i));
                }
                else
                {
                    write_command((byte)(112 + i));
                }
            }
            i = 0;
            for (; i < 16; i++)
            {
                imposta_scena((byte)i);
            }
        }

        /// <summary>
        /// Writes the box value through register 43, then sends query 162 and shows the reply if
        /// there was one. Without a reply the box keeps what was typed.
        /// </summary>
        private void write_min_level()
        {
            write_XX_REG(43, Convert.ToByte(MinimumBox.Text));
            write_command(162);
            if (trovato_)
                MinimumBox.Text = risultato.ToString();
            show_valori_ausiliari();
        }

        private void write_max_level()
        {
            write_XX_REG(42, Convert.ToByte(MaximumBox.Text));
            write_command(161);
            if (trovato_)
                MaximumBox.Text = risultato.ToString();
            show_valori_ausiliari();
        }

        private void write_system_failure_level()
        {
            write_XX_REG(44, Convert.ToByte(SystemFailBox.Text));
            write_command(164);
            if (trovato_)
                SystemFailBox.Text = risultato.ToString();
            show_valori_ausiliari();
        }

        private void write_power_on_level()
        {
            write_XX_REG(45, Convert.ToByte(PowerOnBox.Text));
            write_command(163);
            if (trovato_)
                PowerOnBox.Text = risultato.ToString();
            show_valori_ausiliari();
        }

        private void write_fade_time()
        {
            write_XX_REG(46, Convert.ToByte(FadeTimeBox.Text));
            write_command(165);
            if (trovato_)
            {
                // The reply packs fade time in the high nibble and fade rate in the low nibble.
                // For example, 0x47 gives time 4 and rate 7.
                FadeTimeBox.Text = ((risultato >> 4) & 0x0f).ToString();
                FadeRateBox.Text = (risultato & 0x0f).ToString();
            }
            show_valori_ausiliari();
        }

        private void write_fade_rate()
        {
            write_XX_REG(47, Convert.ToByte(FadeRateBox.Text));
            // Both fade writers read back through the same query 165 and refresh both boxes.
            write_command(165);
            if (trovato_)
            {
                FadeTimeBox.Text = ((risultato >> 4) & 0x0f).ToString();
                FadeRateBox.Text = (risultato & 0x0f).ToString();
            }
            show_valori_ausiliari();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            write_min_level();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            write_max_level();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            write_system_failure_level();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            write_power_on_level();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            write_fade_time();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            write_fade_rate();
        }

        /// <summary>
        /// Stores four values per device in valori_ausiliari: power-on, fail, fade time, fade rate.
        /// For example, device 2 uses entries 8-11.
        /// </summary>
        private void show_valori_ausiliari()
        {
            // The form is repainted before its box texts are cached in valori_ausiliari.
            Refresh();
            valori_ausiliari[device_selezionato * 4] = PowerOnBox.Text;
            valori_ausiliari[device_selezionato * 4+1] = SystemFailBox.Text;
            valori_ausiliari[device_selezionato * 4+2] = FadeTimeBox.Text;
            valori_ausiliari[device_selezionato * 4+3] = FadeRateBox.Text;
            no_load();
        }

        /// <summary>
        /// Sends queries 161 to 165 in order and fills each box only when trovato_ is set, before
        /// caching the values via show_valori_ausiliari.
        /// </summary>
        private void leggi_valori_ausiliari()
        {
            write_command(161);
            if (trovato_)
                MaximumBox.Text = risultato.ToString();
            write_command(162);
            if (trovato_)
                MinimumBox.Text = risultato.ToString();
            write_command(163);
            if (trovato_)
                PowerOnBox.Text = risultato.ToString();
            write_command(164);
            if (trovato_)
                SystemFailBox.Text = risultato.ToString();
            write_command(165);
            if (trovato_)
            {
                FadeTimeBox.Text = ((risultato >> 4) & 0x0f).ToString();
                FadeRateBox.Text = (risultato & 0x0f).ToString();
            }
            show_valori_ausiliari();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            leggi_valori_ausiliari();
        }

        private void saveOnFileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ADVBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void saveOnFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // save_on_file runs before the dialog. Afterwards "NET.TXT" is copied over the chosen
            // file. A cancelled dialog leaves FileName empty, so nothing is copied.
            save_on_file();
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.Filter = "Text File|*.txt";
            SaveFileDialog1.Title = "Save a text File";
            SaveFileDialog1.ShowDialog();
            if (SaveFileDialog1.FileName != "")
                File.Copy("NET.TXT", SaveFileDialog1.FileName, true);
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void carica_configurazione_dali_da_file()
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "Text File|*.txt";
            OpenFileDialog1.Title = "Open a text File";
            OpenFileDialog1.ShowDialog();
            // A cancelled dialog leaves FileName empty and nothing is loaded.
            if (OpenFileDialog1.FileName != "")
                load_from_file(OpenFileDialog1.FileName);
        }

        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            carica_configurazione_dali_da_file();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Uses the same two paths as button_set_address_Click, but with the fixed value 255.
            if (device_sensori)
                store_XX_DTR(255);
            else
                write_command_2(96, 48, 255, 96);
            save_DTR_ADD();
        }

        /// <summary>
        /// After loading, every occupied slot is selected through show_device_data and then
        /// rewritten. The selection must come first because set_all_for_device works on
        /// device_selezionato.
        /// </summary>
        private void loadFromFileAndUpdateDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            carica_configurazione_dali_da_file();
            set_panels(modo_di_lavoro.DEVICE);
            Refresh();
            for (byte i = 0; i < 64; i++)
            {
                // This occupancy test is the inverse of the emptiness test in find_empty_position.
                if ((diag_letta[dim_Dev * i] != 0 || diag_letta[dim_Dev * i+1] != 0) || diag_letta[dim_Dev * i+3] != 0) 
                {
                    show_device_data("DEVICE" + i.ToString());
                    Refresh();
                    set_all_for_device(i);
                }
            }
        }

        private void button_ballast_high_low_Click(object sender, EventArgs e)
        {
            // alto alternates on each click between the two S_BAL requests.
            if (alto)
            {
                read_generico("S_BAL_01_99", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                alto = false;
            }
            else
            {
                read_generico("S_BAL_01_20", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                alto = true;
            }
        }

        private void button_ballast_read_Click(object sender, EventArgs e)
        {
            read_generico("I_BAL_01_00", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void searchremoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only Yes starts the full search. ricercaincorso then makes timer3 poll F_TEST_SEARCH
            // until the search has ended.
            DialogResult r = MessageBox.Show("The Search will renumber all devices!!!", "Searching for devices in the Dali Network", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            if (r == DialogResult.Yes)
            {
                ricercaincorso = true;
                populate_treeview_init_search();


                DeviceView.ExpandAll();
                populate_treeview_init();
                read_generico("F_FULL_1_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                
            }
        }

        /// <summary>
        /// The partial search runs without confirmation and is polled the same way through
        /// ricercaincorso.
        /// </summary>
        private void searchPartialRemoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ricercaincorso = true;
            read_generico("F_PARZ_1_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void remoteSearchTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            read_generico("F_TEST_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void comboBox_Device_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In the DALI-2 case the combo text is read at fixed positions 0-1, 3-4 and 6-7. For
            // example, "01 23 45" gives address 01, opcode 23 and instance 45.
            if(label7.Text.Contains("Device"))
                send_command_DEVICE_1(comboBox_Device.Text, "00");
            else
                send_command_DALI_2(comboBox_Device.Text.Substring(0,2), comboBox_Device.Text.Substring(3, 2), comboBox_Device.Text.Substring(6, 2));
            no_load();
        }

        private void testDevicepanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Test.panelSCI.Visible = true;
            Test.panel_calmetro.Visible = true;
            testToolStripMenuItem_Click(sender, e);
        }

        private void button12_Click(object sender, EventArgs e)
        {
            if (label7.Text.Contains("Device"))
                send_command_DEVICE_1(comboBox_Device.Text, "00");
            else
                send_command_DALI_2(comboBox_Device.Text.Substring(0, 2), comboBox_Device.Text.Substring(3, 2), comboBox_Device.Text.Substring(6, 2));
            no_load();
        }

        /// <summary>
        /// Polls search progress while ricercaincorso is set. "SEARCH ENDED" stops polling and
        /// resets the colours, and "SEARCHING" turns the menu item orange.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {

            if (ricercaincorso)
            {
                read_generico("F_TEST_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                if (testo_da_mostrare.Text.Contains("SEARCH ENDED"))
                {
                    ricercaincorso = false;
                    searchToolStripMenuItem.ForeColor = Color.Black;
                    testo_da_mostrare.ForeColor = Color.Black;
                    if (enable_compare)
                    {
                    }
                }
                else if (testo_da_mostrare.Text.Contains("SEARCHING"))
                {
                    searchToolStripMenuItem.ForeColor = Color.Orange;
                }
            }
        }

        private void tESTPresenzeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The comparison window receives diag_letta with its record size dim_Dev and is
            // refreshed before being shown.
            compara.mostra(diag_letta, dim_Dev, compara.numdevices);
            compara.Show();
            compara.BringToFront();
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Test.IPaddress = Setup.textBox_IP_ADD.Text;
            // The Test window gets its port from textBox_IP_PORT, while the read_generico calls
            // here use textBox_IP_PORT_2.
            Test.port = System.Convert.ToUInt16(Setup.textBox_IP_PORT.Text);
            Test.Show();
            Test.BringToFront();
        }

        private void FullSearchForSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the device search, but it sends F_FULL_2_SEARCH.
            DialogResult r = MessageBox.Show("The Search will renumber all sensors!!!", "Searching for sensors in the Dali Network", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            if (r == DialogResult.Yes)
            {
                ricercaincorso = true;
                populate_treeview_init_search();
                DeviceView.ExpandAll();
                populate_treeview_init();
                read_generico("F_FULL_2_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
                          

            }
        }

        private void PartialSearchForSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ricercaincorso = true;
            read_generico("F_PARZ_2_SEARCH", System.Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }
     }
}
