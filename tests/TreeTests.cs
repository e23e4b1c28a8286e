using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class TreeTests : WithConsole
    {

        string[] Children(int branch)
        {
            return Dali.Get<TreeView>(f, "DeviceView").Nodes[0].Nodes[branch].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        string Text(string control)
        {
            return Dali.Get<Control>(f, control).Text;
        }

        [Fact]
        public void J2_refresh_lists_the_present_units_keeps_the_selection_and_auto_refreshes()
        {
            Dali.Call(f, "show_device_data", "DEVICE5");
            Dali.Click(f, "button_refresh_Click");
            Assert.Equal(new[] { "DEVICE0", "DEVICE1", "DEVICE5" }, Children(0));
            Assert.Equal(new[] { "SENSOR0" }, Children(1));
            Assert.Equal("DEVICE5", Dali.Get<TreeView>(f, "DeviceView").SelectedNode.Text);

            Dali.Call(f, "show_device_data", "DALINET");
            Dali.Call(f, "send_command_DALI_1", "05 Set the actual arc power level to the maximum value", "00");
            Assert.Equal(Color.Gray, Dali.Get<Button>(f, "button_refresh").BackColor);
            for (int tick = 0; tick < 49; tick++)
                Dali.Click(f, "timer1_Tick");
            Assert.Equal(100, Dali.Get<byte[]>(f, "diag_letta")[8 * 1 + 1]);
            Dali.Click(f, "timer1_Tick");
            Assert.Equal(254, Dali.Get<byte[]>(f, "diag_letta")[8 * 1 + 1]);
            Assert.Equal(Color.White, Dali.Get<Button>(f, "button_refresh").BackColor);
        }

        [Fact]
        public void J3_each_node_shows_its_panel_data_and_addressing()
        {
            Dali.Call(f, "show_device_data", "DEVICE1");
            Dali.Call(f, "store_XX_DTR", (byte)50);
            Dali.Call(f, "write_command", (byte)0x43);
            Dali.Click(f, "button_refresh_Click");

            Assert.Equal("DEVICE 1", Text("label3"));
            Assert.Contains("LED LAMP", Text("device_descriptor"));
            Assert.Contains("Software Version: 1", Text("device_descriptor"));
            Assert.Equal("100", Text("ADVBox"));
            Assert.Equal("1", Text("MinimumBox"));
            Assert.Equal("254", Text("MaximumBox"));
            Assert.True(Dali.Get<CheckedListBox>(f, "Device_Status_Flags").GetItemChecked(2));
            ComboBox[] scenes = Dali.Get<ComboBox[]>(f, "combo_for_scenes");
            Assert.Equal("50", scenes[3].Text);
            Assert.Equal("OFF", scenes[4].Text);
            Assert.True(Dali.Get<bool>(f, "unicast"));
            Assert.True(Dali.Get<Panel>(f, "p_values").Visible);

            Dali.Call(f, "show_device_data", "SENSOR0");
            Assert.Equal("SENSOR 0", Text("label3"));
            Assert.Contains("Software Version: 2 with 3 instances", Text("device_descriptor"));
            RadioButton[] radios = Dali.Get<RadioButton[]>(f, "rbut_for_instances");
            Assert.True(radios[2].Visible);
            Assert.False(radios[3].Visible);
            Assert.True(Dali.Get<bool>(f, "sensor"));
            Assert.True(Dali.Get<Panel>(f, "p_instances").Visible);

            Dali.Call(f, "show_device_data", "GROUP3");
            Assert.Equal("GROUP 3", Text("label3"));
            Assert.True(Dali.Get<bool>(f, "multicast"));
            Assert.False(Dali.Get<bool>(f, "unicast"));

            Dali.Call(f, "show_device_data", "SCENE3");
            Assert.Equal("ACTIVATE SCENE 3", Text("button_scene"));
            Assert.True(Dali.Get<CheckedListBox>(f, "devices_in_scene").GetItemChecked(1));
            Assert.False(Dali.Get<CheckedListBox>(f, "devices_in_scene").GetItemChecked(0));
            Assert.True(Dali.Get<bool>(f, "broadcast"));
            Assert.Equal("BROADCAST", Text("label3"));
        }

        [Fact]
        public void Node_names_are_parsed_plural_first_and_bad_numbers_are_caught()
        {
            Dali.Call(f, "show_device_data", "SENSORS");
            Assert.False(Dali.Get<bool>(f, "device_sensori"));
            Assert.True(Dali.Get<bool>(f, "broadcast"));
            Dali.Call(f, "show_device_data", "DEVICES");
            Assert.True(Dali.Get<bool>(f, "device_sensori"));
            Assert.True(Dali.Get<bool>(f, "broadcast"));
            Dali.Call(f, "show_device_data", "DEVICE5");
            Dali.Call(f, "show_device_data", "DEVICEX");
            Dali.Call(f, "show_device_data", "GROUPS");
            Assert.Equal(5, Dali.Get<int>(f, "device_selezionato"));
            Assert.Equal(0, Dali.Get<int>(f, "gruppo_selezionato"));
        }

        [Fact]
        public void A_unit_is_present_when_status_level_or_type_byte_is_set()
        {
            byte[] diag = Dali.Get<byte[]>(f, "diag_letta");
            diag[8 * 10 + 0] = 1;
            diag[8 * 11 + 1] = 1;
            diag[8 * 12 + 3] = 1;
            diag[8 * 13 + 2] = 1;
            diag[8 * 14 + 4] = 1;
            diag[8 * (3 + 64) + 1] = 2;
            Dali.Call(f, "populate_treeview", true);
            Assert.Equal(new[] { "DEVICE10", "DEVICE11", "DEVICE12" }, Children(0));
            Assert.Equal(new[] { "SENSOR3" }, Children(1));
        }

        [Fact]
        public void J6_device_and_sensor_command_lists_send_the_chosen_code()
        {
            Dali.Click(f, "button_refresh_Click");
            Dali.Call(f, "show_device_data", "DEVICE1");
            ComboBox list = Dali.Get<ComboBox>(f, "comboBox_Device");
            Assert.Contains("Device", Text("label7"));
            Assert.Equal("ED QUERY GEAR TYPE", list.Items.Cast<string>().First(i => i.StartsWith("ED")));
            list.Text = "05 RECALL MAX";
            Dali.Click(f, "button12_Click");
            Assert.Equal(new byte[] { 1 + 128, 0x05 }, Dali.Get<byte[]>(f, "buff_dali").Skip(8).Take(2));

            Dali.Call(f, "show_device_data", "SENSOR0");
            Assert.Contains("Sensor", Text("label7"));
            list.SelectedItem = list.Items.Cast<string>().First(i => i.StartsWith("XX 35 FE"));
            Assert.True(Dali.Get<bool>(f, "trovato_"));
            Assert.Equal(3, Dali.Get<byte>(f, "risultato"));

            Dali.Call(f, "load_combo_device", 9);
            Assert.Empty(list.Items);
        }

        [Fact]
        public void J11_instances_show_toggle_write_and_read_back()
        {
            Dali.Click(f, "button_refresh_Click");
            Dali.Call(f, "show_device_data", "SENSOR0");
            RadioButton[] radios = Dali.Get<RadioButton[]>(f, "rbut_for_instances");
            Button[] toggles = Dali.Get<Button[]>(f, "but_for_instances");
            Dali.Call(f, "select_instance", radios[2], EventArgs.Empty);
            Assert.Equal("LIGHT SENSOR", Text("ttype"));
            Assert.Equal(4, Dali.Get<TabControl>(f, "instancetabControl1").SelectedIndex);
            Assert.True(Dali.Get<CheckBox>(f, "check_instance_enabled").Checked);
            Assert.Equal(Color.Azure, toggles[2].BackColor);

            Dali.Call(f, "enable_instance", toggles[2], EventArgs.Empty);
            Assert.Equal(Color.Gray, toggles[2].BackColor);
            Dali.Call(f, "load_dati_per_instance", (byte)2);
            Assert.Equal(Color.Gray, toggles[2].BackColor);
            Dali.Call(f, "enable_instance", toggles[2], EventArgs.Empty);
            Dali.Call(f, "load_dati_per_instance", (byte)2);
            Assert.Equal(Color.Azure, toggles[2].BackColor);

            Dali.Get<TextBox>(f, "tgrpp").Text = "5";
            Dali.Get<TextBox>(f, "tgrp1").Text = "6";
            Dali.Get<TextBox>(f, "tgrp2").Text = "7";
            Dali.Get<TextBox>(f, "thystmin").Text = "9";
            Dali.Get<CheckBox>(f, "check_instance_enabled").Checked = false;
            Dali.Click(f, "set_instance_Click");
            Assert.Equal(new byte[] { 0, 51, 2 }, Dali.Get<byte[]>(f, "buff_dali").Skip(8).Take(3));
            Dali.Call(f, "show_instance", 2);
            Assert.Equal("5", Text("tgrpp"));
            Assert.Equal("6", Text("tgrp1"));
            Assert.Equal("7", Text("tgrp2"));
            Assert.False(Dali.Get<CheckBox>(f, "check_instance_enabled").Checked);

            Dali.Get<ComboBox>(f, "combo_mod_eventi").SelectedIndex = 3;
            Dali.Click(f, "set_event_button_Click");
            Dali.Click(f, "button13_Click");
            Assert.Equal(3, Dali.Get<byte>(f, "risultato"));
        }
    }
}
