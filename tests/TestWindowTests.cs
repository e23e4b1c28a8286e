using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class TestWindowTests : WithConsole
    {
        readonly Test test;

        public TestWindowTests()
        {
            test = Dali.Get<Test>(f, "Test");
        }

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(Path.Combine(Dali.Dir, "PRESENZE.TXT"));
        }

        void Pump(Func<bool> until)
        {
            for (int i = 0; i < 100 && !until(); i++)
            {
                Thread.Sleep(20);
                Dali.Click(test, "timer1_Tick");
            }
        }

        Color ColorOf(string text)
        {
            test.Rbox.Select(test.Rbox.Text.IndexOf(text), text.Length);
            return test.Rbox.SelectionColor;
        }

        [Fact]
        public void J19_connected_monitor_shows_decoded_coloured_traffic_until_disconnect()
        {
            Dali.Click(f, "testToolStripMenuItem_Click");
            Assert.True(test.Visible);
            Dali.Click(test, "buttonconnect_Click");
            Thread.Sleep(1000);
            Dali.Click(f, "timer1_Tick");
            Assert.StartsWith("CONNECTED", Dali.Feedback(f));

            Dali.Call(f, "show_device_data", "DEVICE1");
            Dali.Call(f, "write_command", (byte)0x05);
            foreach (string evt in new[] { "828802", "86800A", "888123", "10000" })
                gateway.StandardInput.WriteLine(evt);
            Pump(() => test.Rbox.Text.Contains("EVT=00010000"));
            string log = test.Rbox.Text;
            Assert.Contains("DEVICE..=00INSTTYPE=00    DATA=305", log);
            Assert.Contains("PUSH BUTTON       instance=02 Short press", log);
            Assert.Contains("OCCUPANCY SENSOR  instance=00 Movement Sensor Occupied no movement", log);
            Assert.Contains("LIGHT SENSOR      instance=00 Illuminance value = 291", log);
            Assert.Contains("EVT=00010000", log);
            Assert.Equal(Color.Blue, ColorOf("PUSH BUTTON"));
            Assert.Equal(Color.Green, ColorOf(" instance=02"));
            Assert.Equal(Color.Red, ColorOf(" Short press"));

            Dali.Call(test, "Rbox_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.Equal("", test.Rbox.Text);

            Dali.Click(test, "buttonconnect_Click");
            Assert.Equal("connect", test.buttonconnect.Text);
            Dali.Click(f, "timer1_Tick");
            Assert.Equal("DISCONNECTED", Dali.Feedback(f));
            Dali.Click(test, "button1_Click");
            Assert.False(test.Visible);
        }

        [Fact]
        public void The_monitor_is_left_disconnected_when_its_socket_fails_or_its_window_is_closed()
        {
            Dali.Click(f, "testToolStripMenuItem_Click");
            test.IPaddress = "no-such-gateway.invalid";
            Dali.Click(test, "buttonconnect_Click");
            Assert.True(Dali.Get<Thread>(test, "thread1").Join(10000));
            Application.DoEvents();
            Assert.True(test.stop);
            Assert.Equal("connect", test.buttonconnect.Text);

            test.IPaddress = "127.0.0.2";
            Dali.Click(test, "buttonconnect_Click");
            test.Close();
            Assert.False(test.IsDisposed || test.Visible);
            Assert.True(test.stop);
            Assert.Equal("connect", test.buttonconnect.Text);
            Dali.Click(f, "testToolStripMenuItem_Click");
            Assert.True(test.Visible);
        }

        [Fact]
        public void J20_the_DALI2_panel_sends_list_and_edited_commands_through_the_main_window()
        {
            Dali.Click(f, "button_refresh_Click");
            Dali.Call(f, "show_device_data", "SENSOR0");
            test.comboBox_Standard.SelectedItem = test.comboBox_Standard.Items.Cast<string>().First(i => i.StartsWith("XX 35 FE"));
            Assert.Equal("XX", test.address.Text);
            Dali.Click(f, "timer1_Tick");
            Assert.False(test.esegui_comando);
            Assert.Equal(3, Dali.Get<byte>(f, "risultato"));

            test.address.Text = "00";
            test.opcode.Text = "80";
            test.instance.Text = "02";
            Dali.Click(test, "button3_Click");
            Dali.Click(f, "timer1_Tick");
            Assert.Equal(4, Dali.Get<byte>(f, "risultato"));
        }

        [Fact]
        public void J21_device_panels_send_each_checked_frame_once()
        {
            Dali.Click(f, "testDevicepanelToolStripMenuItem_Click");
            Assert.True(test.Visible && test.panelSCI.Visible && test.panel_calmetro.Visible);

            test.textSci1.Text = "0300000003A0A0";
            test.checkSci1.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.False(test.checkSci1.Checked);
            Assert.Equal(100, Dali.Get<byte>(f, "risultato"));

            Dali.Call(f, "write_command", (byte)0x00);
            test.textSci2_0.Text = "83";
            test.textSci2_1.Text = "00";
            test.textSci2_2.Text = "03";
            test.textSci2_3.Text = "A0";
            test.checkSci2.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Equal(0x83 ^ 0x03 ^ 0xA0, Dali.Get<byte[]>(f, "buff_dali")[4]);
            Assert.Equal("ANSWER=0X00", Dali.Feedback(f));

            test.textchip.Text = "7F000009FFFFFF007F000001";
            test.checkCHGIP.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Equal(0x7F ^ 0x09 ^ 0xFF ^ 0xFF ^ 0xFF ^ 0x7F ^ 0x01, Dali.Get<byte[]>(f, "buff_dali")[12]);
            Assert.Contains("IP=127.0.0.9 MASK=255.255.255.0 GATEWAY=127.0.0.1", Dali.Status(f));

            test.checkProtocol1.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Equal("FLASH 10:64:E2:07:F0:6B OK", Dali.Feedback(f));
            test.textProtocol1.Text = "B10:64:E2:07:F0:00";
            test.checkProtocol1.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Contains("NO ANSWER", Dali.Feedback(f));

            test.textProtocol2.Text = "W10:64:E2:07:F0:6B\\0000\\127.0.0.8\\255.0.0.0\\127.0.0.1";
            test.checkProtocol2.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Equal("WRITE 10:64:E2:07:F0:6B OK", Dali.Feedback(f));
            test.checkpoll.Checked = true;
            Dali.Click(f, "timer2_Tick");
            Assert.Equal("MAC=10:64:E2:07:F0:6B IP=127.0.0.8", Dali.Feedback(f));
            Assert.False(test.checkpoll.Checked);
        }

        [Fact]
        public void J22_presence_grid_colours_with_and_without_the_list()
        {
            Dali.Click(f, "button_refresh_Click");
            compara grid = Dali.Get<compara>(f, "compara");
            Button[] cells = Dali.Get<Button[]>(grid, "but_for_tests");
            Dali.Click(f, "tESTPresenzeToolStripMenuItem_Click");
            Assert.True(grid.Visible);
            Assert.Equal(new[] { Color.Green, Color.Green, Color.Red, Color.Green }, new[] { 0, 1, 2, 5 }.Select(i => cells[i].BackColor));

            File.WriteAllText("PRESENZE.TXT", "0\n2\n");
            Dali.Click(f, "tESTPresenzeToolStripMenuItem_Click");
            Assert.Equal(new[] { Color.Green, Color.Gray, Color.Red, Color.Black, Color.Gray }, new[] { 0, 1, 2, 3, 5 }.Select(i => cells[i].BackColor));
        }

        void Arrive(string message)
        {
            string[] ring = Dali.Get<string[]>(test, "str_tot");
            int at = Dali.Get<int>(test, "str_index_in");
            ring[at] = message + "\r\n";
            Dali.Set(test, "str_index_in", (at + 1) % 100);
            Dali.Click(test, "timer1_Tick");
        }

        [Fact]
        public void The_monitor_decodes_each_frame_kind_and_drops_bad_messages()
        {
            Dali.Set(test, "str_index_in", 98);
            Dali.Set(test, "str_index_out", 98);
            Arrive("EVT=00008C05");
            Assert.EndsWith("  DEVICE=00 INSTNUM=03    DATA=005", test.Rbox.Text);
            Arrive("EVT=00820001");
            Assert.EndsWith("DEVGROUP=01INSTTYPE=00    DATA=001", test.Rbox.Text);
            Arrive("EVT=00C40002");
            Assert.EndsWith("INSTGRUP=02INSTTYPE=00    DATA=002", test.Rbox.Text);
            Assert.Equal(1, Dali.Get<int>(test, "str_index_out"));
            string before = test.Rbox.Text;
            Arrive("EVT");
            Arrive("EVT=0000ZZZZ");
            Assert.Equal(before, test.Rbox.Text);
            Assert.Equal(3, Dali.Get<int>(test, "str_index_out"));
        }

        [Fact]
        public void Input_events_are_named_by_instance_type()
        {
            Func<uint, uint, string> name = (type, evt) =>
            {
                Dali.Call(test, "prepara_stringa", type, 7u, evt);
                return Dali.Get<string>(test, "str2").Trim() + "|" + Dali.Get<string>(test, "str4").Trim();
            };
            Assert.Equal("GENERIC INPUT|Generic Input pressed", name(0, 1));
            Assert.Equal("GENERIC INPUT|Unknown", name(0, 2));
            Assert.Equal("PUSH BUTTON|Long press repeat", name(1, 0x0B));
            Assert.Equal("PUSH BUTTON|Button stuck", name(1, 0x0F));
            Assert.Equal("ABSOLUTE INPUT|Abs Input released", name(2, 0));
            Assert.Equal("OCCUPANCY SENSOR|Presence Sensor Long Vacant with movement", name(3, 0x005));
            Assert.Equal("LIGHT SENSOR|Illuminance value = 1023", name(4, 0x3FF));
            Assert.Equal("COLOR SENSOR|event =0x0AB", name(5, 0xAB));
            Assert.Equal("RELATIVE INPUT|Rel Input pressed", name(6, 1));
            Assert.Equal("unknown type|event =0x010", name(9, 0x10));
            Assert.Equal(" instance=07", Dali.Get<string>(test, "str3"));
        }
    }
}
