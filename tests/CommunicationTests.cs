using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class CommunicationTests
    {
        static byte[] Frame(object f, int n)
        {
            return Dali.Get<byte[]>(f, "buff_dali").Take(n).ToArray();
        }

        static byte X(params int[] b)
        {
            return (byte)b.Aggregate(0, (a, c) => a ^ c);
        }

        [Fact]
        public void A_DALI1_query_to_a_device_is_answered_over_LAN()
        {
            var gateway = Dali.Gateway();
            var f = Dali.Console();
            try
            {
                Dali.Call(f, "show_device_data", "DEVICE1");
                Dali.Call(f, "send_command_DALI_1", "A0 Returns the current light level as XX", "00");
                Assert.True(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal(100, Dali.Get<byte>(f, "risultato"));
                Assert.Equal("ANSWER=0X64", Dali.Feedback(f));
            }
            finally
            {
                f.Close();
                Dali.Stop(gateway);
            }
        }

        [Fact]
        public void A_DALI1_query_to_a_device_is_answered_over_the_serial_line()
        {
            Process cable = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=/tmp/dali-gateway pty,raw,echo=0,link=/tmp/dali-console") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists("/tmp/dali-gateway") && File.Exists("/tmp/dali-console")); i++)
                Thread.Sleep(100);
            var gateway = Dali.Gateway("--serial", "/tmp/dali-gateway");
            var f = Dali.Console();
            try
            {
                Setup setup = Dali.Get<Setup>(f, "Setup");
                setup.radioseriale.Checked = true;
                setup.serport1.Text = "/tmp/dali-console";
                setup.speedport1.Text = "9600";
                Dali.Call(f, "show_device_data", "DEVICE1");
                Dali.Call(f, "send_command_DALI_1", "A0 Returns the current light level as XX", "00");
                Assert.True(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal(100, Dali.Get<byte>(f, "risultato"));
            }
            finally
            {
                f.Close();
                Dali.Stop(gateway);
                Dali.Stop(cable);
            }
        }

        [Fact]
        public void Each_protocol_builds_its_frame_and_the_gateway_reads_it()
        {
            var gateway = Dali.Gateway();
            var f = Dali.Console();
            try
            {
                Setup setup = Dali.Get<Setup>(f, "Setup");
                Dali.Call(f, "show_device_data", "DEVICE5");

                setup.radioSCI1.Checked = true;
                Dali.Call(f, "write_command", (byte)0x10);
                Assert.Equal(new byte[] { 3, 0, 0, 0, 11, 0x10, X(3, 11, 0x10) }, Frame(f, 7));
                Dali.Call(f, "write_arc_power_dato", (byte)200);
                Assert.Equal(new byte[] { 3, 0, 0, 0, 10, 200, X(3, 10, 200) }, Frame(f, 7));
                Dali.Call(f, "store_XX_DTR", (byte)7);
                Assert.Equal(new byte[] { 3, 0, 0, 0, 0xA3, 7, X(3, 0xA3, 7) }, Frame(f, 7));
                Dali.Call(f, "write_special_command", (byte)0xD1, (byte)9, (byte)1, (byte)2, 0);
                Assert.Equal(new byte[] { 3, 0, 0, 0, 0xD1, 9, X(3, 0xD1, 9) }, Frame(f, 7));
                Dali.Call(f, "write_command", (byte)0xA0);
                Assert.Equal("ANSWER=C8", Dali.Feedback(f));

                setup.radioSCI2.Checked = true;
                Dali.Call(f, "write_command", (byte)0x10);
                Assert.Equal(new byte[] { 0x83, 0, 11, 0x10, X(0x83, 11, 0x10) }, Frame(f, 5));
                Dali.Call(f, "write_arc_power_con_comando", (byte)120);
                Assert.Equal(new byte[] { 0x83, 0, 10, 120, X(0x83, 10, 120) }, Frame(f, 5));
                Dali.Call(f, "write_command_2", (byte)0, (byte)2, (byte)0x80);
                Assert.Equal(new byte[] { 0x84, 0, 2, 0x80, X(0x84, 2, 0x80) }, Frame(f, 5));
                Assert.Equal("ANSWER=04", Dali.Feedback(f));
                Dali.Call(f, "write_command", (byte)0xA0);
                Assert.Equal("ANSWER=78", Dali.Feedback(f));

                setup.radioadfweb.Checked = true;
                Dali.Call(f, "write_command", (byte)0xA0);
                byte seq = Dali.Get<byte>(f, "incre_");
                Assert.Equal(new byte[] { 0, 16, 0, 0, 0, 2, 4, seq, 5 + 128, 0xA0, 0 }, Frame(f, 11));
                Assert.Equal(120, Dali.Get<byte>(f, "risultato"));
                Dali.Call(f, "write_arc_power_con_comando", (byte)50);
                Assert.Equal(new byte[] { 0, 16, 0, 0, 0, 2, 4, (byte)(seq + 1), 5, 50, 0 }, Frame(f, 11));
                Dali.Call(f, "write_arc_power_dato", (byte)60);
                Assert.Equal(new byte[] { 6, 16, 0, 0, 0, 2, 4, (byte)(seq + 2), 5, 60, 0 }, Frame(f, 11));
                Dali.Call(f, "store_XX_DTR", (byte)7);
                Assert.Equal(new byte[] { 0, 16, 0, 0, 0, 2, 4, (byte)(seq + 3), 0xD1, 7, 0x40 }, Frame(f, 11));
                Dali.Call(f, "write_command_2", (byte)0, (byte)2, (byte)0x80);
                Assert.Equal(new byte[] { 0, 32, 0, 0, 0, 2, 4, (byte)(seq + 4), 0, 0x80, 2 }, Frame(f, 11));
                Assert.Equal(4, Dali.Get<byte>(f, "risultato"));
                Dali.Call(f, "write_special_command", (byte)0xD1, (byte)9, (byte)1, (byte)2, 0);
                Assert.Equal(new byte[] { 0, 16, 0, 0, 0, 2, 6, (byte)(seq + 5), 0xD1, 9, 1, 2, 0 }, Frame(f, 13));
                Dali.Call(f, "write_command", (byte)0x98);
                Assert.Equal(9, Dali.Get<byte>(f, "risultato"));
                Dali.Call(f, "write_command", (byte)0xA0);
                Assert.Equal(60, Dali.Get<byte>(f, "risultato"));
            }
            finally
            {
                f.Close();
                Dali.Stop(gateway);
            }
        }

        static void Decode(object f, string reply)
        {
            Dali.Set(f, "da_mostrare", reply);
            Dali.Call(f, "aggiorna_trovato");
        }

        [Fact]
        public void Replies_are_decoded_by_protocol()
        {
            var f = Dali.Console();
            try
            {
                Setup setup = Dali.Get<Setup>(f, "Setup");
                Decode(f, "ANSWER=FF");
                Assert.True(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal(255, Dali.Get<byte>(f, "risultato"));
                Assert.Equal("ANSWER=0XFF (YES)", Dali.Feedback(f));
                Decode(f, "ANSWER=0A");
                Assert.Equal("ANSWER=0X0A", Dali.Feedback(f));
                Assert.Equal(10, Dali.Get<byte>(f, "risultato"));
                Decode(f, "ANSWER=ZZ");
                Assert.True(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal(0, Dali.Get<byte>(f, "risultato"));
                Decode(f, "ANSWER NOT RECEIVED");
                Assert.False(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal("", Dali.Feedback(f));
                Decode(f, "ANSWER=05");
                Decode(f, "--------");
                Assert.False(Dali.Get<bool>(f, "trovato_"));
                Assert.Equal("ANSWER=0X05", Dali.Feedback(f));
                Decode(f, "");
                Assert.False(Dali.Get<bool>(f, "trovato_"));

                foreach (RadioButton sci in new[] { setup.radioSCI1, setup.radioSCI2 })
                {
                    sci.Checked = true;
                    Decode(f, "ANSWER NOT RECEIVED");
                    Assert.True(Dali.Get<bool>(f, "trovato_"));
                    Assert.Equal("ANSWER NOT RECEIVED", Dali.Feedback(f));
                    Decode(f, "--------");
                    Assert.Equal("ANSWER NOT RECEIVED", Dali.Feedback(f));
                }
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void Without_the_gateway_commands_time_out_and_nothing_changes()
        {
            var f = Dali.Console();
            try
            {
                Dali.Call(f, "show_device_data", "DEVICE1");
                Dali.Call(f, "send_command_DALI_1", "A0 Returns the current light level as XX", "00");
                Assert.False(Dali.Get<bool>(f, "trovato_"));
                Dali.Click(f, "button_refresh_Click");
                Assert.Contains("NO ANSWER", Dali.Feedback(f));
                Setup setup = Dali.Get<Setup>(f, "Setup");
                setup.radioseriale.Checked = true;
                Dali.Call(f, "send_command_DALI_1", "A0 Returns the current light level as XX", "00");
                Assert.False(Dali.Get<bool>(f, "trovato_"));
                Assert.Empty(Dali.Get<TreeView>(f, "DeviceView").Nodes[0].Nodes[0].Nodes);
            }
            finally
            {
                f.Close();
            }
        }
    }
}
