using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TEST_DALI.Tests
{
    public class SnifferTests : IDisposable
    {
        readonly Test_Sniffer sniffer;

        public SnifferTests()
        {
            Environment.CurrentDirectory = Dali.Dir;
            sniffer = new Test_Sniffer();
            sniffer.IPaddress = "127.0.0.2";
            sniffer.port = 10001;
        }

        public void Dispose()
        {
            if (!sniffer.stop) Dali.Click(sniffer, "button2_Click");
            Thread worker = Dali.Get<Thread>(sniffer, "thp");
            if (worker != null) worker.Join(5000);
            sniffer.Dispose();
        }

        string[] Row(string frame)
        {
            DataGridView grid = Dali.Get<DataGridView>(sniffer, "DGV");
            int rows = grid.Rows.Count;
            Dali.Call(sniffer, "display_data", frame + "\r\n");
            if (grid.Rows.Count == rows) return null;
            DataGridViewRow row = grid.Rows[grid.NewRowIndex - 1];
            return new[] { (string)row.Cells[2].Value, (string)row.Cells[3].Value, (string)row.Cells[4].Value, (string)row.Cells[6].Value };
        }

        [Fact]
        public void Frames_are_listed_with_address_command_and_value()
        {
            sniffer.DALI1_COMMAND.Checked = true;
            Assert.Equal(new[] { "DEVICE=05", "", "PWR =7F", "" }, Row("CMD=00000A7F"));
            Assert.Equal(new[] { "GROUP =03", "", "PWR =10", "" }, Row("CMD=00008610"));
            Assert.Equal(new[] { "BROADCAST", "", "PWR =FE", "" }, Row("CMD=0000FEFE"));
            Assert.Equal(new[] { "BROADCAST", "COM =05", "", "Set the actual arc power level to the maximum value" }, Row("CMD=0000FF05"));
            Assert.Equal("SPECIAL COMMAND =A3", Row("CMD=0000A310")[0]);
            Assert.Equal(new[] { "05", "DATA=123", "", "" }, Row("EVT=000A8123"));
        }

        [Fact]
        public void A_failed_connect_leaves_the_monitor_disconnected()
        {
            sniffer.IPaddress = "no-such-gateway.invalid";
            Dali.Click(sniffer, "button2_Click");
            Assert.True(Dali.Get<Thread>(sniffer, "thp").Join(10000));
            Assert.True(sniffer.stop);
            Assert.False(sniffer.connesso);
        }

        [Fact]
        public void Connect_and_disconnect_in_quick_succession_leave_one_worker()
        {
            Dali.Click(sniffer, "button2_Click");
            Dali.Click(sniffer, "button2_Click");
            Assert.True(sniffer.stop);
            Assert.False(sniffer.connesso);

            Dali.Click(sniffer, "button2_Click");
            Thread.Sleep(2500);
            Thread first = Dali.Get<Thread>(sniffer, "thp");
            Dali.Click(sniffer, "button2_Click");
            Dali.Click(sniffer, "button2_Click");
            Assert.True(first.Join(2000));
            Assert.True(sniffer.connesso);
        }
    }
}
