using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace TEST_DALI.Tests
{
    public class FirmwareTests : IDisposable
    {
        readonly byte[] firmware = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7 + 3)).ToArray();

        public FirmwareTests()
        {
            Environment.CurrentDirectory = Dali.Dir;
            Directory.CreateDirectory("binaryfiles");
            File.WriteAllBytes(Path.Combine("binaryfiles", "B209.bin"), firmware);
            Directory.CreateDirectory("web_files_dali_cymetra");
            File.WriteAllText(Path.Combine("web_files_dali_cymetra", "a.htm"), "<html>DALI</html>");
            File.WriteAllBytes(Path.Combine("web_files_dali_cymetra", "b.png"), Enumerable.Range(0, 300).Select(i => (byte)i).ToArray());
        }

        public void Dispose()
        {
            Directory.Delete(Path.Combine(Dali.Dir, "binaryfiles"), true);
            Directory.Delete(Path.Combine(Dali.Dir, "web_files_dali_cymetra"), true);
        }

        [Fact]
        public void J16_update_packs_the_web_image_programs_both_and_returns_to_the_application()
        {
            var gateway = Dali.Gateway();
            var f = Dali.Console();
            try
            {
                Dali.Click(f, "updateFirmwareToolStripMenuItem_Click");
                byte[] web = File.ReadAllBytes(Path.Combine("binaryfiles", "web_files_dali.bin"));
                string status = Dali.Feedback(f);
                Assert.Contains("FIRMWARE SIZE=1000 SUM=" + firmware.Sum(b => b), status);
                Assert.Contains("WEB BYTES=" + web.Length + " SUM=" + web.Sum(b => b), status);
                Assert.False(Dali.Get<Update_LANF>(f, "Update_LAN").Visible);
            }
            finally
            {
                f.Close();
                Dali.Stop(gateway);
            }
        }

        [Fact]
        public void J16_without_the_gateway_the_update_ends_in_the_programming_error_message()
        {
            var f = Dali.Console();
            try
            {
                Dali.Answer("OK", () => Dali.Click(f, "updateFirmwareToolStripMenuItem_Click"));
                Assert.NotEqual("DONE!!!", Dali.Get<Update_LANF>(f, "Update_LAN").testo_da_mostrare);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void The_web_image_has_a_128_int_header_then_named_files_and_a_matching_tfs_table()
        {
            var f = Dali.Console();
            try
            {
                Dali.Call(f, "prepara_file_per_web", "web_files_dali_cymetra", "web.bin");
                byte[] image = File.ReadAllBytes("web.bin");
                int[] header = Enumerable.Range(0, 128).Select(i => BitConverter.ToInt32(image, 4 * i)).ToArray();
                string[] files = Directory.GetFiles("web_files_dali_cymetra");
                Assert.Equal(new[] { 0x68AA33EE, 2, 2, 0x68AA33EE }, header.Take(4));
                Assert.All(header.Skip(12), v => Assert.Equal(0, v));
                int start = 0x0C0000 + 512, table = 4;
                string tfs = File.ReadAllText("tfs_data.c");
                foreach (string file in files)
                {
                    byte[] content = File.ReadAllBytes(file);
                    int data = start + file.Length + 2;
                    Assert.Equal(new[] { start, 0, data, content.Length }, header.Skip(table).Take(4));
                    Assert.Equal("/" + file + "\0", Encoding.ASCII.GetString(image, start - 0x0C0000, file.Length + 2));
                    Assert.Equal(content, image.Skip(data - 0x0C0000).Take(content.Length));
                    Assert.Contains("{(unsigned char *)0X" + start.ToString("X8") + ",0,(unsigned char *)0X" + data.ToString("X8") + ",0X" + content.Length.ToString("X8") + "},", tfs);
                    start = data + content.Length;
                    table += 4;
                }
                Assert.Equal(start - 0x0C0000, image.Length);
                Assert.EndsWith("{0,0,0,0}};", tfs.TrimEnd());
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void Firmware_blocks_carry_address_code_count_data_and_xor_then_the_config_record()
        {
            List<string> received = new List<string>();
            UdpClient boot = new UdpClient();
            boot.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            boot.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 2008));
            Thread loader = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        received.Add(Encoding.ASCII.GetString(boot.Receive(ref from)));
                        boot.Send(Encoding.ASCII.GetBytes("O.K."), 4, from);
                    }
                }
                catch (SocketException)
                {
                }
            });
            loader.Start();
            Update_LANF update = new Update_LANF();
            try
            {
                update.indirizzo_ip = "127.0.0.3";
                update.nomefile = Path.Combine("binaryfiles", "B209.bin");
                Assert.Equal(0, Dali.Call(update, "write_program1"));
            }
            finally
            {
                boot.Close();
                loader.Join();
                update.Dispose();
            }
            Func<int, int, string> block = (at, count) =>
                "00" + (0x8000 + at).ToString("X6") + "02" + count.ToString("X4") +
                string.Concat(firmware.Skip(at).Take(count).Select(b => b.ToString("X2"))) +
                firmware.Skip(at).Take(count).Aggregate(0, (x, b) => x ^ b).ToString("X2");
            Assert.Equal(new[] { block(0, 256), block(256, 256), block(512, 256), block(768, 232) }, received.Take(4));
            int sum = firmware.Sum(b => b);
            Assert.Equal("000781000B001000800000" + "E8830000" + string.Concat(BitConverter.GetBytes(sum).Select(b => b.ToString("X2"))) + "00000000A5", received[4]);
        }
    }
}
