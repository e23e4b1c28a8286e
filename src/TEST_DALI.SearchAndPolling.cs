//--------------------------------------------
// Inclusione librerie
using System; 
using System.Windows.Forms; 

namespace TEST_DALI
{
    public partial class TEST_DALI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only a Yes answer starts the search; No and Cancel close the warning and send nothing.
        /// </summary>
        private void FullSensorSearchToolStripMenuItem_Click(object sender, EventArgs e) //cerca i sensori in tutti gli apparati della rete
        {
            DialogResult response = MessageBox.Show("The Search will renumber all sensors!!!",
                "Searching for sensors in the Dali Network", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (response == System.Windows.Forms.DialogResult.Yes)
            {
                // The search flag is raised before the tree is rebuilt and the request is sent;
                // the partial search sets it too, but the scan below does not.
                ricercaincorso = true;
                // The tree is filled with the search defaults and expanded before
                // populate_treeview_init runs on it.
                populate_treeview_init_search(); // Ripopola il TreeView con i codici di default
                DeviceView.ExpandAll();
                populate_treeview_init();

                // The port comes from Setup's text box, and Convert.ToUInt16 throws if the text is
                // not a number from 0 to 65535, for example "70000".
                read_generico("F_FULL_2_SEARCH", Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
            }
        }
        /// <summary>
        /// Unlike the full search, this starts without a confirmation prompt.
        /// </summary>
        private void PartialSensorSearchToolStripMenuItem_Click(object sender, EventArgs e) //cerca i sensori mancanti in tutti gli apparati della rete
        {
            ricercaincorso = true;
            read_generico("F_PARZ_2_SEARCH", Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void scanDevicesAndSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            read_generico("F_SCANA", Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }


        /// <summary>
        /// These four buttons share one action, so a change to set_specific_parameters affects all
        /// of them.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            set_specific_parameters();
        }

        private void button14_Click(object sender, EventArgs e)
        {
            set_specific_parameters();
        }

        private void button16_Click(object sender, EventArgs e)
        {
            set_specific_parameters();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            set_specific_parameters();
        }

        /// <summary>
        /// Polling on and off use the same read_generico call and port as the searches, with only
        /// the command string different.
        /// </summary>
        private void enable_poll()  //abilita polling rete DALI
        {
            read_generico("F_POLLON", Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void disable_poll() //disabilita polling rete DALI               
        {
            read_generico("F_POLLOFF", Convert.ToUInt16(Setup.textBox_IP_PORT_2.Text), 1000, true);
        }

        private void enablePollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            enable_poll();
        }

        private void disablePollingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disable_poll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Any exception from disposing components is caught and dropped, so base.Dispose
                // still runs.
                try
                {
                    components.Dispose();
                }
                catch
                {
                }
            }
            base.Dispose(disposing);
        }

    }
}
