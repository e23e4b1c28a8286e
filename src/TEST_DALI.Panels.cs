/*
 * Fills the console's detail panels for whichever tree node the user picks (the network, the
 * device list, a scene, the sensor list, one device, one sensor or one group), builds the scene
 * and instance controls when the form loads, and turns clicks and selections into bus commands.
 * The panels are read from cached arrays: diag_letta keeps one record of dim_Dev bytes per unit,
 * with devices at device * dim_Dev and sensors at (sensor + 64) * dim_Dev, and scene_letta keeps
 * 16 levels per device, where 255 marks "not in this scene". Commands that need a value are sent
 * in two steps: the value goes into DTR first, and the command that uses it follows. After a
 * query, the code reads trovato_ and risultato as the reply, and manda_pacchetto refreshes them
 * through aggiorna_trovato after each packet. The loading_all flag stops the scene combos from
 * writing back while show_device_data fills them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Management; 
using System.Runtime.InteropServices;
using System.Threading;


namespace TEST_DALI
{
	public partial class TEST_DALI : System.Windows.Forms.Form
	{
   
        
   
         //===========================================
         // procedura per mostra in nero i parametri
         //===========================================
         private void mostra_dati_per_sensor()
         {
            // Holds the sensor's 16 group bits, assembled below from record bytes 4 (low) and 5
            // (high).
            ushort letto_gruppi = 0;
             // An exception anywhere in this block ends the filling early and is swallowed. The
             // refresh, the instance display and no_load after the catch still run.
             try
             {
    
               
                // vengono mostrati i parametri nella giusta tab

                 load_combo_sensor("Standard_commands_2", "Special_commands_2", "Composed_commands_2");
                 
                // In the sensor's record, byte 0 is a status bitmask: bits 0..7 tick the 8 items
                // of Sensor_Status_Flags, so 0x05 ticks items 0 and 2.
                int i;
                int n_devices;


                
                //######## Sensor status flags

                for (i = 0;i < 8; i++)
                    if ((diag_letta[dim_Dev * (sensor_selezionato + 64) + 0] & (1 << i))== (1 << i)) 
                        Sensor_Status_Flags.SetItemChecked(i, true);
                    else
                        Sensor_Status_Flags.SetItemChecked(i, false);

                label3.Text = "SENSOR " + sensor_selezionato.ToString();

                 // Byte 1 of the sensor record is the number of instances, which decides how many
                 // instance radio buttons are shown further down.
                 n_devices = diag_letta[dim_Dev * (sensor_selezionato + 64) + 1];
                 // The version is the high nibble of byte 2, so a byte of 0x35 is shown as version
                 // 3.
                 device_descriptor.Text = "Sensor :   Software Version: " + (diag_letta[dim_Dev * (sensor_selezionato + 64) + 2]/16).ToString() + " with "+ n_devices.ToString()+ " instances ";
                
                
                
                //############# Lettura dei gruppi #################
                

                letto_gruppi = (ushort)((diag_letta[dim_Dev * (sensor_selezionato + 64) + 5] << 8) + diag_letta[dim_Dev * (sensor_selezionato + 64) + 4]);

                // Same decoding as for devices, but at sensor bytes 4 and 5. For example, byte 4 =
                // 0x05 and byte 5 = 0x01 give 0x0105, which ticks groups 0, 2 and 8 and clears the
                // rest.
                for (i = 0; i < 16; i++)
                {
                    if ((letto_gruppi & (1 << i)) == (1 << i))
                    {
                        checked_Group_Flags.SetItemChecked(i, true);
                    }
                    else
                    {
                        checked_Group_Flags.SetItemChecked(i, false);
                    }
                }



                // si resettano le istanze
                for (i = 0; i < 32; i++)
                {
                    // Every one of the 32 instance controls is hidden and its type reset to 255
                    // before the reported count is applied. show_instance shows "???" for any type
                    // outside 0..6.
                    but_for_instances[i].Visible = false;
                    rbut_for_instances[i].Visible = false;
                    instances[i] = 255;
                }

                // Keeps the previous selection when it is still a valid index 0..31. Otherwise
                // selection falls back to instance 0 and its radio button is checked.
                if ((selected_instance < 0) || (selected_instance >= 32))
                {
                    selected_instance = 0;
                    rbut_for_instances[0].Checked = true;
                }

                // Only the first n_devices radio buttons become visible again. A count above 32
                // raises an index exception inside the try, so the panel setup after this loop is
                // skipped.
                for (i = 0; i < n_devices; i++)
                {
                    rbut_for_instances[i].Visible = true;
                }

                // Called with false on the sensor paths and with true on the device paths.
                mostra_objs_per_pannello(false);
            

            }
             catch
            {

            }
            // These three steps run whether or not the block above completed. show_instance
            // reloads and displays the data of the instance that is currently selected.
            this.Refresh();
            show_instance(selected_instance);
            // Resets load_data to 0 and whitens the refresh button, undoing what manda_pacchetto
            // does when it is called with mode true.
            no_load();
        }


         //===========================================
         // procedura per mostra in nero i parametri
         //===========================================
         private void mostra_dati_per_device()
         {
            // str_aux stays empty when the device type nibble is 9..15, so the descriptor then
            // shows no type name.
            ushort letto_gruppi = 0;
             string str_aux = "";

             // Byte 3 of a device record packs the type in its low nibble and the software version
             // in its high nibble. For example, 0x26 gives type 6 (LED LAMP) and version 2.
             try
             {
                 // adesso va messo il testo corrispondente al tipo di device


                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 0)
                     {
                         str_aux = " FLUORESCENT LAMP";
                     }

                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 1)
                     {
                         str_aux = " EMERGENCY LAMP";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 2)
                     {
                         str_aux = " HIGH VOLTAGE DISCHARGE";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 3)
                     {
                         str_aux = " ALOGEN LAMP";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 4)
                     {
                         str_aux = " DIMMER";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 5)
                     {
                         str_aux = " CONVERTER";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 6)
                     {
                         str_aux = " LED LAMP";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 7)
                     {
                         str_aux = " ACTUATOR ON OFF";
                     }
                     if ((diag_letta[dim_Dev * device_selezionato + 3] % 16) == 8)
                     {
                         str_aux = " COLOR CONTROL";
                     }


                     // The same type nibble also picks the command list that suits this kind of
                     // device.
                     load_combo_device(diag_letta[dim_Dev * device_selezionato + 3] % 16);




                // vengono mostrati i parametri nella giusta tab
                int i;
                 

                // ######## Status flags
                 for (i = 0; i < 8; i++)
                     if ((diag_letta[dim_Dev * device_selezionato + 0] & (1 << i)) == (1 << i))
                         Device_Status_Flags.SetItemChecked(i, true);
                     else
                         Device_Status_Flags.SetItemChecked(i, false);

                label3.Text = "DEVICE "+device_selezionato.ToString();

                // Version = byte 3 / 16; with 0x26 the text reads "Software Version: 2".
                device_descriptor.Text = "Device Type: " +str_aux+ "   Software Version: "+(diag_letta[dim_Dev * device_selezionato + 3]/16).ToString();
             
                // Si mostrano i valori di arc
                ADVBox.Text = diag_letta[dim_Dev * device_selezionato + 1].ToString();
                 
                // Bytes 4 and 5 of the record are the stored minimum and maximum levels. Byte 1,
                // shown just above, is the current level.
                MinimumBox.Text = diag_letta[dim_Dev * device_selezionato + 4].ToString();
                MaximumBox.Text = diag_letta[dim_Dev * device_selezionato + 5].ToString();

                
                //############# Lettura dei gruppi #################


                letto_gruppi = (ushort)((diag_letta[dim_Dev * device_selezionato + 7] << 8) + diag_letta[dim_Dev * device_selezionato + 6]);

                // The group mask sits in bytes 6 (low) and 7 (high) of a device record. Bit n
                // ticks group n: a mask of 0x8001 ticks groups 0 and 15.
                for (i = 0; i < 16; i++)
                {
                    if ((letto_gruppi & (1 << i)) == (1 << i))
                    {
                        checked_Group_Flags.SetItemChecked(i, true);
                    }
                    else
                    {
                        checked_Group_Flags.SetItemChecked(i, false);
                    }
                }

                // ############ lettura delle scene

                

                for (i=0; i<16;i++)
                {
                    // Scene levels are kept device by device, 16 per device, so device 3, scene 2
                    // is at index 50. A level of 255 means the device is not in that scene and is
                    // shown as OFF.
                    if(scene_letta[16*device_selezionato+i]!=255)
                    {
                        // Setting Text selects the matching combo item. When this runs from
                        // show_device_data, loading_all is set, so the change handler does not
                        // write the scene back to the device.
                        combo_for_scenes[i].Text = scene_letta[16 * device_selezionato + i].ToString();
                    }
                    else
                    {
                        combo_for_scenes[i].Text = "OFF";
                    }
                    combo_for_scenes[i].Visible = true;
                }

                // Passes true, as every device path does, against false on the sensor paths.
                mostra_objs_per_pannello(true);
                

            }
             catch 
            {
                
            }






         }

        //--------------------------------------------
        // mostra dati corrispondenti al nodo cliccato
        private void show_device_data(string str)
        {
           
            // Reused by the scene and group branches to hold each device's 16-bit group mask.
            ushort letto_gruppi = 0;
            int i;
           
            // While loading_all is set, combo_for_scenes_SelectedIndexChanged ignores scene combo
            // changes, so filling the combos here sends no scene writes. It is cleared only at the
            // end of this method.
            loading_all = true;

          // The branches below test substrings in a fixed order, and the first match wins. DEVICES
          // and SENSORS must be tested before DEVICE and SENSOR, because each plural name contains
          // the singular one.
          nodo_Selezionato = str;
              





             //  ########################   DALINET

                if (str.Contains("DALINET")) //DALINET selezionato
                {
                      // The whole-network view addresses all units, so the label reads BROADCAST,
                      // and the per-device scene combos and descriptor are hidden or cleared.
                      set_panels(modo_di_lavoro.DALINET);
                      label3.Text = "BROADCAST";

                    for (i = 0; i < 16; i++)
                       combo_for_scenes[i].Visible = false;

                    device_descriptor.Text = "";

                 }

              





                //  ########################   DEVICES

                
                else if (str.Contains("DEVICES")) //DEVICES selezionato
                {
                      // The device-list view also broadcasts. device_sensori = true below makes
                      // the group-flag handler use plain device group commands.
                      set_panels(modo_di_lavoro.DEVICES);
                      label3.Text = "BROADCAST";

                    for (i = 0; i < 16; i++)
                        combo_for_scenes[i].Visible = false;

                      device_sensori = true;

                      mostra_objs_per_pannello(true);


                      device_descriptor.Text = "";
                 }



                //  ########################   SCENES

                
                else if (str.Contains("SCENE")) //SCENES selezionato
                {
                    try
                    {
                        set_panels(modo_di_lavoro.SCENE);
                        // Everything after the five letters of "SCENE" must parse as a number, so
                        // "SCENE12" gives 12. If it does not parse, the catch leaves the scene
                        // panel showing, with the label and ticks unchanged.
                        i = Convert.ToInt16(str.Substring(5));
                        button_scene.Text = "ACTIVATE SCENE " + i.ToString();
                        label3.Text = "BROADCAST";


                        // Remembered for later scene actions; the loops below reuse i as their
                        // counter.
                        scena_selezionata = i;

                        // COSì SI MOSTRANO I DEVICE CORRETTAMENTE

                        for (i = 0; i < 64; i++)
                        {
                            // Ticks each of the 64 devices whose stored level for this scene is
                            // not 255. For example, a level of 120 ticks the device and 255 clears
                            // it.
                            if (scene_letta[16 * i + scena_selezionata] == 255)
                            {
                                devices_in_scene.SetItemChecked(i, false);
                            }
                            else
                            {
                                devices_in_scene.SetItemChecked(i, true);
                            }

                        }




                        // si agisce sul messaggio

                        for (i = 0; i < 16; i++)
                        {

                            // For every group bit that a device has, the device is ticked again if
                            // it holds this scene. This loop only ever sets ticks and never clears
                            // one.
                            for (int j = 0; j < 64; j++)
                            {
                                letto_gruppi = (ushort)((diag_letta[dim_Dev * j + 7] << 8) + diag_letta[dim_Dev * j + 6]);

                                if ((letto_gruppi & (1 << i)) == (1 << i))
                                {
                                    if (scene_letta[16 * j + scena_selezionata] != 255)
                                        devices_in_scene.SetItemChecked(j, true);
                                }
                            }

                        }


                    }
                    catch
                    {

                    }

                   
               }


                

                //  ########################   SENSORS

                
                else if (str.Contains("SENSORS")) //SENSORS selezionato
                {
                       // The sensor-list view broadcasts. device_sensori = false routes group-flag
                       // changes through the sensor commands.
                       set_panels(modo_di_lavoro.SENSORS);
                       label3.Text = "BROADCAST";
                    

                    for (i = 0; i < 16; i++)
                        combo_for_scenes[i].Visible = false;

                    // Set here, before mostra_objs_per_pannello(false), so the group handler
                    // targets sensors from now on.
                    device_sensori = false;

                    mostra_objs_per_pannello(false);
                    device_descriptor.Text = "";
                      
                }



                //  ########################   DEVICE XX

                else if (str.Contains("DEVICE")) //DEVICE XX selezionato
                {
                    try
                    {
                        set_panels(modo_di_lavoro.DEVICE);

                        // The text after the six letters of "DEVICE" is the device number, so
                        // "DEVICE5" gives 5. If it does not parse, the rest of the branch is
                        // skipped and device_sensori keeps its earlier value.
                        i = Convert.ToInt16(str.Substring(6));
                        device_selezionato = i;

                        mostra_dati_per_device();

                        // valori_ausiliari holds four strings per device at device * 4 + 0..3:
                        // power-on level, system-failure level, fade time and fade rate. Its 256
                        // entries cover devices 0..63.
                        PowerOnBox.Text = valori_ausiliari[device_selezionato * 4];
                        SystemFailBox.Text = valori_ausiliari[device_selezionato * 4 + 1];
                        FadeTimeBox.Text = valori_ausiliari[device_selezionato * 4 + 2];
                        FadeRateBox.Text = valori_ausiliari[device_selezionato * 4 + 3];
                        // Set only after the device data has loaded; an exception before this line
                        // leaves device_sensori as it was.
                        device_sensori = true;
                    }
                    catch
                    {
                    }


                }

                //  ########################   SENSOR XX


                else if (str.Contains("SENSOR")) //SENSOR XX selezionato
                {
                    try
                    {
                        set_panels(modo_di_lavoro.SENSOR);

                        // As for devices, "SENSOR7" selects sensor 7. mostra_dati_per_sensor finds
                        // its record at (7 + 64) * dim_Dev.
                        i = Convert.ToInt16(str.Substring(6));
                        sensor_selezionato = i;

                        mostra_dati_per_sensor();


                        // Reached only when the sensor data loaded without an exception escaping
                        // mostra_dati_per_sensor.
                        device_sensori = false;
                    }
                    catch
                    {
                    }


                }

                //  ########################   GROUP XX

                else if (str.Contains("GROUP")) //GROUP XX selezionato
                {
                    // modifica del 9 nov 2009 :  all'interno del gruppo è possibile scrivere la scena ed aggiornarla ma solo 
                    //                            se tutti i device possiedono la stessa scena, non il contrario.
                    //                            In piu' non va inviato il broadcast agli altri gruppi per cambiare la modalita'
                    //                            ma solo a quelli device all'interno del gruppo attualmente selezionato

                    try
                    {

                        // Group nodes read their number after "GROUP", so "GROUP3" selects group
                        // 3.
                        set_panels(modo_di_lavoro.GROUP);

                        // The parsed number also drives the group-bit test below. A number of 16
                        // or more never matches the 16-bit mask, so every scene then shows OFF.
                        i = Convert.ToInt16(str.Substring(5));
                        label3.Text = "GROUP " + i.ToString();


                        gruppo_selezionato = i;


                        // si agisce sul messaggio

                        bool qui = false;
                        // For each of the 16 scenes, the devices of the group are scanned in
                        // order, and every one that holds the scene overwrites the combo. The
                        // highest-numbered such device wins: if devices 3 and 7 are in the group
                        // with levels 100 and 200, the combo shows 200.
                        for (i = 0; i < 16; i++) // cicla sulle scene
                        {
                            qui = false;
                            for (int j = 0; j < 64; j++) // cicla su ciascun device
                            {
                                letto_gruppi = (ushort)((diag_letta[dim_Dev * j + 7] << 8) + diag_letta[dim_Dev * j + 6]);

                                // Tests only the selected group's bit, unlike the scene branch,
                                // which walks every group.
                                if ((letto_gruppi & (1 << gruppo_selezionato)) == (1 << gruppo_selezionato))
                                {
                                    if (scene_letta[16 * j + i] != 255)
                                    {
                                        combo_for_scenes[i].Text = scene_letta[16 * j + i].ToString();
                                        qui = true;
                                    }
                                }
                                
                            }
                           
                            if (qui == false)
                            {
                                combo_for_scenes[i].Text = "OFF";
                            }
                            // The combos get their values here but stay hidden in the group view.
                            combo_for_scenes[i].Visible = false;
                        }


                    }
                    catch
                    {
                    }

                }

                // Cleared at the end of every branch path, so scene combo edits made by the user
                // write to the devices again.
                loading_all = false;
        }

        /// <summary>
        /// Load handler: it builds the helper forms and arrays, reads the saved configuration and
        /// node files, creates the 16 scene buttons and combos and the 32 instance controls at run
        /// time, and shows the network panel first.
        /// </summary>
        private void TEST_DALI_Load(object sender, System.EventArgs e)
        {
            int i, j;

            // The icon and the picture are loaded only when their files exist in the working
            // directory; otherwise the designer defaults stay.
            if (File.Exists("Bravevio_all_in_one.ico")) Icon = new Icon("Bravevio_all_in_one.ico");
            if (File.Exists("MELBEDOR.jpg")) pictureBox1.Load("MELBEDOR.jpg");

            // Setup holds the interface choice (web LAN, SCI1, SCI2), the port and the arc-power
            // option that later methods read, so it must exist before any command is sent.
            Setup = new Setup();
            Test = new Test();
            loadfromfile("DALI.CNY");
            show_about_box(2000);
            // Receive buffer of 1540 bytes.
            byte_ricevuti = new byte[1540];


            // nodes, devices and presents get 256 entries each. Just below, all 256 strings of
            // valori_ausiliari (four per device for 64 devices) start as "0".
            nodes = new int[256];
            devices = new int[256];
            presents = new int[256];

            for (i = 0; i < 256; i++)
                valori_ausiliari[i] = "0";
             
          
            // Reads the node list, then the available serial ports.
            load_nodes("NODES.TXT");
            load_serials_port();

            Update_LAN = new Update_LANF();

            compara = new compara();
            
            KeyPreview = true;

            presents[28] = 54884505;
            presents[38] = 1145403545;
            //##################



            Text = "DALI CONSOLE Version " + Application.ProductVersion;

            // Clears 100 status and arc-level strings before the tree view is first filled.
            for (i = 0; i < 100; i++)
            {
                status[i] = "";
                arcval[i] = "";
            }
            populate_treeview_init();

          

            // ######################################### scenes per input devices ##############################

            p_scenes_set.Height =286;

            // Fixed panel heights; the form is set 800 pixels tall.
            p_instances.Height = 220;
            p_scenes.Height = 250;
            p_group.Height = 150;
            Height = 800;

            // Lays out the scenes four to a row: rows are 64 px apart starting at 30, columns 170
            // px apart, and each combo sits 110 px right of its button. For scene 5 (row 1, column
            // 1), the button is at top 94, left 174 and its combo at left 284.
            for (i = 0; i < 16; i++)
            {
                but_for_scenes[i] = new Button();
                p_scenes_set.Controls.Add(but_for_scenes[i]);
                combo_for_scenes[i] = new ComboBox();
                p_scenes_set.Controls.Add(combo_for_scenes[i]);
                combo_for_scenes[i].Visible = false;
                but_for_scenes[i].Top = (30 + (i / 4) * 64);
                but_for_scenes[i].Left = ((i % 4) * 170 + 4);
                but_for_scenes[i].Width = 106;
                but_for_scenes[i].Height = 40;
                but_for_scenes[i].Image = button_refresh.Image;
                but_for_scenes[i].ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                but_for_scenes[i].Text = "GO TO: SCENE " + i.ToString();
                but_for_scenes[i].TextAlign = System.Drawing.ContentAlignment.BottomRight;
                but_for_scenes[i].Click += new System.EventHandler(but_for_scenes_Click);

                combo_for_scenes[i].Top = (30 + (i / 4) * 64);
                combo_for_scenes[i].Left = ((i % 4) * 170 + 114);
                combo_for_scenes[i].Width = 52;

                // Items 0..254 come first, so an item's index equals its level and "OFF" lands at
                // index 255, matching the 255 "not in scene" marker.
                for (j = 0; j < 255; j++)
                    combo_for_scenes[i].Items.Add(j.ToString());

                // "ACT" follows at index 256.
                combo_for_scenes[i].Items.Add("OFF");
                combo_for_scenes[i].Items.Add("ACT");
                combo_for_scenes[i].SelectedIndexChanged += new EventHandler(combo_for_scenes_SelectedIndexChanged);
            }



            // ############## rbuttons per selezionare le istanze
            for (i = 0; i < 32; i++)
            {
                // The 32 instance radio buttons go 16 to a row, 20 px apart. Instance 17 sits at
                // top 40, left 48.
                rbut_for_instances[i] = new RadioButton();

                p_instances.Controls.Add(rbut_for_instances[i]);
                rbut_for_instances[i].Top = (20 * (i / 16) + 20);
                rbut_for_instances[i].Left = ((i % 16) * 44 + 4);
                rbut_for_instances[i].Text = i.ToString();
                rbut_for_instances[i].Width = 40;
                rbut_for_instances[i].Click += new EventHandler(select_instance);


                // istanze
                but_for_instances[i] = new Button();
                // The 32 instance buttons go 8 to a row: rows are 82 px apart from top 100 and
                // columns 100 px apart. Instance 9 sits at top 182, left 104.
                p_instances.Controls.Add(but_for_instances[i]);
                but_for_instances[i].Top = (100 + (i / 8) * 82);
                but_for_instances[i].Left = ((i % 8) * 100 + 4);
                but_for_instances[i].Width = 96;
                but_for_instances[i].Height = 80;
                but_for_instances[i].Text = "INSTANCE " + i.ToString() + "TYPE 0";
                but_for_instances[i].TextAlign = System.Drawing.ContentAlignment.TopCenter;
                but_for_instances[i].Click += new EventHandler(enable_instance);
            }


            // All 64 x 16 scene entries start at 255, so every scene shows OFF until real levels
            // are read.
            for (i = 0; i < (64 * 16); i++) scene_letta[i] = 255;

            // The network (broadcast) panel is the first view.
            set_panels(modo_di_lavoro.DALINET);

           

            // Fills the command lists for devices (the _1 sources) and for sensors (the _2
            // sources).
            load_combo_commands("Standard_commands_1", "Special_commands_1", "Composed_commands_1");
            load_combo_commands_2("Standard_commands_2", "Special_commands_2", "Composed_commands_2");

            carica_interfacce();
            Setup.aggiorna_modalita = true;
         }
       
    
        //richiamato quando cambia  individualmente una scena
        private void combo_for_scenes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Finds which of the 16 combos raised the event and stores that scene on the device.
            // While loading_all is set, nothing is sent.
            bool trovato = false;
            if (!loading_all)
            {
                int i = 0;
                for (i = 0; i < 16; i++)
                {
                    if (sender == combo_for_scenes[i])
                    {
                        trovato = true;
                        break;
                    }

                }

                if (trovato)
                {
                    // i is the scene index of the combo that fired; the loop stops at the match,
                    // so i is valid only when trovato is true.
                    imposta_scena((byte)i);
                    trovato = false;
                }
            }
           
        }
        // richiamato quando viene azionato un pulsanti GO TO SCENE X
        private void but_for_scenes_Click(object sender, System.EventArgs e)
        {

            // Maps the clicked button back to its scene number by identity, searching the 16
            // buttons in order.
            bool trovato = false;
            int i;
            for (i = 0; i < 16; i++)
            {
                if (sender == but_for_scenes[i])
                {
                    trovato = true;
                    
                    break;
                }

            }

            if (trovato)
            {

                // Sends 0x10 | scene, so button 5 sends 0x15.
                go_to_SCENE( (byte)i);
                trovato = false;
            }
        }

        //####################################################################
        // CONFIGURAZIONI PER I PARAMETRI dell'ISTANZA
        //

        // metodo per la scrittura di un comando a due byte
        private void write_command_2_reg0(byte sensor, byte instance, byte cmd, byte val)
        {
            // scrivo in dtr il valore corretto
             
            write_command_2(96, 48, val, 193);
            // Runs after the fixed call above has placed val in DTR, so cmd acts on val. Sending
            // cmd first would use whatever DTR held before.
            write_command_2(sensor, instance, cmd, sensor);
        }

        //richiamato quando cambia  individualmente un istanza
        private void show_instance(int selected)
        {

            // Loads the instance's stored data first, because everything below reads instances,
            // the group arrays, event_modes and enabledinstances for this index.
            load_dati_per_instance((byte)selected);
            // The instance type doubles as the tab index: type 3 (occupancy) opens tab 3.
            instancetabControl1.SelectedIndex = instances[selected];
            // The picture shown so far is released once another one replaces it.
            Image old_picture = picture_instance.Image;


             // Types 0..6 get a name and a picture from the Images folder, which is opened
             // relative to the working directory. Any other value shows "???" and keeps the
             // previous picture.
             if (instances[selected] == 0)
             {
                 ttype.Text = "GENERIC INPUT";
                 picture_instance.Image = Image.FromFile(@"Images/S.png");
             }
             else if (instances[selected] == 1)
             {
                 ttype.Text = "PUSH BUTTON";
                 picture_instance.Image = Image.FromFile(@"Images/pushbutton.png");
             }
             else if (instances[selected] == 2)
             {
                 ttype.Text = "ABSOLUTE INPUT";
                 picture_instance.Image = Image.FromFile(@"Images/S.png");
             }
             else if (instances[selected] == 3)
             {
                 ttype.Text = "OCCUPANCY SENSOR";
                 picture_instance.Image = Image.FromFile(@"Images/occupancy.png");
             }
             else if (instances[selected] == 4) ///LIGHT
             {
                 ttype.Text = "LIGHT SENSOR";
                 picture_instance.Image = Image.FromFile(@"Images/lighting.png");
             }
             else if (instances[selected] == 5)
             {
                 ttype.Text = "COLOR SENSOR";
                 picture_instance.Image = Image.FromFile(@"Images/color.png");
             }
             else if (instances[selected] == 6) 
             {
                 ttype.Text = "RELATIVE INPUT";
                 picture_instance.Image = Image.FromFile(@"Images/S.png");
             }
             else
             {
                 ttype.Text = "???";
             }
             // Disposes the previous image only when a new one replaced it; in the "???" case the
             // same image stays and is not disposed.
             if (old_picture != null && old_picture != picture_instance.Image) old_picture.Dispose();

            
            // Primary, first and second group numbers of the instance, as held in the per-instance
            // arrays.
            tgrpp.Text = primaryinstances[(selected)].ToString();
            tgrp1.Text = group1instances[(selected)].ToString();
            tgrp2.Text = group2instances[(selected)].ToString();


            // event_modes holds the index of the event mode item in the combo.
            combo_mod_eventi.SelectedIndex = event_modes[(selected)];

            // A stored value of 255 means enabled; any other value shows the instance as disabled.
            if (enabledinstances[(selected)] == 255)
            {

                check_instance_enabled.Checked = true;
                
            }
            else
            {
                check_instance_enabled.Checked = false;
                 
            }
           
        }
        // questa proceua va richiamata solo quando si clicca sul pulsante relativo alla configurazione dell'istanza
        // perchè altrimenti sovrascrive la memoria
        private void set_specific_parameters()
        {

            //parametri specifici dell'istanza
            if (instances[selected_instance] == 1)
            {
                // Push-button instances (type 1) write their four timers to parameters 0..3, in
                // order: short, double, repeat and stuck. Each text must parse as a byte 0..255;
                // if it does not, the exception leaves this method before the remaining writes.
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 0, Convert.ToByte(this.tshorttimer.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 1, Convert.ToByte(this.tdoubletimer.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 2, Convert.ToByte(this.trepeattimer.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 3, Convert.ToByte(this.tstucktimer.Text));
            }
            // Occupancy instances (type 3) write hold, report and dead timers to parameters
            // 33..35.
            if (instances[selected_instance] == 3)
            {
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 33, Convert.ToByte(this.tholdtimer3.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 34, Convert.ToByte(this.treporttimer3.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 35, Convert.ToByte(this.tdeadtimer3.Text));
            }
            // Light instances (type 4) write report timer, hysteresis, dead time and minimum
            // hysteresis to parameters 48..51. Other types write no specific parameters.
            if (instances[selected_instance] == 4)
            {
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 48, Convert.ToByte(this.treporttimer.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 49, Convert.ToByte(this.thysteresis.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 50, Convert.ToByte(this.tdeadtime.Text));
                write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 51, Convert.ToByte(this.thystmin.Text));
                                

            }


        }
        //modifica il modo per l'evento
        private void set_event_button_Click(object sender, System.EventArgs e)
        {
            // Only the first character of the selected event mode text is sent, as a digit; an
            // item starting with "2" sends 2 with command 103.
            write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 103, Convert.ToByte(combo_mod_eventi.Text.Substring(0, 1)));
           
            no_load();
        }
        //restituisce tutti i parametri associati all'istanza
        private void button13_Click(object sender, System.EventArgs e)
        {
            // Sends command 0x8B to the selected instance without a DTR value.
            write_command_2((byte)sensor_selezionato, (byte)selected_instance, 0x8b);
            no_load();
        }

        private void set_instance_Click(object sender, System.EventArgs e)
        {
            // Enabling sends 98 and disabling sends 99, both before the group numbers, so the
            // instance state is set first.
            if (check_instance_enabled.Checked)
                write_command_2((byte)sensor_selezionato, (byte)selected_instance, 98, (byte)sensor_selezionato);//setcommand [schede][instanza][98][7f] "SET INSTANCE ENABLE";
            else
                write_command_2((byte)sensor_selezionato, (byte)selected_instance, 99, (byte)sensor_selezionato);
                
            
            // The three group numbers go to parameters 100, 101 and 102, each through DTR.
            write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 100, Convert.ToByte(this.tgrpp.Text));
            write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 101, Convert.ToByte(this.tgrp1.Text));
            write_command_2_reg0((byte)sensor_selezionato, (byte)selected_instance, 102, Convert.ToByte(this.tgrp2.Text));

            
            // The type-specific parameters are written last, and only here, from the instance
            // configuration button.
            set_specific_parameters();
        }



        //richiamato quando si clicca sull'istanza in ordine di cablaggio
        private void select_instance(object sender, System.EventArgs e)
        {

            // Matches the clicked radio button to its instance index, then shows that instance.
            bool trovato = false;
            int i;
            for (i = 0; i < 32; i++)
            {
                if (sender == rbut_for_instances[i])
                {
                    trovato = true;
                       break;
                }
            }

            if (trovato)
            {
                // Stored before show_instance so that later instance writes target this instance.
                selected_instance = i;
                show_instance(selected_instance);
                trovato = false;
                no_load();
            }
        }

        // abilita o disabilita un istanza
        private void enable_instance(object sender, System.EventArgs e)
        {
            // Matches the clicked instance button and toggles its state, using the button colour
            // as the current state: Azure means enabled.
            bool trovato = false;
            int i;
            for (i = 0; i < 32; i++)
            {
                if (sender == but_for_instances[i])
                {
                    trovato = true;
                    break;
                }
            }

            if (trovato)
            {
                // A non-Azure button gets enabled (command 98); an Azure one gets disabled
                // (command 99) and turns gray.
                if (but_for_instances[i].BackColor != Color.Azure)
                {
                    but_for_instances[i].BackColor = Color.Azure;
                    write_command_2((byte)sensor_selezionato, (byte)i, 98, (byte)sensor_selezionato);//setcommand [schede][instanza][98][7f] "SET INSTANCE ENABLE";
                    // After enabling, a reply, if one arrives, becomes the instance's type.
                    if (trovato_) instances[i] = risultato;
                }
                else
                {
                    but_for_instances[i].BackColor = Color.Gray;//setcommand [schede][instanza][99][7f] "SET INSTANCE DISABLE";
                    write_command_2((byte)sensor_selezionato, (byte)i, 99, (byte)sensor_selezionato);
                }
                   
                trovato = false;
                no_load();
            }
        }



         //#
         //#
         //# PROCEDURA PER IL CALCOLO CRC
         //#
         //#
         //#
         //#


         // metodo per la costruzione del crc
         private ushort modbusCRC(byte[] buf, int numbytes)
         {
             // Modbus CRC-16: the start value is 0xFFFF, the bits are taken least significant
             // first and the reflected polynomial is 0xA001. The bytes "123456789" give 0x4B37.
             uint crc;
             uint polynomial;
             int j, n, i;
             byte a;

             // For each byte, it is XORed into the low 8 bits, then 8 shift steps follow.
             crc = 0xffff;
             polynomial = 0xA001;
             for (i = 0; i < numbytes; i++)
             {
                 a = buf[i];
                 crc = crc ^ a;
                 for (j = 0; j < 8; j++)
                 {
                     // The bit about to be shifted out decides whether the polynomial is XORed in
                     // after the shift.
                     n = (int)crc % 2;

                     crc = (uint)(crc >> 1);

                     if (n == 1) crc = crc ^ polynomial;

                 }
             }
             // The 16 significant bits of the register are returned; the register never grows past
             // 16 bits.
             return (ushort)crc;

         }
        ///###################################################################################
        ///###################################################################################
        
        private void incre_update()
        {
            
            
            // Frame counter for web LAN packets, kept in 0..63: from 63 it becomes 64 & 0x3F = 0.
            incre_++;
            incre_ &= 0x3f;
        }

     
      
      //#########################################################
      private void send_command_DEVICE_1(string str_read, string str_write)
      {
          try
          {
              // Sends the command whose code is the first two characters of the device combo, read
              // as hex: "A0 ..." sends 0xA0. A text that does not parse sends nothing.
              write_command(Convert.ToByte((comboBox_Device.Text).Substring(0, 2), 16));
          }
              catch
          {
          }
      }
      //#########################################################
      private void send_command_DALI_1(string str_read, string str_write)
      {
          try
          {
              // The six STORE XX names map to commands 0x2A..0x2F. Each takes the parameter box as
              // hex and writes it to DTR before the command is sent.
              if (str_read == "STORE XX AS MAX LEVEL") write_XX_REG(0x2a, Convert.ToByte(str_write, 16));
              else
                  if (str_read == "STORE XX AS MIN LEVEL") write_XX_REG(0x2b, Convert.ToByte(str_write, 16));
                  else
                      if (str_read == "STORE XX AS SYSTEM FAILURE LEVEL") write_XX_REG(0x2c, Convert.ToByte(str_write, 16));
                      else
                          if (str_read == "STORE XX AS POWER ON LEVEL") write_XX_REG(0x2d, Convert.ToByte(str_write, 16));
                          else
                              if (str_read == "STORE XX AS FADE TIME") write_XX_REG(0x2e, Convert.ToByte(str_write, 16));
                              else
                                  if (str_read == "STORE XX AS FADE RATE") write_XX_REG(0x2f, Convert.ToByte(str_write, 16));
                                  else
                                      if (str_read.Substring(0,1) == "S")  //SPECIAL COMMAND, XXZZ where ZZ is the address 
                                      {
                                          try
                                          {
                                          // For an "S" entry, characters 1..2 are hex, shifted
                                          // right once and ORed with 0x80; characters 4..5 give
                                          // the address. With "SA3 05", 0xA3 becomes 0x51 | 0x80 =
                                          // 0xD1 and the address is 5.
                                          write_special_command((byte)((Convert.ToByte(str_read.Substring(1, 2), 16) >> 1)|0x80), 
                                              Convert.ToByte(str_read.Substring(4, 2), 16),0,0,0);
                                          }
                                          catch
                                          {
                                              // When the text is too short or characters 4..5 are
                                              // not hex, the parameter box supplies the address
                                              // instead.
                                              write_special_command((byte)((Convert.ToByte(str_read.Substring(1, 2), 16) >> 1) | 0x80),
                                              Convert.ToByte(str_write, 16), 0, 0, 0);
                                          }
                                      }
                                      else
                                      {
                                          // A "+" as the third character means the parameter is
                                          // added to the base code: "08+" with parameter "3" sends
                                          // 0x0B. Otherwise the first two characters alone are
                                          // sent, and any parse failure sends nothing.
                                          if (str_read.Substring(2, 1) == "+")// 08+, 18+, etc
                                          {
                                              write_command((byte)((Convert.ToByte(str_read.Substring(0, 2), 16)) + Convert.ToByte(str_write, 16)));
                                          }
                                          else
                                              write_command(Convert.ToByte(str_read.Substring(0, 2), 16));
                                           
                                      }
          }
          catch
          {
          }
      }
      //#########################################################
      // invio  di comandi per device
      private void button2_Click(object sender, System.EventArgs e)
      {
          // Sends the command chosen in comboBox_Standard, with the parameter box as the hex value
          // where the command takes one.
          send_command_DALI_1(comboBox_Standard.Text, textBox_parameter.Text);
      }  
     
         //############################################

         // SELEZIONE dei comandi 
                    private void comboBox_Standard_SelectedIndexChanged(object sender, System.EventArgs e)
                        {
                            // Picking a list item sends the command at once, with the current
                            // parameter text.
                            send_command_DALI_1(comboBox_Standard.Text, textBox_parameter.Text);
                        }


                        //############################################

         // SELEZIONE del device, del gruppo o del broadcast bianario e verifica limiti

         // devono essere protetti perchè se stai scegliendo un weblan potresti inviare messaggi non validi
        private void test_address()
        {
            // Clamps the target from above only: at most 15 when addressing groups, at most 63 for
            // single devices. Negative values pass unchanged.
            if (multicast)
            {
                if (device_selezionato > 15)
                    device_selezionato = 15;
            }
            else
            {
                if (device_selezionato > 63)
                    device_selezionato = 63;
            }
               
            
        }
        private void textBox_address_TextChanged(object sender, System.EventArgs e)
        {
            test_address();
        }


        // quando la modalita device, gruppo o broadcast è cambiata

        private void checkGroup_CheckedChanged(object sender, System.EventArgs e)
        {
            test_address();
        }


        // quando l'indirizzo è cambiato e la modalita è descritta nel dispositivo


        private void textBox3_TextChanged(object sender, System.EventArgs e)
        {
            // Clamps the device number to 63 whenever the address text changes.
            if (device_selezionato > 63)
                device_selezionato = 63;
            
        }

        private void textBox_command_TextChanged(object sender, System.EventArgs e)
        {
            
        }

      private void trackBar1_Scroll(object sender, EventArgs e)
      {
          // Shows the current slider value as a tooltip while the slider moves.
          toolTip1.SetToolTip(trackBar1, trackBar1.Value.ToString());
      }

      private void trackBar1_MouseUp(object sender, MouseEventArgs e)
      {
          // The Setup option chooses between writing the level directly and sending it as a
          // command.
          if(Setup.Write_ARC_POWER_directly.Checked )
             write_arc_power_dato((byte)trackBar1.Value);
          else
             write_arc_power_con_comando((byte)trackBar1.Value);

         



          if (unicast)
          {
              // In unicast the level is then queried with 0xA0, and ADVBox changes only when that
              // query sets trovato_, to the level the device reports. Otherwise ADVBox takes the
              // slider value without any query.
              write_command(0xa0); // richiesta di aggiornamento


              if(trovato_)
                ADVBox.Text = risultato.ToString();

              no_load();
             
          }
          else
          {
              // Without a read-back query, the box shows the requested slider value, which may
              // differ from the level the devices actually reached.
              ADVBox.Text = trackBar1.Value.ToString();
              no_load();
          }


      }

        private void no_load()
        {
         // Same reset as in mostra_dati_per_sensor: load_data 0 and a white refresh button.
         load_data = 0;
         button_refresh.BackColor = Color.White;
        }

        //ricostruzione della chiamata a 8bit
        private void leggi_gruppi()
        {
            // Queries 0x41..0x44 on instance 254 of the selected sensor. Each reply that arrives
            // is stored in bytes 4..7 of the sensor's record; without a reply, the old byte stays.
            // Bytes 4 and 5 form the group mask that mostra_dati_per_sensor shows.
            write_command_2((byte)sensor_selezionato, 254, 0x41, (byte)sensor_selezionato);
            if (trovato_) diag_letta[dim_Dev * (sensor_selezionato + 64) + 4] = risultato;
            write_command_2((byte)sensor_selezionato, 254, 0x42, (byte)sensor_selezionato);
            if (trovato_) diag_letta[dim_Dev * (sensor_selezionato + 64) + 5] = risultato;
            write_command_2((byte)sensor_selezionato, 254, 0x43, (byte)sensor_selezionato);
            if (trovato_) diag_letta[dim_Dev * (sensor_selezionato + 64) + 6] = risultato;
            write_command_2((byte)sensor_selezionato, 254, 0x44, (byte)sensor_selezionato);
            if (trovato_) diag_letta[dim_Dev * (sensor_selezionato + 64) + 7] = risultato;
        }
      //###############################################################
      // Gestione dei gruppi nelle caselle di controllo

      private void checked_Group_Flags_SelectedIndexChanged(object sender, EventArgs e)
      {

          // non scriviamo i gruppi del device se abbiamo scelto il sensore
          if (device_sensori)
          {
              // Devices take one command per group: 0x60 + n adds to group n and 0x70 + n removes
              // from it, so group 3 sends 0x63 or 0x73.
              if (checked_Group_Flags.SelectedIndex < 16)
              {
                  if (checked_Group_Flags.GetItemChecked(checked_Group_Flags.SelectedIndex))
                  {

                      write_command((byte)((0x60) + checked_Group_Flags.SelectedIndex)); // add a
                  }
                  else
                  {

                      write_command((byte)((0x70) + checked_Group_Flags.SelectedIndex)); // remove a
                  }
                  // Both follow the add or remove command, and they are sent for every group
                  // change.
                  write_command(192);
                  write_command(193);
              }

          }
          else
          {
              byte attivo;

              // For a sensor, the group bit is split into two bytes: groups 0..7 set bit n in the
              // first byte, 8..15 set bit n-8 in the second byte, and 16..31 repeat the same
              // pattern. Group 10 sends 0 and then 4.
              if (checked_Group_Flags.SelectedIndex < 8)// scritture fino ad 8
              {
                  // The power of two fits a byte because the exponent is 0..7: index 7 gives 128.
                  attivo = (byte)Math.Pow(2, checked_Group_Flags.SelectedIndex);
                  write_command_2(96, 49, attivo, 193);
                  write_command_2(193, 50, 0, 193);
              }
              else
                if (checked_Group_Flags.SelectedIndex < 16) // scritture fino a 16
              {
                  attivo = (byte)Math.Pow(2, checked_Group_Flags.SelectedIndex - 8);
                  write_command_2(96, 49, 0, 193);
                  write_command_2(193, 50, attivo, 193);

              }
              else
                if (checked_Group_Flags.SelectedIndex < 24) // scritture fino a 24
              {
                  attivo = (byte)Math.Pow(2, checked_Group_Flags.SelectedIndex - 16);
                  write_command_2(96, 49, attivo, 193);
                  write_command_2(193, 50, 0, 193);

              }
              else
                  if (checked_Group_Flags.SelectedIndex < 32) // 
              {
                  attivo = (byte)Math.Pow(2, checked_Group_Flags.SelectedIndex - 24);
                  write_command_2(96, 49, 0, 193);
                  write_command_2(193, 50, attivo, 193);
              }




              // Adding sends 0x19 for groups below 16 and 0x1A above; removing sends 0x1B or 0x1C.
              if (checked_Group_Flags.GetItemChecked(checked_Group_Flags.SelectedIndex))
              {
                  if (checked_Group_Flags.SelectedIndex < 16)
                      write_command_2((byte)sensor_selezionato, 254, 0x19, (byte)sensor_selezionato);
                  else
                      write_command_2((byte)sensor_selezionato, 254, 0x1a, (byte)sensor_selezionato);
              }
              else
              {
                  if (checked_Group_Flags.SelectedIndex < 16)
                      write_command_2((byte)sensor_selezionato, 254, 0x1b, (byte)sensor_selezionato);
                  else
                      write_command_2((byte)sensor_selezionato, 254, 0x1c, (byte)sensor_selezionato);
              }

              // Reads the group bytes back so the sensor record matches the device after the
              // change.
              leggi_gruppi(); // refresh situazione
          }

          // Runs on both paths, including when the index is 16 or more on the device path and
          // nothing is sent.
          no_load();



      }
      // metodo per gestire la cominicazione
      private void manda_pacchetto(int num, bool mode)
      {
          
          // Sends the first num bytes of buff_dali to the port typed in Setup; a port text that is
          // not a number throws here. The reply goes into da_mostrare.
          da_mostrare = read_generico_buffer(buff_dali, num, Convert.ToUInt16(Setup.textBox_IP_PORT.Text));
          if (mode)
          {
              // mode true marks a pending load: load_data 50 and a gray refresh button, until
              // no_load resets them.
              load_data = 50;
              button_refresh.BackColor = Color.Gray;
          }
          
          // Updates the reply state that callers then read through trovato_ and risultato.
          aggiorna_trovato();
      }


      // scrittura del dtr per il comando di scrittura dell'istante di fading
      private void store_XX_DTR(byte value)
      {

          // Puts value into DTR using the frame format of the interface chosen in Setup. If no
          // interface option is checked, i stays 0 and an empty packet is sent.
          int i = 0;

          // The web LAN frame is 11 bytes in all; command 0xD1 carries the value and 0x40 closes
          // it.
          if (Setup.radioadfweb.Checked)
          {
              buff_dali[i++] = 0;
              buff_dali[i++] = 0x10; // stringa da eth a uart ( --> scheda_webLAN) 
              buff_dali[i++] = 0x0;
              buff_dali[i++] = 0x0;  //* 0x00 0x00 0x00
              buff_dali[i++] = 0x00;
              buff_dali[i++] = 0x02; // TELL PACKET, then address device
              // This byte equals the number of bytes that follow it: counter, command, value and
              // latch make 4.
              buff_dali[i++] = 0x04;

              incre_update();
              // A fresh counter value 0..63 for each frame.
              buff_dali[i++] = incre_;

              buff_dali[i++] = 0xd1;   // configuration command code
              buff_dali[i++] = value;  //* Additional parameters

              //latch does not relevant
              buff_dali[i++] = 0x40;  //* latch;
          }
          else
              if (Setup.radioSCI1.Checked)
          {

          // The serial interfaces build the frame through their own helpers, which return its
          // length.
          i = prepare_command_sci1(0x3,0,0,0, 0xa3, value);
          }
            else
                if (Setup.radioSCI2.Checked)
                {
                    i = prepare_command_sci2(0x83, 0, 0xa3, value);
                }
          
         


          
          // mode false: storing DTR does not mark a pending load. The sleep that follows blocks
          // the calling thread for 600 ms.
          manda_pacchetto(i, false);
        
      // this  further delay is because the setting lasts longer than 100 ms
         Thread.Sleep(600);
          
      }



      private void write_XX_REG(byte command, byte val)
      {

          // DTR must hold the value before the store command is sent. For example, a value of 200
          // with command 0x2A stores 200 as the maximum level.
          store_XX_DTR(val);

          write_command(command);

      }
      private void write_ACTUAL_ON_SCENE(byte selected_scene)
      {
          // 0x21 comes first, and then the scene is stored from DTR and read back.
          write_command(0x21);
          write_DTR_ON_SCENE(selected_scene);
      }

      // metodo per la scritura di una scena su un device
      private void write_ON_SCENE(byte selected_scene, byte val)
      {

          // The level goes into DTR first, then is stored as the scene and read back so the combo
          // shows what the device kept.
          store_XX_DTR(val); 

          // memorizzazione delle scene

          write_DTR_ON_SCENE(selected_scene);

      }

      // metodo per la scrittura di un device address
      private void save_DTR_ADD()
      {
        // For devices, 0x80 is sent. For sensors, command 0x14 goes to instance 254 of the
        // selected sensor.
        if (device_sensori)  
            write_command(0x80);
        else
          write_command_2((byte)sensor_selezionato, 254, 0x14, 96);

      }
      // metodo per la lettura del DTR
      private void read_DTR()
      {
        // Sends 0x98, the query that read_DTR is named for, with no value.
        write_command(0x98);
      }
      // metodo per andare in scena
      private void go_to_SCENE(byte selected_scene)
      {

          // Scenes 0..15 map to commands 0x10..0x1F.
          write_command((byte)(0x10 | selected_scene));
          

      }

      // metodo per la lettura dello stato in una scena di un device

      private void read_DTR_ON_SCENE(byte selected_scene)
      {

          // 0xB0 + n queries the level of scene n; with no reply, or 255 (not in the scene), the
          // combo shows OFF.
          write_command((byte)(0xb0 | selected_scene));


          if (trovato_ && risultato != 255)
              combo_for_scenes[selected_scene].Text = risultato.ToString(); 
           else
              combo_for_scenes[selected_scene].Text = "OFF"; 
          
      }


      // metodo per la scrittura della scena di un device
      // le operazioni seguenti sono precedute dalla messa nell0'indirizzo di DTR della scena da salvare
      private void write_DTR_ON_SCENE(byte selected_scene)
      {

          // Stores DTR as scene n with 0x40 | n (scene 4 sends 0x44), then reads the level back to
          // refresh that scene's combo.
          write_command((byte)(0x40 | selected_scene));


        // invio di richiesta di lettura per aggiornare la mappa
          read_DTR_ON_SCENE(selected_scene);
          no_load();
      }

      // metodo per resettare una scena di un device
        private void write_OFF_SCENE(byte selected_scene)
      {

          // 0x50 | n removes the device from scene n; the read-back then normally shows OFF.
          write_command((byte)(0x50 | selected_scene));
        // invio di richiesta di lettura per aggiornare la mappa
          read_DTR_ON_SCENE(selected_scene);
          no_load();
      }



      //#####################################################
      private void write_special_command(byte cmd , byte address , byte par2, byte par3, int time )
      {

          // Builds the frame for a special command. SCI1 is tested first, then SCI2; if R_DALI1 is
          // unchecked, the SCI2 format is used; only when R_DALI1 is checked does the web LAN
          // choice apply. par2 and par3 go out only in the web LAN frame.
          int i=0;


          // SCI1 uses the same helper arguments as store_XX_DTR, with cmd and address in place of
          // 0xA3 and the value.
          if (Setup.radioSCI1.Checked)
          {
              
              i = prepare_command_sci1(0x3, 0, 0, 0, cmd, address);
              
          }
          else
              if (Setup.radioSCI2.Checked)
          {
                  i = prepare_command_sci2(0x83,0 , cmd, address);
          }
          else
              if (!Setup.R_DALI1.Checked)
              {
                  // When neither SCI option is checked and R_DALI1 is clear, the SCI2 format is
                  // used.
                  i = prepare_command_sci2(0x83, 0, cmd, address);
              }
          else
              if (Setup.radioadfweb.Checked)
          {
              buff_dali[i++] = 0;
              buff_dali[i++] = 0x10; // stringa da eth a uart ( --> scheda_webLAN) 
              buff_dali[i++] = 0x0;
              buff_dali[i++] = 0x0;  //* 0x00 0x00 0x00
              buff_dali[i++] = 0x00;
              buff_dali[i++] = 0x02; // TELL PACKET, then address device
              // The byte count that follows here is 6: counter, command, address, par2, par3 and
              // latch. The whole frame is 13 bytes.
              buff_dali[i++] = 0x06;

              incre_update();
              buff_dali[i++] = incre_;

              buff_dali[i++] = cmd;   // configuration command code
              buff_dali[i++] = address;  //* Additional parameters
              buff_dali[i++] = par2;
              buff_dali[i++] = par3;

              //latch does not relevant
              buff_dali[i++] = 0x0;  //* latch;
          }
          
          // Sent with mode true, so the refresh button turns gray and load_data becomes 50.
          manda_pacchetto(i, true);
          
          // A positive time holds the calling thread that many milliseconds after sending; 0 or
          // less returns at once.
          if (time > 0)
             Thread.Sleep(time);


      }
 }


 }
