namespace TEST_DALI
{
	public class Setup : global::System.Windows.Forms.Form
	{
		public global::System.Windows.Forms.TextBox textnumdev;

		public global::System.Windows.Forms.Label label10;

		private global::System.Windows.Forms.Label label18;

		private global::System.Windows.Forms.Label label_IP_ADD;

		private global::System.Windows.Forms.Label label_IP_PORT;

		public global::System.Windows.Forms.Panel panelmode2;

		public global::System.Windows.Forms.TextBox textBox_IP_PORT_2;

		public global::System.Windows.Forms.TextBox textBox_IP_ADD;

		public global::System.Windows.Forms.TextBox textBox_IP_PORT;

		public global::System.Windows.Forms.CheckBox Autorefresh;

		public global::System.Windows.Forms.CheckBox Write_ARC_POWER_directly;

		public global::System.Windows.Forms.ComboBox serport1;

		public global::System.Windows.Forms.RadioButton radioLAN;

		public global::System.Windows.Forms.TextBox repeat_time_box;

		public global::System.Windows.Forms.ComboBox combo_parity;

		public global::System.Windows.Forms.ComboBox speedport1;

		private global::System.Windows.Forms.Button button1;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.Label label2;

		private global::System.Windows.Forms.Label label3;

		public global::System.Windows.Forms.RadioButton radioseriale;

		public global::System.Windows.Forms.Panel panelmode1;

		public global::System.Windows.Forms.RadioButton radioadfweb;

		public global::System.Windows.Forms.RadioButton radioSCI1;

		public global::System.Windows.Forms.RadioButton radioSCI2;

		public global::System.Windows.Forms.CheckBox R_DALI1;

		public global::System.Windows.Forms.CheckBox checkscan;

		private global::System.Windows.Forms.Panel panelmode0;

		private global::System.Windows.Forms.Panel panelserial;

		private global::System.Windows.Forms.Panel panelip;

		private global::System.Windows.Forms.Panel panel3;

		private global::System.Windows.Forms.Panel panelB;

		private global::System.Windows.Forms.Panel panelA;

		private global::System.Windows.Forms.Panel panel2;

		private global::System.Windows.Forms.Panel panel1;

		public bool aggiorna_modalita;

		private global::System.ComponentModel.IContainer components;

		public Setup()
		{
			InitializeComponent();
		}

		private void Setup_FormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
		{
			base.Hide();
		}

		private void button1_Click(object sender, global::System.EventArgs e)
		{
			base.Hide();
		}

		public void setta_pannelli()
		{
			if (radioseriale.Checked)
			{
				panelserial.Visible = true;
				panelip.Visible = false;
			}
			else
			{
				panelserial.Visible = false;
				panelip.Visible = true;
			}
		}

		private void radioseriale_CheckedChanged(object sender, global::System.EventArgs e)
		{
			if (radioseriale.Checked)
			{
				radioLAN.Checked = false;
			}
			else
			{
				radioLAN.Checked = true;
			}
			setta_pannelli();
			aggiorna_modalita = true;
		}

		private void radioLAN_CheckedChanged(object sender, global::System.EventArgs e)
		{
			if (radioLAN.Checked)
			{
				radioseriale.Checked = false;
			}
			else
			{
				radioseriale.Checked = true;
			}
			setta_pannelli();
			aggiorna_modalita = true;
		}

		private void checkscan_CheckedChanged(object sender, global::System.EventArgs e)
		{
			aggiorna_modalita = true;
		}

		private void Setup_Load(object sender, global::System.EventArgs e)
		{
		}

		private void R_DALI1_CheckedChanged(object sender, global::System.EventArgs e)
		{
			aggiorna_modalita = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::TEST_DALI.Setup));
			textnumdev = new global::System.Windows.Forms.TextBox();
			label10 = new global::System.Windows.Forms.Label();
			textBox_IP_PORT_2 = new global::System.Windows.Forms.TextBox();
			label18 = new global::System.Windows.Forms.Label();
			textBox_IP_ADD = new global::System.Windows.Forms.TextBox();
			textBox_IP_PORT = new global::System.Windows.Forms.TextBox();
			label_IP_ADD = new global::System.Windows.Forms.Label();
			label_IP_PORT = new global::System.Windows.Forms.Label();
			panelmode2 = new global::System.Windows.Forms.Panel();
			Autorefresh = new global::System.Windows.Forms.CheckBox();
			repeat_time_box = new global::System.Windows.Forms.TextBox();
			checkscan = new global::System.Windows.Forms.CheckBox();
			Write_ARC_POWER_directly = new global::System.Windows.Forms.CheckBox();
			R_DALI1 = new global::System.Windows.Forms.CheckBox();
			serport1 = new global::System.Windows.Forms.ComboBox();
			radioLAN = new global::System.Windows.Forms.RadioButton();
			combo_parity = new global::System.Windows.Forms.ComboBox();
			speedport1 = new global::System.Windows.Forms.ComboBox();
			button1 = new global::System.Windows.Forms.Button();
			label1 = new global::System.Windows.Forms.Label();
			label2 = new global::System.Windows.Forms.Label();
			label3 = new global::System.Windows.Forms.Label();
			radioseriale = new global::System.Windows.Forms.RadioButton();
			panelmode1 = new global::System.Windows.Forms.Panel();
			radioadfweb = new global::System.Windows.Forms.RadioButton();
			radioSCI2 = new global::System.Windows.Forms.RadioButton();
			radioSCI1 = new global::System.Windows.Forms.RadioButton();
			panelmode0 = new global::System.Windows.Forms.Panel();
			panelserial = new global::System.Windows.Forms.Panel();
			panelB = new global::System.Windows.Forms.Panel();
			panelA = new global::System.Windows.Forms.Panel();
			panelip = new global::System.Windows.Forms.Panel();
			panel2 = new global::System.Windows.Forms.Panel();
			panel1 = new global::System.Windows.Forms.Panel();
			panel3 = new global::System.Windows.Forms.Panel();
			panelmode2.SuspendLayout();
			panelmode1.SuspendLayout();
			panelmode0.SuspendLayout();
			panelserial.SuspendLayout();
			panelB.SuspendLayout();
			panelA.SuspendLayout();
			panelip.SuspendLayout();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			SuspendLayout();
			textnumdev.BackColor = global::System.Drawing.Color.White;
			textnumdev.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
			textnumdev.ForeColor = global::System.Drawing.Color.RoyalBlue;
			textnumdev.Location = new global::System.Drawing.Point(132, 70);
			textnumdev.Margin = new global::System.Windows.Forms.Padding(4);
			textnumdev.Name = "textnumdev";
			textnumdev.Size = new global::System.Drawing.Size(95, 22);
			textnumdev.TabIndex = 299;
			textnumdev.Text = "64";
			textnumdev.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			textnumdev.Visible = false;
			label10.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label10.ForeColor = global::System.Drawing.Color.Black;
			label10.Location = new global::System.Drawing.Point(3, 70);
			label10.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label10.Name = "label10";
			label10.Size = new global::System.Drawing.Size(120, 22);
			label10.TabIndex = 298;
			label10.Text = "NUM DEVICES";
			label10.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			label10.Visible = false;
			textBox_IP_PORT_2.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			textBox_IP_PORT_2.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			textBox_IP_PORT_2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			textBox_IP_PORT_2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			textBox_IP_PORT_2.Location = new global::System.Drawing.Point(0, 22);
			textBox_IP_PORT_2.Margin = new global::System.Windows.Forms.Padding(4);
			textBox_IP_PORT_2.Name = "textBox_IP_PORT_2";
			textBox_IP_PORT_2.Size = new global::System.Drawing.Size(255, 22);
			textBox_IP_PORT_2.TabIndex = 304;
			textBox_IP_PORT_2.Text = "10000";
			textBox_IP_PORT_2.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			label18.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			label18.Dock = global::System.Windows.Forms.DockStyle.Fill;
			label18.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label18.Location = new global::System.Drawing.Point(0, 0);
			label18.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label18.Name = "label18";
			label18.Size = new global::System.Drawing.Size(234, 66);
			label18.TabIndex = 305;
			label18.Text = "DEVICE PORT";
			label18.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			textBox_IP_ADD.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			textBox_IP_ADD.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			textBox_IP_ADD.Dock = global::System.Windows.Forms.DockStyle.Top;
			textBox_IP_ADD.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			textBox_IP_ADD.Location = new global::System.Drawing.Point(0, 0);
			textBox_IP_ADD.Margin = new global::System.Windows.Forms.Padding(4);
			textBox_IP_ADD.Name = "textBox_IP_ADD";
			textBox_IP_ADD.Size = new global::System.Drawing.Size(255, 22);
			textBox_IP_ADD.TabIndex = 300;
			textBox_IP_ADD.Text = "192.168.2.198";
			textBox_IP_ADD.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			textBox_IP_PORT.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			textBox_IP_PORT.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			textBox_IP_PORT.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			textBox_IP_PORT.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			textBox_IP_PORT.Location = new global::System.Drawing.Point(0, 44);
			textBox_IP_PORT.Margin = new global::System.Windows.Forms.Padding(4);
			textBox_IP_PORT.Name = "textBox_IP_PORT";
			textBox_IP_PORT.Size = new global::System.Drawing.Size(255, 22);
			textBox_IP_PORT.TabIndex = 302;
			textBox_IP_PORT.Text = "10001";
			textBox_IP_PORT.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			label_IP_ADD.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			label_IP_ADD.Dock = global::System.Windows.Forms.DockStyle.Top;
			label_IP_ADD.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label_IP_ADD.Location = new global::System.Drawing.Point(0, 0);
			label_IP_ADD.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label_IP_ADD.Name = "label_IP_ADD";
			label_IP_ADD.Size = new global::System.Drawing.Size(234, 22);
			label_IP_ADD.TabIndex = 301;
			label_IP_ADD.Text = "IP ADDRESS";
			label_IP_ADD.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			label_IP_PORT.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			label_IP_PORT.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			label_IP_PORT.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label_IP_PORT.Location = new global::System.Drawing.Point(0, 44);
			label_IP_PORT.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label_IP_PORT.Name = "label_IP_PORT";
			label_IP_PORT.Size = new global::System.Drawing.Size(234, 22);
			label_IP_PORT.TabIndex = 303;
			label_IP_PORT.Text = "CONSOLE PORT";
			label_IP_PORT.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			panelmode2.BackColor = global::System.Drawing.Color.White;
			panelmode2.Controls.Add((global::System.Windows.Forms.Control)Autorefresh);
			panelmode2.Controls.Add((global::System.Windows.Forms.Control)repeat_time_box);
			panelmode2.Controls.Add((global::System.Windows.Forms.Control)checkscan);
			panelmode2.Controls.Add((global::System.Windows.Forms.Control)Write_ARC_POWER_directly);
			panelmode2.Controls.Add((global::System.Windows.Forms.Control)R_DALI1);
			panelmode2.Dock = global::System.Windows.Forms.DockStyle.Right;
			panelmode2.Location = new global::System.Drawing.Point(234, 0);
			panelmode2.Name = "panelmode2";
			panelmode2.Size = new global::System.Drawing.Size(255, 105);
			panelmode2.TabIndex = 306;
			Autorefresh.AutoSize = true;
			Autorefresh.BackColor = global::System.Drawing.Color.Transparent;
			Autorefresh.Checked = true;
			Autorefresh.CheckState = global::System.Windows.Forms.CheckState.Checked;
			Autorefresh.Dock = global::System.Windows.Forms.DockStyle.Top;
			Autorefresh.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Autorefresh.ForeColor = global::System.Drawing.Color.Black;
			Autorefresh.Location = new global::System.Drawing.Point(0, 42);
			Autorefresh.Margin = new global::System.Windows.Forms.Padding(4);
			Autorefresh.Name = "Autorefresh";
			Autorefresh.Size = new global::System.Drawing.Size(255, 21);
			Autorefresh.TabIndex = 314;
			Autorefresh.Text = "AutoRefresh";
			Autorefresh.UseVisualStyleBackColor = false;
			repeat_time_box.Location = new global::System.Drawing.Point(206, 102);
			repeat_time_box.Margin = new global::System.Windows.Forms.Padding(3, 2, 3, 2);
			repeat_time_box.Name = "repeat_time_box";
			repeat_time_box.Size = new global::System.Drawing.Size(44, 22);
			repeat_time_box.TabIndex = 312;
			repeat_time_box.Text = "100";
			repeat_time_box.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			repeat_time_box.Visible = false;
			checkscan.AutoSize = true;
			checkscan.BackColor = global::System.Drawing.Color.Transparent;
			checkscan.Dock = global::System.Windows.Forms.DockStyle.Top;
			checkscan.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			checkscan.ForeColor = global::System.Drawing.Color.Black;
			checkscan.Location = new global::System.Drawing.Point(0, 21);
			checkscan.Margin = new global::System.Windows.Forms.Padding(4);
			checkscan.Name = "checkscan";
			checkscan.Size = new global::System.Drawing.Size(255, 21);
			checkscan.TabIndex = 315;
			checkscan.Text = "DISABLE AUTOMATIC SCAN";
			checkscan.UseVisualStyleBackColor = false;
			checkscan.CheckedChanged += new global::System.EventHandler(checkscan_CheckedChanged);
			Write_ARC_POWER_directly.AutoSize = true;
			Write_ARC_POWER_directly.Checked = true;
			Write_ARC_POWER_directly.CheckState = global::System.Windows.Forms.CheckState.Checked;
			Write_ARC_POWER_directly.Location = new global::System.Drawing.Point(-1, 103);
			Write_ARC_POWER_directly.Margin = new global::System.Windows.Forms.Padding(4);
			Write_ARC_POWER_directly.Name = "Write_ARC_POWER_directly";
			Write_ARC_POWER_directly.Size = new global::System.Drawing.Size(200, 21);
			Write_ARC_POWER_directly.TabIndex = 313;
			Write_ARC_POWER_directly.Text = "Write ARC POWER directly";
			Write_ARC_POWER_directly.UseVisualStyleBackColor = true;
			Write_ARC_POWER_directly.Visible = false;
			R_DALI1.AutoSize = true;
			R_DALI1.BackColor = global::System.Drawing.Color.Transparent;
			R_DALI1.Checked = true;
			R_DALI1.CheckState = global::System.Windows.Forms.CheckState.Checked;
			R_DALI1.Dock = global::System.Windows.Forms.DockStyle.Top;
			R_DALI1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			R_DALI1.ForeColor = global::System.Drawing.Color.Black;
			R_DALI1.Location = new global::System.Drawing.Point(0, 0);
			R_DALI1.Margin = new global::System.Windows.Forms.Padding(4);
			R_DALI1.Name = "R_DALI1";
			R_DALI1.Size = new global::System.Drawing.Size(255, 21);
			R_DALI1.TabIndex = 316;
			R_DALI1.Text = "DALI 1 ONLY";
			R_DALI1.UseVisualStyleBackColor = false;
			R_DALI1.CheckedChanged += new global::System.EventHandler(R_DALI1_CheckedChanged);
			serport1.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			serport1.Dock = global::System.Windows.Forms.DockStyle.Top;
			serport1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			serport1.FormattingEnabled = true;
			serport1.Location = new global::System.Drawing.Point(0, 0);
			serport1.Margin = new global::System.Windows.Forms.Padding(4);
			serport1.Name = "serport1";
			serport1.Size = new global::System.Drawing.Size(253, 24);
			serport1.TabIndex = 307;
			radioLAN.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 230);
			radioLAN.Checked = true;
			radioLAN.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			radioLAN.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioLAN.Location = new global::System.Drawing.Point(0, 2);
			radioLAN.Margin = new global::System.Windows.Forms.Padding(4);
			radioLAN.Name = "radioLAN";
			radioLAN.Size = new global::System.Drawing.Size(489, 19);
			radioLAN.TabIndex = 309;
			radioLAN.TabStop = true;
			radioLAN.Text = "LAN CONNECTION";
			radioLAN.UseVisualStyleBackColor = false;
			radioLAN.CheckedChanged += new global::System.EventHandler(radioLAN_CheckedChanged);
			combo_parity.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			combo_parity.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			combo_parity.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			combo_parity.FormattingEnabled = true;
			combo_parity.Items.AddRange(new object[3] { "NONE", "ODD", "EVEN" });
			combo_parity.Location = new global::System.Drawing.Point(0, 49);
			combo_parity.Margin = new global::System.Windows.Forms.Padding(4);
			combo_parity.Name = "combo_parity";
			combo_parity.Size = new global::System.Drawing.Size(253, 24);
			combo_parity.TabIndex = 310;
			combo_parity.Text = "NONE";
			speedport1.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			speedport1.Dock = global::System.Windows.Forms.DockStyle.Top;
			speedport1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			speedport1.FormattingEnabled = true;
			speedport1.Items.AddRange(new object[18]
			{
				"300", "600", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "76800",
				"115200", "230400", "460800", "921600", "750000", "1000000", "1500000", "3000000"
			});
			speedport1.Location = new global::System.Drawing.Point(0, 24);
			speedport1.Margin = new global::System.Windows.Forms.Padding(4);
			speedport1.Name = "speedport1";
			speedport1.Size = new global::System.Drawing.Size(253, 24);
			speedport1.TabIndex = 308;
			button1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			button1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 13.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			button1.Location = new global::System.Drawing.Point(0, 296);
			button1.Name = "button1";
			button1.Size = new global::System.Drawing.Size(491, 53);
			button1.TabIndex = 315;
			button1.Text = "CLOSE SETUP";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new global::System.EventHandler(button1_Click);
			label1.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			label1.Dock = global::System.Windows.Forms.DockStyle.Top;
			label1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label1.Location = new global::System.Drawing.Point(0, 0);
			label1.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new global::System.Drawing.Size(234, 25);
			label1.TabIndex = 316;
			label1.Text = "COM PORT";
			label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			label2.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			label2.Dock = global::System.Windows.Forms.DockStyle.Top;
			label2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label2.Location = new global::System.Drawing.Point(0, 25);
			label2.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new global::System.Drawing.Size(234, 25);
			label2.TabIndex = 317;
			label2.Text = "BAUD RATE";
			label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			label3.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			label3.Dock = global::System.Windows.Forms.DockStyle.Top;
			label3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label3.Location = new global::System.Drawing.Point(0, 50);
			label3.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			label3.Name = "label3";
			label3.Size = new global::System.Drawing.Size(234, 25);
			label3.TabIndex = 318;
			label3.Text = "PARITY";
			label3.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			radioseriale.BackColor = global::System.Drawing.Color.FromArgb(230, 255, 230);
			radioseriale.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			radioseriale.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 7.8f, global::System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioseriale.Location = new global::System.Drawing.Point(0, 21);
			radioseriale.Margin = new global::System.Windows.Forms.Padding(4);
			radioseriale.Name = "radioseriale";
			radioseriale.Size = new global::System.Drawing.Size(489, 21);
			radioseriale.TabIndex = 319;
			radioseriale.Text = "SERIAL CONNECTION";
			radioseriale.UseVisualStyleBackColor = false;
			radioseriale.CheckedChanged += new global::System.EventHandler(radioseriale_CheckedChanged);
			panelmode1.BackColor = global::System.Drawing.Color.White;
			panelmode1.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)textnumdev);
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)radioadfweb);
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)radioSCI2);
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)label10);
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)radioSCI1);
			panelmode1.Controls.Add((global::System.Windows.Forms.Control)panelmode2);
			panelmode1.Dock = global::System.Windows.Forms.DockStyle.Top;
			panelmode1.Location = new global::System.Drawing.Point(0, 189);
			panelmode1.Name = "panelmode1";
			panelmode1.Size = new global::System.Drawing.Size(491, 107);
			panelmode1.TabIndex = 307;
			radioadfweb.AutoSize = true;
			radioadfweb.Checked = true;
			radioadfweb.Dock = global::System.Windows.Forms.DockStyle.Top;
			radioadfweb.Location = new global::System.Drawing.Point(0, 42);
			radioadfweb.Name = "radioadfweb";
			radioadfweb.Size = new global::System.Drawing.Size(234, 21);
			radioadfweb.TabIndex = 300;
			radioadfweb.TabStop = true;
			radioadfweb.Text = "SCI 3 Protocol";
			radioadfweb.UseVisualStyleBackColor = true;
			radioSCI2.AutoSize = true;
			radioSCI2.Dock = global::System.Windows.Forms.DockStyle.Top;
			radioSCI2.Location = new global::System.Drawing.Point(0, 21);
			radioSCI2.Name = "radioSCI2";
			radioSCI2.Size = new global::System.Drawing.Size(234, 21);
			radioSCI2.TabIndex = 302;
			radioSCI2.Text = "SCI 2 Protocol";
			radioSCI2.UseVisualStyleBackColor = true;
			radioSCI1.AutoSize = true;
			radioSCI1.Dock = global::System.Windows.Forms.DockStyle.Top;
			radioSCI1.Location = new global::System.Drawing.Point(0, 0);
			radioSCI1.Name = "radioSCI1";
			radioSCI1.Size = new global::System.Drawing.Size(234, 21);
			radioSCI1.TabIndex = 301;
			radioSCI1.Text = "SCI 1 Protocol";
			radioSCI1.UseVisualStyleBackColor = true;
			panelmode0.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			panelmode0.Controls.Add((global::System.Windows.Forms.Control)button1);
			panelmode0.Controls.Add((global::System.Windows.Forms.Control)panelmode1);
			panelmode0.Controls.Add((global::System.Windows.Forms.Control)panelserial);
			panelmode0.Controls.Add((global::System.Windows.Forms.Control)panelip);
			panelmode0.Controls.Add((global::System.Windows.Forms.Control)panel3);
			panelmode0.Dock = global::System.Windows.Forms.DockStyle.Fill;
			panelmode0.Location = new global::System.Drawing.Point(0, 0);
			panelmode0.Name = "panelmode0";
			panelmode0.Size = new global::System.Drawing.Size(495, 353);
			panelmode0.TabIndex = 320;
			panelserial.BackColor = global::System.Drawing.Color.FromArgb(192, 255, 192);
			panelserial.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			panelserial.Controls.Add((global::System.Windows.Forms.Control)panelB);
			panelserial.Controls.Add((global::System.Windows.Forms.Control)panelA);
			panelserial.Dock = global::System.Windows.Forms.DockStyle.Top;
			panelserial.Location = new global::System.Drawing.Point(0, 112);
			panelserial.Name = "panelserial";
			panelserial.Size = new global::System.Drawing.Size(491, 77);
			panelserial.TabIndex = 321;
			panelB.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			panelB.Controls.Add((global::System.Windows.Forms.Control)combo_parity);
			panelB.Controls.Add((global::System.Windows.Forms.Control)speedport1);
			panelB.Controls.Add((global::System.Windows.Forms.Control)serport1);
			panelB.Dock = global::System.Windows.Forms.DockStyle.Fill;
			panelB.Location = new global::System.Drawing.Point(234, 0);
			panelB.Name = "panelB";
			panelB.Size = new global::System.Drawing.Size(255, 75);
			panelB.TabIndex = 307;
			panelA.Controls.Add((global::System.Windows.Forms.Control)label3);
			panelA.Controls.Add((global::System.Windows.Forms.Control)label2);
			panelA.Controls.Add((global::System.Windows.Forms.Control)label1);
			panelA.Dock = global::System.Windows.Forms.DockStyle.Left;
			panelA.Location = new global::System.Drawing.Point(0, 0);
			panelA.Name = "panelA";
			panelA.Size = new global::System.Drawing.Size(234, 75);
			panelA.TabIndex = 306;
			panelip.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 192);
			panelip.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			panelip.Controls.Add((global::System.Windows.Forms.Control)panel2);
			panelip.Controls.Add((global::System.Windows.Forms.Control)panel1);
			panelip.Dock = global::System.Windows.Forms.DockStyle.Top;
			panelip.Location = new global::System.Drawing.Point(0, 44);
			panelip.Name = "panelip";
			panelip.Size = new global::System.Drawing.Size(491, 68);
			panelip.TabIndex = 322;
			panel2.Controls.Add((global::System.Windows.Forms.Control)textBox_IP_PORT_2);
			panel2.Controls.Add((global::System.Windows.Forms.Control)textBox_IP_PORT);
			panel2.Controls.Add((global::System.Windows.Forms.Control)textBox_IP_ADD);
			panel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			panel2.Location = new global::System.Drawing.Point(234, 0);
			panel2.Name = "panel2";
			panel2.Size = new global::System.Drawing.Size(255, 66);
			panel2.TabIndex = 318;
			panel1.Controls.Add((global::System.Windows.Forms.Control)label_IP_PORT);
			panel1.Controls.Add((global::System.Windows.Forms.Control)label_IP_ADD);
			panel1.Controls.Add((global::System.Windows.Forms.Control)label18);
			panel1.Dock = global::System.Windows.Forms.DockStyle.Left;
			panel1.Location = new global::System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new global::System.Drawing.Size(234, 66);
			panel1.TabIndex = 317;
			panel3.BackColor = global::System.Drawing.SystemColors.ButtonFace;
			panel3.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			panel3.Controls.Add((global::System.Windows.Forms.Control)radioLAN);
			panel3.Controls.Add((global::System.Windows.Forms.Control)radioseriale);
			panel3.Dock = global::System.Windows.Forms.DockStyle.Top;
			panel3.Location = new global::System.Drawing.Point(0, 0);
			panel3.Name = "panel3";
			panel3.Size = new global::System.Drawing.Size(491, 44);
			panel3.TabIndex = 320;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			BackColor = global::System.Drawing.Color.FromArgb(255, 255, 250);
			base.ClientSize = new global::System.Drawing.Size(495, 353);
			base.ControlBox = false;
			base.Controls.Add(panelmode0);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "Setup";
			base.ShowInTaskbar = false;
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Setup";
			base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(Setup_FormClosing);
			base.Load += new global::System.EventHandler(Setup_Load);
			panelmode2.ResumeLayout(performLayout: false);
			panelmode2.PerformLayout();
			panelmode1.ResumeLayout(performLayout: false);
			panelmode1.PerformLayout();
			panelmode0.ResumeLayout(performLayout: false);
			panelserial.ResumeLayout(performLayout: false);
			panelB.ResumeLayout(performLayout: false);
			panelA.ResumeLayout(performLayout: false);
			panelip.ResumeLayout(performLayout: false);
			panel2.ResumeLayout(performLayout: false);
			panel2.PerformLayout();
			panel1.ResumeLayout(performLayout: false);
			panel3.ResumeLayout(performLayout: false);
			ResumeLayout(performLayout: false);
		}
	}
}
