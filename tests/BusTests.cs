using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class BusTests : WithConsole
    {
        readonly Setup setup;

        public BusTests()
        {
            setup = Dali.Get<Setup>(f, "Setup");
        }

        T Control<T>(string name)
        {
            return Dali.Get<T>(f, name);
        }

        void Send(string entry, string parameter = "00")
        {
            Dali.Call(f, "send_command_DALI_1", entry, parameter);
        }

        string Ballast(int device)
        {
            Dali.Call(f, "read_generico", "I_BAL_" + device.ToString("D2") + "_00", (ushort)10000, 1000, true);
            return Dali.Feedback(f);
        }

        void Slide(int value)
        {
            Control<TrackBar>("trackBar1").Value = value;
            Dali.Call(f, "trackBar1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        void Group(int index, bool member)
        {
            CheckedListBox groups = Control<CheckedListBox>("checked_Group_Flags");
            groups.SetItemChecked(index, member);
            if (groups.SelectedIndex == index)
                Dali.Call(f, "checked_Group_Flags_SelectedIndexChanged", groups, EventArgs.Empty);
            else
                groups.SelectedIndex = index;
        }

        string[] Children(int branch)
        {
            Dali.Click(f, "button_refresh_Click");
            return Control<TreeView>("DeviceView").Nodes[0].Nodes[branch].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void J4_slider_sets_device_group_and_broadcast_levels()
        {
            Dali.Call(f, "show_device_data", "DEVICE0");
            Slide(30);
            Assert.Equal("30", Control<TextBox>("ADVBox").Text);
            Assert.Equal(30, Query(0xA0));

            Dali.Call(f, "show_device_data", "DEVICE1");
            Group(2, true);
            Dali.Call(f, "show_device_data", "DEVICE5");
            Group(2, true);
            Dali.Call(f, "show_device_data", "GROUP2");
            setup.Write_ARC_POWER_directly.Checked = false;
            Slide(80);
            Assert.Equal("I_BAL_01_80", Ballast(1));
            Assert.Equal("I_BAL_05_80", Ballast(5));
            Assert.Equal("I_BAL_00_30", Ballast(0));

            Dali.Call(f, "show_device_data", "DALINET");
            setup.Write_ARC_POWER_directly.Checked = true;
            Slide(150);
            Assert.Equal("I_BAL_00_150", Ballast(0));
            Assert.Equal("I_BAL_05_150", Ballast(5));
        }

        [Fact]
        public void J5_every_kind_of_DALI1_list_entry_reaches_the_device()
        {
            Dali.Call(f, "show_device_data", "DEVICE1");
            Send("05 Set the actual arc power level to the maximum value");
            Assert.Equal(254, Query(0xA0));

            Dali.Call(f, "write_ON_SCENE", (byte)3, (byte)40);
            Send("00 Extinguish the lamp without fading");
            Send("10+Scene Set the light level to the value stored for the selected scene", "3");
            Assert.Equal(40, Query(0xA0));

            Send("SA3 XX Store value XX in the DTR", "2A");
            Assert.Equal(0x2A, Query(0x98));
            Send("SA3 17 Store value 17 in the DTR", "2A");
            Assert.Equal(0x17, Query(0x98));

            string[] stores = { "MAX LEVEL", "MIN LEVEL", "SYSTEM FAILURE LEVEL", "POWER ON LEVEL", "FADE TIME", "FADE RATE" };
            for (int i = 0; i < stores.Length; i++)
            {
                Send("STORE XX AS " + stores[i], "0" + (i + 1).ToString("X"));
                Assert.Equal(0x2A + i, Dali.Get<byte[]>(f, "buff_dali")[9]);
            }
            Assert.Equal(1, Query(0xA1));
            Assert.Equal(2, Query(0xA2));
            Assert.Equal(0x56, Query(0xA5));

            byte seq = Dali.Get<byte>(f, "incre_");
            Send("STORE XX AS MIN LEVEL", "ZZ");
            Send("10+Scene Set the light level to the value stored for the selected scene", "ZZ");
            Assert.Equal(seq, Dali.Get<byte>(f, "incre_"));
        }

        [Fact]
        public void J7_device_values_are_written_and_read_back()
        {
            Dali.Call(f, "show_device_data", "DEVICE1");
            string[] boxes = { "MinimumBox", "MaximumBox", "SystemFailBox", "PowerOnBox", "FadeTimeBox", "FadeRateBox" };
            string[] values = { "10", "200", "150", "120", "3", "5" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Control<TextBox>(boxes[i]).Text = values[i];
                Dali.Click(f, "button" + (4 + i) + "_Click");
            }
            foreach (string box in boxes)
                Control<TextBox>(box).Text = "0";
            Dali.Click(f, "button10_Click");
            Assert.Equal(values, boxes.Select(b => Control<TextBox>(b).Text));
            Assert.Equal(new[] { "120", "150", "3", "5" }, Control<string[]>("valori_ausiliari").Skip(4).Take(4));
        }

        [Fact]
        public void J8_scene_levels_off_actual_and_going_to_scenes()
        {
            Dali.Call(f, "show_device_data", "DEVICE1");
            ComboBox[] scenes = Control<ComboBox[]>("combo_for_scenes");
            scenes[2].SelectedIndex = 60;
            Assert.Equal(60, Query(0xB2));
            scenes[4].SelectedIndex = 256;
            Assert.Equal("100", scenes[4].Text);
            scenes[2].SelectedIndex = 255;
            Assert.Equal(-1, Query(0xB2));
            Assert.Equal("OFF", scenes[2].Text);

            Send("00 Extinguish the lamp without fading");
            Dali.Call(f, "but_for_scenes_Click", Control<Button[]>("but_for_scenes")[4], EventArgs.Empty);
            Assert.Equal(100, Query(0xA0));

            Send("00 Extinguish the lamp without fading");
            Dali.Call(f, "show_device_data", "SCENE4");
            Dali.Click(f, "button_scene_Click");
            Assert.Equal("I_BAL_01_100", Ballast(1));
        }

        [Fact]
        public void J9_device_and_sensor_groups_are_added_removed_and_read_back()
        {
            Dali.Call(f, "show_device_data", "DEVICE1");
            Group(3, true);
            Assert.Equal(8, Query(0xC0));
            Group(9, true);
            Group(3, false);
            Assert.Equal(0, Query(0xC0));
            Assert.Equal(2, Query(0xC1));
            Children(0);
            Dali.Call(f, "show_device_data", "DEVICE1");
            Assert.True(Control<CheckedListBox>("checked_Group_Flags").GetItemChecked(9));

            Dali.Call(f, "show_device_data", "SENSOR0");
            Group(2, true);
            Group(20, true);
            Group(11, true);
            Group(11, false);
            byte[] diag = Control<byte[]>("diag_letta");
            Assert.Equal(new byte[] { 4, 0, 0x10, 0 }, diag.Skip(8 * 64 + 4).Take(4));
            Children(1);
            Dali.Call(f, "show_device_data", "SENSOR0");
            Assert.True(Control<CheckedListBox>("checked_Group_Flags").GetItemChecked(2));
            Assert.False(Control<CheckedListBox>("checked_Group_Flags").GetItemChecked(11));
        }

        [Fact]
        public void J10_short_addresses_are_set_and_deleted_for_devices_and_sensors()
        {
            Dali.Call(f, "show_device_data", "DEVICE5");
            Control<TextBox>("add_to_set").Text = "9";
            Dali.Click(f, "button_set_address_Click");
            Assert.Equal(new[] { "DEVICE0", "DEVICE1", "DEVICE9" }, Children(0));
            Dali.Call(f, "show_device_data", "DEVICE9");
            Dali.Click(f, "button11_Click");
            Assert.Equal(new[] { "DEVICE0", "DEVICE1" }, Children(0));

            Dali.Call(f, "show_device_data", "SENSOR0");
            Control<TextBox>("add_to_set").Text = "4";
            Dali.Click(f, "button_set_address_Click");
            Assert.Equal(new[] { "SENSOR4" }, Children(1));
            Dali.Call(f, "show_device_data", "SENSOR4");
            Dali.Click(f, "button11_Click");
            Assert.Empty(Children(1));
        }

        [Fact]
        public void J12_searches_renumber_after_yes_and_send_nothing_after_no_or_cancel()
        {
            ToolStripMenuItem menu = Control<ToolStripMenuItem>("searchToolStripMenuItem");
            Dali.Answer("No", () => Dali.Click(f, "searchremoteToolStripMenuItem_Click"));
            Dali.Answer("Cancel", () => Dali.Click(f, "FullSensorSearchToolStripMenuItem_Click"));
            Assert.False(Dali.Get<bool>(f, "ricercaincorso"));
            Assert.Equal(new[] { "DEVICE0", "DEVICE1", "DEVICE5" }, Children(0));

            Dali.Answer("Yes", () => Dali.Click(f, "searchremoteToolStripMenuItem_Click"));
            Assert.True(Dali.Get<bool>(f, "ricercaincorso"));
            Assert.Empty(Control<TreeView>("DeviceView").Nodes[0].Nodes[0].Nodes);
            Dali.Click(f, "timer3_Tick");
            Assert.Equal(Color.Orange, menu.ForeColor);
            Thread.Sleep(1200);
            Dali.Click(f, "timer3_Tick");
            Assert.Equal(Color.Black, menu.ForeColor);
            Assert.False(Dali.Get<bool>(f, "ricercaincorso"));
            Assert.Equal(new[] { "DEVICE0", "DEVICE1", "DEVICE2", "DEVICE3" }, Children(0));

            Dali.Click(f, "PartialSensorSearchToolStripMenuItem_Click");
            Thread.Sleep(1200);
            Dali.Click(f, "timer3_Tick");
            Assert.Equal(new[] { "SENSOR0", "SENSOR1" }, Children(1));

            Dali.Click(f, "scanDevicesAndSensorsToolStripMenuItem_Click");
            Assert.StartsWith("MODE=F_SCANA ", Dali.Status(f));
        }

        [Fact]
        public void J13_polling_is_switched_on_and_off()
        {
            Dali.Click(f, "enablePollingToolStripMenuItem_Click");
            Assert.Contains("POLLING=ON", Dali.Status(f));
            Dali.Click(f, "disablePollingToolStripMenuItem_Click");
            Assert.Contains("POLLING=OFF", Dali.Status(f));
        }

        [Fact]
        public void J14_ballast_test_requests_alternate_and_read_back()
        {
            Dali.Click(f, "button_ballast_high_low_Click");
            Dali.Click(f, "button_ballast_read_Click");
            Assert.Equal("I_BAL_01_20", Dali.Feedback(f));
            Dali.Click(f, "button_ballast_high_low_Click");
            Dali.Click(f, "button_ballast_read_Click");
            Assert.Equal("I_BAL_01_99", Dali.Feedback(f));
        }

        [Fact]
        public void J17_help_shows_the_status_and_a_new_IP_is_read_40_ticks_later()
        {
            setup.textBox_IP_ADD.Text = "127.0.0.3";
            Dali.Click(f, "timer1_Tick");
            setup.textBox_IP_ADD.Text = "127.0.0.2";
            Control<TextBox>("testo_da_mostrare").Text = "";
            for (int tick = 1; tick < 40; tick++)
                Dali.Click(f, "timer1_Tick");
            Assert.Equal("", Dali.Feedback(f));
            Dali.Click(f, "timer1_Tick");
            Assert.StartsWith("MODE=F_SCAN1 ", Dali.Feedback(f));

            Dali.Click(f, "hELPToolStripMenuItem_Click");
            AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().Last();
            Assert.Contains("MAC=10:64:E2:07:F0:6B", about.textBoxDescription.Text);
            about.Close();
        }

        [Fact]
        public void J18_setup_choices_change_the_mode_sent()
        {
            Dali.Click(f, "sETUPToolStripMenuItem_Click");
            Assert.True(setup.Visible);
            setup.R_DALI1.Checked = false;
            Dali.Click(f, "timer1_Tick");
            Assert.StartsWith("MODE=F_SCAN2 ", Dali.Status(f));
            setup.checkscan.Checked = true;
            Dali.Click(f, "timer1_Tick");
            Assert.StartsWith("MODE=F_STOP ", Dali.Status(f));
        }

        [Fact]
        public void Addressing_rules_of_the_frames()
        {
            Dali.Call(f, "show_device_data", "DEVICE5");
            Dali.Call(f, "write_command", (byte)0x90);
            Assert.Equal(5 + 128, Control<byte[]>("buff_dali")[8]);
            Dali.Call(f, "show_device_data", "GROUP3");
            Dali.Call(f, "write_command", (byte)0x90);
            Assert.Equal(3 + 64 + 128, Control<byte[]>("buff_dali")[8]);
            Dali.Call(f, "write_command_2", (byte)1, (byte)0x80);
            Assert.Equal(new byte[] { 3 + 64, 0x80, 1 }, Control<byte[]>("buff_dali").Skip(8).Take(3));
            Dali.Call(f, "show_device_data", "DALINET");
            Dali.Call(f, "write_command", (byte)0x90);
            Assert.Equal(255, Control<byte[]>("buff_dali")[8]);

            Dali.Call(f, "show_device_data", "SENSOR0");
            Dali.Call(f, "write_command_2", (byte)1, (byte)0x80);
            Assert.Equal(new byte[] { 0, 0x80, 1 }, Control<byte[]>("buff_dali").Skip(8).Take(3));
            Assert.Equal(3, Dali.Get<byte>(f, "risultato"));
            setup.radioSCI2.Checked = true;
            Dali.Set(f, "sensor_selezionato", 3);
            Dali.Call(f, "write_command_2", (byte)1, (byte)0x80);
            Assert.Equal(new byte[] { 0x84, 7, 1, 0x80 }, Control<byte[]>("buff_dali").Take(4));
            Dali.Call(f, "write_command_2", (byte)3, (byte)1, (byte)0x80);
            Assert.Equal(new byte[] { 0x84, 3, 1, 0x80 }, Control<byte[]>("buff_dali").Take(4));
            Dali.Call(f, "write_command_2", (byte)96, (byte)0x30, (byte)9, (byte)193);
            Assert.Equal(new byte[] { 0x84, 193, 0x30, 9 }, Control<byte[]>("buff_dali").Take(4));

            Dali.Set(f, "incre_", (byte)63);
            Dali.Call(f, "incre_update");
            Assert.Equal(0, Dali.Get<byte>(f, "incre_"));

            Dali.Set(f, "multicast", true);
            Dali.Set(f, "device_selezionato", 20);
            Dali.Call(f, "test_address");
            Assert.Equal(15, Dali.Get<int>(f, "device_selezionato"));
            Dali.Set(f, "multicast", false);
            Dali.Set(f, "device_selezionato", 70);
            Dali.Call(f, "test_address");
            Assert.Equal(63, Dali.Get<int>(f, "device_selezionato"));
        }
    }
}
