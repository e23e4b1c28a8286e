using System.Windows.Forms;

namespace TEST_DALI
{
    /// <summary>
    /// Splash and about window: product name, version, and a description box that
    /// show_about_box fills with the board status.
    /// </summary>
    public class AboutBox1 : Form
    {
        public TextBox textBoxDescription;
        private Label labelProductName;
        private Label labelVersion;
        private Button okButton;

        public AboutBox1()
        {
            labelProductName = new Label();
            labelVersion = new Label();
            textBoxDescription = new TextBox();
            okButton = new Button();

            labelProductName.Dock = DockStyle.Top;
            labelProductName.Text = "DALI CONSOLE";
            labelVersion.Dock = DockStyle.Top;
            labelVersion.Text = "Version " + Application.ProductVersion;
            textBoxDescription.Dock = DockStyle.Fill;
            textBoxDescription.Multiline = true;
            textBoxDescription.ReadOnly = true;
            textBoxDescription.ScrollBars = ScrollBars.Vertical;
            okButton.Dock = DockStyle.Bottom;
            okButton.Text = "&OK";
            okButton.Click += (sender, e) => Close();

            Controls.Add(textBoxDescription);
            Controls.Add(labelVersion);
            Controls.Add(labelProductName);
            Controls.Add(okButton);
            AcceptButton = okButton;
            ClientSize = new System.Drawing.Size(420, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "About DALI CONSOLE";
        }
    }
}
