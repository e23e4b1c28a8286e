using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class FileTests : WithConsole
    {
        readonly string saved = Path.Combine(Dali.Dir, "saved.txt");

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(saved);
        }

        void Value(string box, string handler, string value)
        {
            Dali.Get<TextBox>(f, box).Text = value;
            Dali.Click(f, handler);
        }

        [Fact]
        public void J15_saved_configuration_is_loaded_back_and_written_to_the_devices()
        {
            Dali.Click(f, "button_refresh_Click");
            Dali.Call(f, "show_device_data", "DEVICE0");
            Value("PowerOnBox", "button7_Click", "120");
            Dali.Call(f, "show_device_data", "DEVICE1");
            Value("PowerOnBox", "button7_Click", "90");
            Dali.Call(f, "write_command", (byte)0x64);
            Dali.Call(f, "write_ON_SCENE", (byte)2, (byte)70);
            Dali.Click(f, "button_refresh_Click");
            Dali.Answer("Cancel", () => Dali.Click(f, "saveOnFileToolStripMenuItem1_Click"));
            Assert.False(File.Exists(saved));
            Dali.Answer("Save", () => Dali.Click(f, "saveOnFileToolStripMenuItem1_Click"), saved);
            Assert.Equal(File.ReadAllText("NET.TXT"), File.ReadAllText(saved));

            Value("MinimumBox", "button4_Click", "10");
            Dali.Call(f, "write_command", (byte)0x74);
            Dali.Call(f, "write_OFF_SCENE", (byte)2);
            Dali.Call(f, "show_device_data", "DEVICE0");
            Value("PowerOnBox", "button7_Click", "7");
            Dali.Click(f, "button_refresh_Click");
            Dali.Answer("Cancel", () => Dali.Click(f, "loadFromFileToolStripMenuItem_Click"));
            Assert.Equal(10, Dali.Get<byte[]>(f, "diag_letta")[8 * 1 + 4]);

            Dali.Answer("Open", () => Dali.Click(f, "loadFromFileToolStripMenuItem_Click"), saved);
            Dali.Call(f, "show_device_data", "DEVICE1");
            Assert.Equal("1", Dali.Get<TextBox>(f, "MinimumBox").Text);
            Assert.Equal("90", Dali.Get<TextBox>(f, "PowerOnBox").Text);
            Assert.Equal("70", Dali.Get<ComboBox[]>(f, "combo_for_scenes")[2].Text);
            Assert.True(Dali.Get<CheckedListBox>(f, "checked_Group_Flags").GetItemChecked(4));
            Assert.Equal(10, Query(0xA2));

            Dali.Answer("Open", () => Dali.Click(f, "loadFromFileAndUpdateDevicesToolStripMenuItem_Click"), saved);
            Dali.Call(f, "show_device_data", "DEVICE1");
            Assert.Equal(1, Query(0xA2));
            Assert.Equal(90, Query(0xA3));
            Assert.Equal(16, Query(0xC0));
            Assert.Equal(70, Query(0xB2));
            Dali.Call(f, "show_device_data", "DEVICE0");
            Assert.Equal(120, Query(0xA3));
        }

        [Fact]
        public void The_saved_format_round_trips_every_table()
        {
            byte[] diag = Dali.Get<byte[]>(f, "diag_letta");
            byte[] scenes = Dali.Get<byte[]>(f, "scene_letta");
            string[] valori_ausiliari = Dali.Get<string[]>(f, "valori_ausiliari");
            diag[8 * 7 + 3] = 0x26;
            diag[1023] = 9;
            scenes[16 * 7 + 15] = 33;
            valori_ausiliari[255] = "12";
            Dali.Call(f, "save_on_file");
            byte[] savedDiag = (byte[])diag.Clone(), savedScenes = (byte[])scenes.Clone();
            string[] saved = (string[])valori_ausiliari.Clone();
            Dali.Call(f, "populate_treeview_init_search");
            valori_ausiliari[255] = "0";
            Dali.Call(f, "load_from_file", "NET.TXT");
            Assert.Equal(savedDiag, diag);
            Assert.Equal(savedScenes, scenes);
            Assert.Equal(saved, valori_ausiliari);
            Assert.Equal("DEVICE7", Dali.Get<TreeView>(f, "DeviceView").Nodes[0].Nodes[0].Nodes[0].Text);
        }
    }
}
