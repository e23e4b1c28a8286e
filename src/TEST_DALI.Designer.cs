namespace TEST_DALI
{
    partial class TEST_DALI
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveOnFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadFromFileAndUpdateDevicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchremoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchPartialRemoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FullSensorSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PartialSensorSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteSearchTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanDevicesAndSensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enablePollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disablePollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testDevicepanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tESTPresenzeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sETUPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hELPToolStripMenuItem;

        private System.Windows.Forms.Panel panel_tree_image;
        private System.Windows.Forms.TreeView DeviceView;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.Panel p_top;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label device_descriptor;
        private System.Windows.Forms.TextBox testo_da_mostrare;
        private System.Windows.Forms.Button button_refresh;
        private System.Windows.Forms.Panel p_power;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox ADVBox;
        private System.Windows.Forms.Button button_ballast_high_low;
        private System.Windows.Forms.Button button_ballast_read;
        private System.Windows.Forms.Panel p_commands;
        private System.Windows.Forms.ComboBox comboBox_Standard;
        private System.Windows.Forms.TextBox textBox_parameter;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_Device;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Panel p_values;
        private System.Windows.Forms.TextBox MinimumBox;
        private System.Windows.Forms.TextBox MaximumBox;
        private System.Windows.Forms.TextBox SystemFailBox;
        private System.Windows.Forms.TextBox PowerOnBox;
        private System.Windows.Forms.TextBox FadeTimeBox;
        private System.Windows.Forms.TextBox FadeRateBox;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.TextBox add_to_set;
        private System.Windows.Forms.Button button_set_address;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Panel p_group;
        private System.Windows.Forms.CheckedListBox checked_Group_Flags;
        private System.Windows.Forms.CheckedListBox Device_Status_Flags;
        private System.Windows.Forms.CheckedListBox Sensor_Status_Flags;
        private System.Windows.Forms.Panel p_scenes_set;
        private System.Windows.Forms.Panel p_scenes;
        private System.Windows.Forms.CheckedListBox devices_in_scene;
        private System.Windows.Forms.Button button_scene;
        private System.Windows.Forms.Panel p_instances;
        private System.Windows.Forms.Label ttype;
        private System.Windows.Forms.PictureBox picture_instance;
        private System.Windows.Forms.CheckBox check_instance_enabled;
        private System.Windows.Forms.TextBox tgrpp;
        private System.Windows.Forms.TextBox tgrp1;
        private System.Windows.Forms.TextBox tgrp2;
        private System.Windows.Forms.Button set_instance;
        private System.Windows.Forms.ComboBox combo_mod_eventi;
        private System.Windows.Forms.Button set_event_button;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.TabControl instancetabControl1;
        private System.Windows.Forms.TextBox tshorttimer;
        private System.Windows.Forms.TextBox tdoubletimer;
        private System.Windows.Forms.TextBox trepeattimer;
        private System.Windows.Forms.TextBox tstucktimer;
        private System.Windows.Forms.TextBox tholdtimer3;
        private System.Windows.Forms.TextBox treporttimer3;
        private System.Windows.Forms.TextBox tdeadtimer3;
        private System.Windows.Forms.TextBox treporttimer;
        private System.Windows.Forms.TextBox thysteresis;
        private System.Windows.Forms.TextBox tdeadtime;
        private System.Windows.Forms.TextBox thystmin;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;

        private System.Windows.Forms.ToolStripMenuItem menu(string text, System.EventHandler click)
        {
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(text);
            if (click != null)
                item.Click += click;
            return item;
        }

        private System.Windows.Forms.Button button(System.Windows.Forms.Control parent, string text, int left, int top, int width, System.EventHandler click)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button();
            b.Text = text;
            b.SetBounds(left, top, width, 26);
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        private System.Windows.Forms.TextBox box(System.Windows.Forms.Control parent, string caption, int left, int top, string text)
        {
            System.Windows.Forms.Label l = new System.Windows.Forms.Label();
            l.Text = caption;
            l.SetBounds(left, top, 110, 20);
            parent.Controls.Add(l);
            System.Windows.Forms.TextBox t = new System.Windows.Forms.TextBox();
            t.Text = text;
            t.SetBounds(left + 110, top, 50, 22);
            parent.Controls.Add(t);
            return t;
        }

        private System.Windows.Forms.Panel panel(int height, System.Drawing.Color color)
        {
            System.Windows.Forms.Panel p = new System.Windows.Forms.Panel();
            p.Dock = System.Windows.Forms.DockStyle.Top;
            p.Height = height;
            p.BackColor = color;
            p.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            return p;
        }

        private System.Windows.Forms.CheckedListBox flags(System.Windows.Forms.Control parent, string item, int count, int left, int width)
        {
            System.Windows.Forms.CheckedListBox c = new System.Windows.Forms.CheckedListBox();
            for (int i = 0; i < count; i++)
                c.Items.Add(item + i.ToString());
            c.CheckOnClick = true;
            c.SetBounds(left, 4, width, 140);
            parent.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = menu("FILE", null);
            this.saveOnFileToolStripMenuItem1 = menu("Save on File", this.saveOnFileToolStripMenuItem1_Click);
            this.loadFromFileToolStripMenuItem = menu("Load from File", this.loadFromFileToolStripMenuItem_Click);
            this.loadFromFileAndUpdateDevicesToolStripMenuItem = menu("Load from File and Update Devices", this.loadFromFileAndUpdateDevicesToolStripMenuItem_Click);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.saveOnFileToolStripMenuItem1, this.loadFromFileToolStripMenuItem, this.loadFromFileAndUpdateDevicesToolStripMenuItem });
            this.searchToolStripMenuItem = menu("SEARCH", null);
            this.searchremoteToolStripMenuItem = menu("Full Search for Devices", this.searchremoteToolStripMenuItem_Click);
            this.searchPartialRemoteToolStripMenuItem = menu("Partial Search for Devices", this.searchPartialRemoteToolStripMenuItem_Click);
            this.FullSensorSearchToolStripMenuItem = menu("Full Search for Sensors", this.FullSensorSearchToolStripMenuItem_Click);
            this.PartialSensorSearchToolStripMenuItem = menu("Partial Search for Sensors", this.PartialSensorSearchToolStripMenuItem_Click);
            this.remoteSearchTestToolStripMenuItem = menu("Search Test", this.remoteSearchTestToolStripMenuItem_Click);
            this.scanDevicesAndSensorsToolStripMenuItem = menu("Scan Devices and Sensors", this.scanDevicesAndSensorsToolStripMenuItem_Click);
            this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.searchremoteToolStripMenuItem, this.searchPartialRemoteToolStripMenuItem, this.FullSensorSearchToolStripMenuItem,
                this.PartialSensorSearchToolStripMenuItem, this.remoteSearchTestToolStripMenuItem, this.scanDevicesAndSensorsToolStripMenuItem });
            this.pollingToolStripMenuItem = menu("POLLING", null);
            this.enablePollingToolStripMenuItem = menu("Enable Polling", this.enablePollingToolStripMenuItem_Click);
            this.disablePollingToolStripMenuItem = menu("Disable Polling", this.disablePollingToolStripMenuItem_Click);
            this.pollingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.enablePollingToolStripMenuItem, this.disablePollingToolStripMenuItem });
            this.testMenuToolStripMenuItem = menu("TEST", null);
            this.testToolStripMenuItem = menu("Test", this.testToolStripMenuItem_Click);
            this.testDevicepanelToolStripMenuItem = menu("Test Device Panel", this.testDevicepanelToolStripMenuItem_Click);
            this.tESTPresenzeToolStripMenuItem = menu("Test Presenze", this.tESTPresenzeToolStripMenuItem_Click);
            this.testMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.testToolStripMenuItem, this.testDevicepanelToolStripMenuItem, this.tESTPresenzeToolStripMenuItem });
            this.sETUPToolStripMenuItem = menu("SETUP", this.sETUPToolStripMenuItem_Click);
            this.updateFirmwareToolStripMenuItem = menu("UPDATE FIRMWARE", this.updateFirmwareToolStripMenuItem_Click);
            this.hELPToolStripMenuItem = menu("HELP", this.hELPToolStripMenuItem_Click);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem, this.searchToolStripMenuItem, this.pollingToolStripMenuItem, this.testMenuToolStripMenuItem,
                this.sETUPToolStripMenuItem, this.updateFirmwareToolStripMenuItem, this.hELPToolStripMenuItem });
            //
            // panel_tree_image: the network tree with the picture above it
            //
            this.panel_tree_image = new System.Windows.Forms.Panel();
            this.panel_tree_image.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_tree_image.Width = 220;
            this.DeviceView = new System.Windows.Forms.TreeView();
            this.DeviceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceView.HideSelection = false;
            this.DeviceView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.DeviceView_NodeMouseClick);
            this.DeviceView.Click += new System.EventHandler(this.DeviceView_Click);
            this.DeviceView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DeviceView_MouseUp);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Height = 60;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.panel_tree_image.Controls.Add(this.DeviceView);
            this.panel_tree_image.Controls.Add(this.pictureBox1);
            //
            // p_top: selection caption, description, command feedback and refresh
            //
            this.p_top = panel(84, System.Drawing.Color.White);
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label3.SetBounds(4, 4, 300, 24);
            this.device_descriptor = new System.Windows.Forms.Label();
            this.device_descriptor.SetBounds(310, 8, 500, 20);
            this.testo_da_mostrare = new System.Windows.Forms.TextBox();
            this.testo_da_mostrare.SetBounds(4, 52, 806, 22);
            this.testo_da_mostrare.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.p_top.Controls.Add(this.label3);
            this.p_top.Controls.Add(this.device_descriptor);
            this.p_top.Controls.Add(this.testo_da_mostrare);
            this.button_refresh = button(this.p_top, "REFRESH", 4, 26, 200, this.button_refresh_Click);
            this.button_refresh.BackColor = System.Drawing.Color.White;
            //
            // p_power: arc power slider and ballast test requests
            //
            this.p_power = panel(56, System.Drawing.Color.FromArgb(255, 255, 224));
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.trackBar1.Maximum = 254;
            this.trackBar1.TickFrequency = 16;
            this.trackBar1.SetBounds(4, 4, 420, 45);
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.p_power.Controls.Add(this.trackBar1);
            this.ADVBox = box(this.p_power, "ARC POWER", 430, 8, "0");
            this.button_ballast_high_low = button(this.p_power, "BAL 99/20", 600, 6, 100, this.button_ballast_high_low_Click);
            this.button_ballast_read = button(this.p_power, "READ BAL", 704, 6, 100, this.button_ballast_read_Click);
            //
            // p_commands: DALI-1 command list with its parameter, device or sensor command list
            //
            this.p_commands = panel(70, System.Drawing.Color.FromArgb(224, 255, 255));
            this.comboBox_Standard = new System.Windows.Forms.ComboBox();
            this.comboBox_Standard.SetBounds(4, 4, 500, 24);
            this.comboBox_Standard.SelectedIndexChanged += new System.EventHandler(this.comboBox_Standard_SelectedIndexChanged);
            this.textBox_parameter = new System.Windows.Forms.TextBox();
            this.textBox_parameter.SetBounds(510, 4, 50, 22);
            this.textBox_parameter.Text = "00";
            this.label7 = new System.Windows.Forms.Label();
            this.label7.SetBounds(4, 40, 120, 20);
            this.label7.Text = "Device commands";
            this.comboBox_Device = new System.Windows.Forms.ComboBox();
            this.comboBox_Device.SetBounds(130, 36, 430, 24);
            this.comboBox_Device.SelectedIndexChanged += new System.EventHandler(this.comboBox_Device_SelectedIndexChanged);
            this.p_commands.Controls.Add(this.comboBox_Standard);
            this.p_commands.Controls.Add(this.textBox_parameter);
            this.p_commands.Controls.Add(this.label7);
            this.p_commands.Controls.Add(this.comboBox_Device);
            this.button2 = button(this.p_commands, "SEND", 566, 4, 100, this.button2_Click);
            this.button12 = button(this.p_commands, "SEND", 566, 36, 100, this.button12_Click);
            //
            // p_values: device values and short address
            //
            this.p_values = panel(120, System.Drawing.Color.FromArgb(240, 240, 255));
            this.MinimumBox = box(this.p_values, "MIN LEVEL", 4, 6, "0");
            this.MaximumBox = box(this.p_values, "MAX LEVEL", 4, 34, "254");
            this.SystemFailBox = box(this.p_values, "SYSTEM FAILURE", 4, 62, "254");
            this.PowerOnBox = box(this.p_values, "POWER ON", 270, 6, "254");
            this.FadeTimeBox = box(this.p_values, "FADE TIME", 270, 34, "0");
            this.FadeRateBox = box(this.p_values, "FADE RATE", 270, 62, "7");
            this.button4 = button(this.p_values, "WRITE", 168, 4, 80, this.button4_Click);
            this.button5 = button(this.p_values, "WRITE", 168, 32, 80, this.button5_Click);
            this.button6 = button(this.p_values, "WRITE", 168, 60, 80, this.button6_Click);
            this.button7 = button(this.p_values, "WRITE", 434, 4, 80, this.button7_Click);
            this.button8 = button(this.p_values, "WRITE", 434, 32, 80, this.button8_Click);
            this.button9 = button(this.p_values, "WRITE", 434, 60, 80, this.button9_Click);
            this.button10 = button(this.p_values, "READ ALL", 4, 88, 244, this.button10_Click);
            this.add_to_set = box(this.p_values, "SHORT ADDRESS", 540, 6, "0");
            this.button_set_address = button(this.p_values, "SET ADDRESS", 540, 32, 160, this.button_set_address_Click);
            this.button11 = button(this.p_values, "DELETE ADDRESS", 540, 60, 160, this.button11_Click);
            //
            // p_group: status flags and group membership
            //
            this.p_group = panel(150, System.Drawing.Color.FromArgb(245, 245, 245));
            this.Device_Status_Flags = flags(this.p_group, "STATUS BIT ", 8, 4, 200);
            this.Sensor_Status_Flags = flags(this.p_group, "STATUS BIT ", 8, 4, 200);
            this.checked_Group_Flags = flags(this.p_group, "GROUP ", 32, 210, 200);
            this.checked_Group_Flags.MultiColumn = true;
            this.checked_Group_Flags.ColumnWidth = 100;
            this.checked_Group_Flags.Width = 600;
            this.checked_Group_Flags.SelectedIndexChanged += new System.EventHandler(this.checked_Group_Flags_SelectedIndexChanged);
            //
            // p_scenes_set: GO TO SCENE buttons and scene levels, made in TEST_DALI_Load
            //
            this.p_scenes_set = panel(286, System.Drawing.Color.FromArgb(255, 240, 245));
            this.p_scenes_set.AutoScroll = true;
            //
            // p_scenes: devices in the selected scene
            //
            this.p_scenes = panel(250, System.Drawing.Color.FromArgb(255, 240, 245));
            this.devices_in_scene = flags(this.p_scenes, "DEVICE ", 64, 4, 800);
            this.devices_in_scene.MultiColumn = true;
            this.devices_in_scene.ColumnWidth = 100;
            this.devices_in_scene.Height = 200;
            this.button_scene = button(this.p_scenes, "ACTIVATE SCENE", 4, 210, 300, this.button_scene_Click);
            //
            // p_instances: instance radios and toggles, made in TEST_DALI_Load, and the selected
            // instance's settings
            //
            this.p_instances = panel(220, System.Drawing.Color.FromArgb(240, 255, 240));
            this.p_instances.AutoScroll = true;
            this.picture_instance = new System.Windows.Forms.PictureBox();
            this.picture_instance.SetBounds(4, 62, 32, 32);
            this.picture_instance.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ttype = new System.Windows.Forms.Label();
            this.ttype.SetBounds(40, 68, 130, 20);
            this.check_instance_enabled = new System.Windows.Forms.CheckBox();
            this.check_instance_enabled.Text = "ENABLED";
            this.check_instance_enabled.SetBounds(170, 66, 80, 22);
            this.tgrpp = new System.Windows.Forms.TextBox();
            this.tgrpp.SetBounds(254, 66, 36, 22);
            this.tgrp1 = new System.Windows.Forms.TextBox();
            this.tgrp1.SetBounds(292, 66, 36, 22);
            this.tgrp2 = new System.Windows.Forms.TextBox();
            this.tgrp2.SetBounds(330, 66, 36, 22);
            this.combo_mod_eventi = new System.Windows.Forms.ComboBox();
            this.combo_mod_eventi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_mod_eventi.Items.AddRange(new object[] {
                "0 instance addressing", "1 device addressing", "2 device and instance addressing",
                "3 device group addressing", "4 instance group addressing" });
            this.combo_mod_eventi.SetBounds(474, 66, 170, 24);
            this.p_instances.Controls.Add(this.picture_instance);
            this.p_instances.Controls.Add(this.ttype);
            this.p_instances.Controls.Add(this.check_instance_enabled);
            this.p_instances.Controls.Add(this.tgrpp);
            this.p_instances.Controls.Add(this.tgrp1);
            this.p_instances.Controls.Add(this.tgrp2);
            this.p_instances.Controls.Add(this.combo_mod_eventi);
            this.set_instance = button(this.p_instances, "SET INSTANCE", 368, 64, 104, this.set_instance_Click);
            this.set_event_button = button(this.p_instances, "SET EVENT", 646, 64, 80, this.set_event_button_Click);
            this.button13 = button(this.p_instances, "QUERY", 728, 64, 70, this.button13_Click);
            //
            // instancetabControl1: one page per instance type, in type order
            //
            this.instancetabControl1 = new System.Windows.Forms.TabControl();
            this.instancetabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.instancetabControl1.Height = 120;
            string[] pages = { "GENERIC", "PUSH BUTTON", "ABSOLUTE", "OCCUPANCY", "LIGHT", "COLOR", "RELATIVE" };
            System.Windows.Forms.TabPage[] page = new System.Windows.Forms.TabPage[pages.Length];
            for (int i = 0; i < pages.Length; i++)
            {
                page[i] = new System.Windows.Forms.TabPage(pages[i]);
                this.instancetabControl1.TabPages.Add(page[i]);
            }
            this.button3 = button(page[0], "SET", 4, 4, 80, this.button3_Click);
            this.tshorttimer = box(page[1], "SHORT TIMER", 4, 6, "0");
            this.tdoubletimer = box(page[1], "DOUBLE TIMER", 4, 34, "0");
            this.trepeattimer = box(page[1], "REPEAT TIMER", 200, 6, "0");
            this.tstucktimer = box(page[1], "STUCK TIMER", 200, 34, "0");
            this.button1 = button(page[1], "SET", 400, 4, 80, this.button1_Click);
            this.tholdtimer3 = box(page[3], "HOLD TIMER", 4, 6, "0");
            this.treporttimer3 = box(page[3], "REPORT TIMER", 4, 34, "0");
            this.tdeadtimer3 = box(page[3], "DEADTIME", 200, 6, "0");
            this.button14 = button(page[3], "SET", 400, 4, 80, this.button14_Click);
            this.treporttimer = box(page[4], "REPORT TIMER", 4, 6, "0");
            this.thysteresis = box(page[4], "HYSTERESIS", 4, 34, "0");
            this.tdeadtime = box(page[4], "DEADTIME", 200, 6, "0");
            this.thystmin = box(page[4], "HYSTERESIS MIN", 200, 34, "0");
            this.button16 = button(page[4], "SET", 400, 4, 80, this.button16_Click);
            //
            // panel_main: the panels stacked top down; set_panels shows the ones of the mode
            //
            this.panel_main = new System.Windows.Forms.Panel();
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.AutoScroll = true;
            this.panel_main.Controls.Add(this.instancetabControl1);
            this.panel_main.Controls.Add(this.p_instances);
            this.panel_main.Controls.Add(this.p_scenes);
            this.panel_main.Controls.Add(this.p_scenes_set);
            this.panel_main.Controls.Add(this.p_group);
            this.panel_main.Controls.Add(this.p_values);
            this.panel_main.Controls.Add(this.p_commands);
            this.panel_main.Controls.Add(this.p_power);
            this.panel_main.Controls.Add(this.p_top);
            //
            // timers
            //
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer2.Interval = 100;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.timer1.Enabled = true;
            this.timer2.Enabled = true;
            this.timer3.Enabled = true;
            //
            // TEST_DALI
            //
            this.ClientSize = new System.Drawing.Size(1100, 760);
            this.Controls.Add(this.panel_main);
            this.Controls.Add(this.panel_tree_image);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "TEST_DALI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DALI CONSOLE";
            this.Load += new System.EventHandler(this.TEST_DALI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
