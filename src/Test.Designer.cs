namespace TEST_DALI
{
    partial class Test
    {
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.CheckBox checkSci2;
        public System.Windows.Forms.TextBox textSci2_0;
        public System.Windows.Forms.TextBox textSci1;
        public System.Windows.Forms.CheckBox checkSci1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textSci2_1;
        public System.Windows.Forms.TextBox textSci2_2;
        public System.Windows.Forms.TextBox textSci2_3;
        public System.Windows.Forms.TextBox textchip;
        public System.Windows.Forms.CheckBox checkCHGIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textProtocol1;
        public System.Windows.Forms.CheckBox checkProtocol1;
        public System.Windows.Forms.CheckBox checkpoll;
        public System.Windows.Forms.TextBox textProtocol2;
        public System.Windows.Forms.CheckBox checkProtocol2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel_Dali2_CMD;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button3;
        public System.Windows.Forms.TextBox address;
        public System.Windows.Forms.TextBox testo_da_mostrare;
        public System.Windows.Forms.ComboBox comboBox_Standard;
        public System.Windows.Forms.Panel panel_calmetro;
        public System.Windows.Forms.Panel panelSCI;
        public System.Windows.Forms.RichTextBox Rbox;
        public System.Windows.Forms.ComboBox combointerfaces;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox opcode;
        public System.Windows.Forms.TextBox instance;
        public System.Windows.Forms.Label label_ADDRESS;
        public System.Windows.Forms.Button buttonconnect;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Test));
            this.button1 = new System.Windows.Forms.Button();
            this.checkSci2 = new System.Windows.Forms.CheckBox();
            this.textSci2_0 = new System.Windows.Forms.TextBox();
            this.textSci1 = new System.Windows.Forms.TextBox();
            this.checkSci1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textSci2_1 = new System.Windows.Forms.TextBox();
            this.textSci2_2 = new System.Windows.Forms.TextBox();
            this.textSci2_3 = new System.Windows.Forms.TextBox();
            this.textchip = new System.Windows.Forms.TextBox();
            this.checkCHGIP = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textProtocol1 = new System.Windows.Forms.TextBox();
            this.checkProtocol1 = new System.Windows.Forms.CheckBox();
            this.checkpoll = new System.Windows.Forms.CheckBox();
            this.textProtocol2 = new System.Windows.Forms.TextBox();
            this.checkProtocol2 = new System.Windows.Forms.CheckBox();
            this.panel_calmetro = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.combointerfaces = new System.Windows.Forms.ComboBox();
            this.buttonconnect = new System.Windows.Forms.Button();
            this.Rbox = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelSCI = new System.Windows.Forms.Panel();
            this.panel_Dali2_CMD = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.opcode = new System.Windows.Forms.TextBox();
            this.instance = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label_ADDRESS = new System.Windows.Forms.Label();
            this.address = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBox_Standard = new System.Windows.Forms.ComboBox();
            this.testo_da_mostrare = new System.Windows.Forms.TextBox();
            this.panel_calmetro.SuspendLayout();
            this.panelSCI.SuspendLayout();
            this.panel_Dali2_CMD.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Blue;
            this.button1.Location = new System.Drawing.Point(0, 988);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(1064, 55);
            this.button1.TabIndex = 0;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkSci2
            // 
            this.checkSci2.AutoSize = true;
            this.checkSci2.Location = new System.Drawing.Point(623, 65);
            this.checkSci2.Name = "checkSci2";
            this.checkSci2.Size = new System.Drawing.Size(63, 21);
            this.checkSci2.TabIndex = 1;
            this.checkSci2.Text = "Send";
            this.checkSci2.UseVisualStyleBackColor = true;
            // 
            // textSci2_0
            // 
            this.textSci2_0.Location = new System.Drawing.Point(180, 61);
            this.textSci2_0.Name = "textSci2_0";
            this.textSci2_0.Size = new System.Drawing.Size(30, 22);
            this.textSci2_0.TabIndex = 2;
            this.textSci2_0.Text = "C0";
            // 
            // textSci1
            // 
            this.textSci1.Location = new System.Drawing.Point(89, 24);
            this.textSci1.Name = "textSci1";
            this.textSci1.Size = new System.Drawing.Size(516, 22);
            this.textSci1.TabIndex = 4;
            this.textSci1.Text = "C0000000C0";
            // 
            // checkSci1
            // 
            this.checkSci1.AutoSize = true;
            this.checkSci1.Location = new System.Drawing.Point(623, 26);
            this.checkSci1.Name = "checkSci1";
            this.checkSci1.Size = new System.Drawing.Size(63, 21);
            this.checkSci1.TabIndex = 3;
            this.checkSci1.Text = "Send";
            this.checkSci1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "SCI1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "SCI2";
            // 
            // textSci2_1
            // 
            this.textSci2_1.Location = new System.Drawing.Point(216, 61);
            this.textSci2_1.Name = "textSci2_1";
            this.textSci2_1.Size = new System.Drawing.Size(22, 22);
            this.textSci2_1.TabIndex = 8;
            this.textSci2_1.Text = "00";
            // 
            // textSci2_2
            // 
            this.textSci2_2.Location = new System.Drawing.Point(244, 61);
            this.textSci2_2.Name = "textSci2_2";
            this.textSci2_2.Size = new System.Drawing.Size(28, 22);
            this.textSci2_2.TabIndex = 9;
            this.textSci2_2.Text = "00";
            // 
            // textSci2_3
            // 
            this.textSci2_3.Location = new System.Drawing.Point(278, 61);
            this.textSci2_3.Name = "textSci2_3";
            this.textSci2_3.Size = new System.Drawing.Size(29, 22);
            this.textSci2_3.TabIndex = 10;
            this.textSci2_3.Text = "01";
            // 
            // textchip
            // 
            this.textchip.Location = new System.Drawing.Point(89, 110);
            this.textchip.Name = "textchip";
            this.textchip.Size = new System.Drawing.Size(516, 22);
            this.textchip.TabIndex = 12;
            this.textchip.Text = "C0A80299FFFFFF00FFFFFFFF";
            // 
            // checkCHGIP
            // 
            this.checkCHGIP.AutoSize = true;
            this.checkCHGIP.Location = new System.Drawing.Point(623, 110);
            this.checkCHGIP.Name = "checkCHGIP";
            this.checkCHGIP.Size = new System.Drawing.Size(63, 21);
            this.checkCHGIP.TabIndex = 11;
            this.checkCHGIP.Text = "Send";
            this.checkCHGIP.UseVisualStyleBackColor = true;
            this.checkCHGIP.CheckedChanged += new System.EventHandler(this.checkCHGIP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "chgip";
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1064, 17);
            this.label4.TabIndex = 16;
            this.label4.Text = "external protocol";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textProtocol1
            // 
            this.textProtocol1.Location = new System.Drawing.Point(35, 60);
            this.textProtocol1.Name = "textProtocol1";
            this.textProtocol1.Size = new System.Drawing.Size(570, 22);
            this.textProtocol1.TabIndex = 15;
            this.textProtocol1.Text = "B10:64:E2:07:F0:6B";
            // 
            // checkProtocol1
            // 
            this.checkProtocol1.AutoSize = true;
            this.checkProtocol1.Location = new System.Drawing.Point(623, 63);
            this.checkProtocol1.Name = "checkProtocol1";
            this.checkProtocol1.Size = new System.Drawing.Size(176, 21);
            this.checkProtocol1.TabIndex = 14;
            this.checkProtocol1.Text = "Send FLASH command";
            this.checkProtocol1.UseVisualStyleBackColor = true;
            // 
            // checkpoll
            // 
            this.checkpoll.AutoSize = true;
            this.checkpoll.Location = new System.Drawing.Point(623, 30);
            this.checkpoll.Name = "checkpoll";
            this.checkpoll.Size = new System.Drawing.Size(52, 21);
            this.checkpoll.TabIndex = 17;
            this.checkpoll.Text = "poll";
            this.checkpoll.UseVisualStyleBackColor = true;
            // 
            // textProtocol2
            // 
            this.textProtocol2.Location = new System.Drawing.Point(35, 88);
            this.textProtocol2.Name = "textProtocol2";
            this.textProtocol2.Size = new System.Drawing.Size(570, 22);
            this.textProtocol2.TabIndex = 18;
            this.textProtocol2.Text = "W10:64:E2:07:F0:6B\\0000\\192.168.2.112\\255.255.255.0\\255.255.255.255";
            // 
            // checkProtocol2
            // 
            this.checkProtocol2.AutoSize = true;
            this.checkProtocol2.Location = new System.Drawing.Point(623, 90);
            this.checkProtocol2.Name = "checkProtocol2";
            this.checkProtocol2.Size = new System.Drawing.Size(176, 21);
            this.checkProtocol2.TabIndex = 19;
            this.checkProtocol2.Text = "Send WRITE command";
            this.checkProtocol2.UseVisualStyleBackColor = true;
            // 
            // panel_calmetro
            // 
            this.panel_calmetro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel_calmetro.Controls.Add(this.label5);
            this.panel_calmetro.Controls.Add(this.combointerfaces);
            this.panel_calmetro.Controls.Add(this.textProtocol2);
            this.panel_calmetro.Controls.Add(this.checkProtocol2);
            this.panel_calmetro.Controls.Add(this.checkProtocol1);
            this.panel_calmetro.Controls.Add(this.textProtocol1);
            this.panel_calmetro.Controls.Add(this.checkpoll);
            this.panel_calmetro.Controls.Add(this.label4);
            this.panel_calmetro.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_calmetro.Location = new System.Drawing.Point(0, 865);
            this.panel_calmetro.Name = "panel_calmetro";
            this.panel_calmetro.Size = new System.Drawing.Size(1064, 123);
            this.panel_calmetro.TabIndex = 20;
            this.panel_calmetro.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 17);
            this.label5.TabIndex = 300;
            this.label5.Text = "Select the interface to scan";
            // 
            // combointerfaces
            // 
            this.combointerfaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combointerfaces.FormattingEnabled = true;
            this.combointerfaces.Location = new System.Drawing.Point(224, 25);
            this.combointerfaces.Margin = new System.Windows.Forms.Padding(4);
            this.combointerfaces.Name = "combointerfaces";
            this.combointerfaces.Size = new System.Drawing.Size(381, 28);
            this.combointerfaces.TabIndex = 299;
            this.combointerfaces.Text = "192.168.2.16";
            // 
            // buttonconnect
            // 
            this.buttonconnect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonconnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonconnect.Location = new System.Drawing.Point(0, 665);
            this.buttonconnect.Name = "buttonconnect";
            this.buttonconnect.Size = new System.Drawing.Size(1064, 55);
            this.buttonconnect.TabIndex = 1;
            this.buttonconnect.Text = "connect";
            this.buttonconnect.UseVisualStyleBackColor = true;
            this.buttonconnect.Click += new System.EventHandler(this.buttonconnect_Click);
            // 
            // Rbox
            // 
            this.Rbox.BackColor = System.Drawing.Color.LightGray;
            this.Rbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Rbox.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rbox.ForeColor = System.Drawing.Color.Lime;
            this.Rbox.Location = new System.Drawing.Point(0, 167);
            this.Rbox.Name = "Rbox";
            this.Rbox.Size = new System.Drawing.Size(1064, 498);
            this.Rbox.TabIndex = 0;
            this.Rbox.Text = "";
            this.Rbox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Rbox_MouseDoubleClick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelSCI
            // 
            this.panelSCI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.panelSCI.Controls.Add(this.textSci1);
            this.panelSCI.Controls.Add(this.checkSci2);
            this.panelSCI.Controls.Add(this.label3);
            this.panelSCI.Controls.Add(this.textSci2_0);
            this.panelSCI.Controls.Add(this.textchip);
            this.panelSCI.Controls.Add(this.checkSci1);
            this.panelSCI.Controls.Add(this.checkCHGIP);
            this.panelSCI.Controls.Add(this.label1);
            this.panelSCI.Controls.Add(this.textSci2_3);
            this.panelSCI.Controls.Add(this.label2);
            this.panelSCI.Controls.Add(this.textSci2_2);
            this.panelSCI.Controls.Add(this.textSci2_1);
            this.panelSCI.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSCI.Location = new System.Drawing.Point(0, 720);
            this.panelSCI.Name = "panelSCI";
            this.panelSCI.Size = new System.Drawing.Size(1064, 145);
            this.panelSCI.TabIndex = 22;
            this.panelSCI.Visible = false;
            // 
            // panel_Dali2_CMD
            // 
            this.panel_Dali2_CMD.Controls.Add(this.label8);
            this.panel_Dali2_CMD.Controls.Add(this.label7);
            this.panel_Dali2_CMD.Controls.Add(this.opcode);
            this.panel_Dali2_CMD.Controls.Add(this.instance);
            this.panel_Dali2_CMD.Controls.Add(this.label12);
            this.panel_Dali2_CMD.Controls.Add(this.label_ADDRESS);
            this.panel_Dali2_CMD.Controls.Add(this.address);
            this.panel_Dali2_CMD.Controls.Add(this.button3);
            this.panel_Dali2_CMD.Controls.Add(this.comboBox_Standard);
            this.panel_Dali2_CMD.Controls.Add(this.testo_da_mostrare);
            this.panel_Dali2_CMD.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Dali2_CMD.Location = new System.Drawing.Point(0, 0);
            this.panel_Dali2_CMD.Name = "panel_Dali2_CMD";
            this.panel_Dali2_CMD.Size = new System.Drawing.Size(1064, 167);
            this.panel_Dali2_CMD.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(951, 44);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 17);
            this.label8.TabIndex = 305;
            this.label8.Text = "opcode";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(836, 44);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 17);
            this.label7.TabIndex = 304;
            this.label7.Text = "instance";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // opcode
            // 
            this.opcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opcode.Location = new System.Drawing.Point(954, 12);
            this.opcode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.opcode.Name = "opcode";
            this.opcode.Size = new System.Drawing.Size(100, 29);
            this.opcode.TabIndex = 303;
            this.opcode.Text = "03";
            this.opcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // instance
            // 
            this.instance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instance.Location = new System.Drawing.Point(839, 12);
            this.instance.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.instance.Name = "instance";
            this.instance.Size = new System.Drawing.Size(100, 29);
            this.instance.TabIndex = 302;
            this.instance.Text = "03";
            this.instance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label12.Location = new System.Drawing.Point(0, 128);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(1064, 17);
            this.label12.TabIndex = 301;
            this.label12.Text = "COMMAND FEEDBACK";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_ADDRESS
            // 
            this.label_ADDRESS.Location = new System.Drawing.Point(730, 44);
            this.label_ADDRESS.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ADDRESS.Name = "label_ADDRESS";
            this.label_ADDRESS.Size = new System.Drawing.Size(103, 17);
            this.label_ADDRESS.TabIndex = 300;
            this.label_ADDRESS.Text = "address";
            this.label_ADDRESS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // address
            // 
            this.address.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.address.Location = new System.Drawing.Point(733, 11);
            this.address.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.address.Name = "address";
            this.address.Size = new System.Drawing.Size(100, 29);
            this.address.TabIndex = 299;
            this.address.Text = "03";
            this.address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(4, 63);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(1050, 32);
            this.button3.TabIndex = 297;
            this.button3.Text = "SEND";
            this.button3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // comboBox_Standard
            // 
            this.comboBox_Standard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Standard.FormattingEnabled = true;
            this.comboBox_Standard.Items.AddRange(new object[] {
            "00 Extinguish the lamp without fading",
            "01 Dim up 200 ms using the selected fade rate",
            "02 Dim down 200 ms using the selected fade rate",
            "03 Set the actual arc power level one step higher without fading ",
            "04 Set the actual arc power level one step lower without fading",
            "05 Set the actual arc power level to the maximum value ",
            "06 Set the actual arc power level to the minimum value ",
            "07 Set the actual arc power level one step lower without fading ",
            "08 Set the actual arc power level one step higher without fading ",
            "10+Scene Set the light level to the value stored for the selected scene ",
            "20 Reset the parameters to default settings ",
            "21 Store the current light level in the DTR ",
            "2A Store the value in the DTR as the maximum level",
            "2B Store the value in the DTR as the minimum level ",
            "2C Store the value in the DTR as the system failure level ",
            "2D Store the value in the DTR as the power on level ",
            "2E Store the value in the DTR as the fade time ",
            "2F Store the value in the DTR as the fade rate ",
            "40+Scene Store the value in the DTR as the selected scene ",
            "50+Scene Remove the selected scene from the slave unit ",
            "60+Group Add the slave unit to the selected group ",
            "70+Group Remove the slave unit from the selected group ",
            "80 Store the value in the DTR as a short address ",
            "90 Returns the status of the slave as XX",
            "91 Check if the slave is working YES/NO",
            "92 Check if there is a lamp failure YES/NO",
            "93 Check if the lamp is operating YES/NO",
            "94 Check if the slave has received a level out of limit",
            "95 Check if the slave is in reset state YES/NO",
            "96 Check if the slave is missing a short address YES/NO",
            "97 Returns the version number as XX",
            "98 Returns the content of the DTR as XX",
            "99 Returns the device type as XX",
            "9A Returns the physical minimum level as XX",
            "9B Check if the slave is in power failure mode YES/NO",
            "A0 Returns the current light level as XX",
            "A1 Returns the maximum allowed light level as XX",
            "A2 Returns the minimum allowed light level as XX",
            "A3 Return the power up level as XX",
            "A4 Returns the system failure level as XX",
            "A5 Returns the fade time as X and the fade rate as Y",
            "B0+Scene Returns the light level XX for the selected scene XX",
            "C0 Returns a bit pattern XX indicating which group (0-7) the slave belongs",
            "C1 Returns a bit pattern XX indicating which group (8-15) the slave belongs",
            "C2 Returns the high bits of the random address as HH",
            "C3 Return the middle bit of the random address as MM",
            "C4 Returns the lower bits of the random address as LL",
            "SA1 00 All special mode processes shall be terminated ",
            "SA3 XX Store value XX in the DTR ",
            "SA5 XX Initialize addressing commands for slaves with address XX ",
            "SA7 00 Generate a new random address ",
            "SA9 00 Compare the random address with the search address ",
            "SAB 00 Withdraw from the compare process ",
            "SB1 HH Store value HH as the high bits of the search address ",
            "SB3 MM Store value MM as the middle bits of the search address ",
            "SB5 LL Store value LL as the lower bits of the search address ",
            "SB7 XX Program the selected slave with short address XX ",
            "SB9 XX Check if the selected slave has short address XX YES/NO",
            "SBB 00 The selected slave returns its short address XX",
            "SBD 00 Go into physical selection mode ",
            "STORE XX AS MAX LEVEL",
            "STORE XX AS MIN LEVEL",
            "STORE XX AS SYSTEM FAILURE LEVEL",
            "STORE XX AS POWER ON LEVEL",
            "STORE XX AS FADE TIME",
            "STORE XX AS FADE RATE"});
            this.comboBox_Standard.Location = new System.Drawing.Point(4, 13);
            this.comboBox_Standard.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_Standard.Name = "comboBox_Standard";
            this.comboBox_Standard.Size = new System.Drawing.Size(704, 28);
            this.comboBox_Standard.TabIndex = 298;
            this.comboBox_Standard.Text = "00 FE IDENTIFY DEVICE";
            this.comboBox_Standard.SelectedIndexChanged += new System.EventHandler(this.comboBox_Standard_SelectedIndexChanged);
            // 
            // testo_da_mostrare
            // 
            this.testo_da_mostrare.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.testo_da_mostrare.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testo_da_mostrare.Location = new System.Drawing.Point(0, 145);
            this.testo_da_mostrare.Margin = new System.Windows.Forms.Padding(4);
            this.testo_da_mostrare.Name = "testo_da_mostrare";
            this.testo_da_mostrare.Size = new System.Drawing.Size(1064, 22);
            this.testo_da_mostrare.TabIndex = 296;
            this.testo_da_mostrare.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 1043);
            this.ControlBox = false;
            this.Controls.Add(this.Rbox);
            this.Controls.Add(this.buttonconnect);
            this.Controls.Add(this.panel_Dali2_CMD);
            this.Controls.Add(this.panelSCI);
            this.Controls.Add(this.panel_calmetro);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Test";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test Dali 2";
            this.Load += new System.EventHandler(this.Test_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Test_FormClosing);
            this.panel_calmetro.ResumeLayout(false);
            this.panel_calmetro.PerformLayout();
            this.panelSCI.ResumeLayout(false);
            this.panelSCI.PerformLayout();
            this.panel_Dali2_CMD.ResumeLayout(false);
            this.panel_Dali2_CMD.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
