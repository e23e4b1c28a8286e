using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class StartTests
    {
        [Fact]
        public void J1_start_reads_settings_builds_tree_fills_lists_and_sends_the_mode()
        {
            var gateway = Dali.Gateway();
            var f = Dali.Console("127.0.0.2\n10001\n10000\n");
            try
            {
                Assert.StartsWith("DALI CONSOLE Version", f.Text);
                Setup setup = Dali.Get<Setup>(f, "Setup");
                Assert.Equal("127.0.0.2", setup.textBox_IP_ADD.Text);
                Assert.Equal("10001", setup.textBox_IP_PORT.Text);
                Assert.Equal("10000", setup.textBox_IP_PORT_2.Text);

                TreeNode root = Dali.Get<TreeView>(f, "DeviceView").Nodes[0];
                Assert.Equal("DALINET", root.Text);
                Assert.Equal(new[] { "DEVICES", "SENSORS", "GROUPS", "SCENES" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("GROUP15", root.Nodes[2].Nodes[15].Text);
                Assert.Equal("SCENE0", root.Nodes[3].Nodes[0].Text);

                var dali1 = Dali.Get<ComboBox>(f, "comboBox_Standard").Items.Cast<string>().ToList();
                Assert.Contains("05 Set the actual arc power level to the maximum value", dali1);
                Assert.Contains("SA3 XX Store value XX in the DTR", dali1);
                Assert.Equal("STORE XX AS FADE RATE", dali1.Last());
                var dali2 = Dali.Get<Test>(f, "Test").comboBox_Standard.Items.Cast<string>().ToList();
                Assert.StartsWith("XX 00 FE", dali2.First());

                Dali.Click(f, "timer1_Tick");
                Assert.Equal("MODE=F_SCAN1", Dali.Feedback(f));
                Dali.Call(f, "read_status");
                Assert.StartsWith("MODE=F_SCAN1 ", Dali.Feedback(f));
            }
            finally
            {
                f.Close();
                Dali.Stop(gateway);
            }
        }
    }
}
