using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace TEST_DALI
{
    /// <summary>
    /// Diagnostic grid for 64 bus addresses. The form hides instead of closing, so one instance and
    /// its button colours survive between showings.
    /// </summary>
    public class compara : Form
    {

        private System.Windows.Forms.Button[] but_for_tests = new Button[64];



        public int numdevices = 64;

        private System.ComponentModel.IContainer components = null;



        public compara()
        {
            InitializeComponent();

            for (int i = 0; i < 64; i++)
            {
                but_for_tests[i] = new System.Windows.Forms.Button();

                but_for_tests[i].Text = i.ToString();
                // Sixteen buttons per row on a 40-pixel pitch with a 20-pixel margin. Address 17
                // lands at Left 60, Top 60.
                but_for_tests[i].Left = ((i % 16) * 40) + 20;
                but_for_tests[i].Top = ((i / 16) * 40) + 20;
                but_for_tests[i].Width = 30;
                but_for_tests[i].Height = 30;
                but_for_tests[i].Visible = true;
                Controls.Add(but_for_tests[i]);
            }

        }

        private void compara_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;  // this cancels the close event.
        }
        /// <summary>
        /// Colours the grid from diag_letta, which holds one record of dim_Dev bytes per address.
        /// All 64 records are read, so dim_Dev must be at least 4 and the buffer at least
        /// 63*dim_Dev+4 bytes. A record counts as answered when byte 0 or byte 1 is non-zero, or
        /// byte 3 is non-zero. With dim_Dev 8, address 5 reads bytes 40, 41 and 43. Black means
        /// silent; gray means answered but not checked; green means expected and answered; red
        /// means expected and silent.
        /// </summary>
        public void mostra(byte[] diag_letta, int dim_Dev, int num_devices)
        {
            int prossimo = 0;
            int i;
            string riga = "";
            UInt32 indirizzo = 0;

            // Reset first, so colours from a previous call never linger.
            for (i = 0; i < 64; i++)
            {
                but_for_tests[i].BackColor = Color.Black;
                but_for_tests[i].ForeColor = Color.White;
            }
            for (i = 0; i < 64; i++)
                if (!((diag_letta[(dim_Dev * i) + 0] == 0) && (diag_letta[(dim_Dev * i) + 1] == 0)) || (diag_letta[(dim_Dev * i) + 3] != 0))
                {
                    but_for_tests[i].BackColor = Color.Gray;
                    but_for_tests[i].ForeColor = Color.Black;
                }

            // With the list file, only the listed addresses are judged. Otherwise addresses 0 to
            // num_devices-1 are judged, so num_devices must not exceed 64.
            if (File.Exists("PRESENZE.TXT"))
            {
                try
                {
                    StreamReader file = new StreamReader("PRESENZE.TXT");
                    prossimo = file.Peek();
                    while (!(prossimo < 0))
                    {
                        riga = file.ReadLine();
                        prossimo = file.Peek();




                        // Each line must be a decimal address from 0 to 63. Any exception, such as
                        // one from an empty or non-numeric line, ends the loop at that line.
                        // Colours already set stay.
                        indirizzo = Convert.ToUInt32(riga);
                        if (!((diag_letta[(dim_Dev * indirizzo) + 0] == 0) && (diag_letta[(dim_Dev * indirizzo) + 1] == 0)) || (diag_letta[(dim_Dev * indirizzo) + 3] != 0))
                        {
                            but_for_tests[indirizzo].BackColor = Color.Green;
                            but_for_tests[indirizzo].ForeColor = Color.Black;
                        }
                        else
                        {
                            but_for_tests[indirizzo].BackColor = Color.Red;
                            but_for_tests[indirizzo].ForeColor = Color.Black;
                        }
                    }
                    file.Close();
                }
                catch { }
            }
            else
            {
                for (i = 0; i < num_devices; i++)
                {
                    if (!((diag_letta[(dim_Dev * i) + 0] == 0) && (diag_letta[(dim_Dev * i) + 1] == 0)) || (diag_letta[(dim_Dev * i) + 3] != 0))
                    {
                        but_for_tests[i].BackColor = Color.Green;
                        but_for_tests[i].ForeColor = Color.Black;
                    }
                    else
                    {
                        but_for_tests[i].BackColor = Color.Red;
                        but_for_tests[i].ForeColor = Color.Black;
                    }
                }
            }


        }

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 225);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "compara";
            this.Text = "Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.compara_FormClosing);
            this.ResumeLayout(false);
        }

    }
}
