using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScadaProj.Tests
{
    /// <summary>
    /// The BSU-KE tile, driven as Send's Run mode drives it: GetData for the request, DecodeData
    /// with the device's reply.
    /// </summary>
    public class TilesTests
    {
        static byte[] Reply(byte adr, params byte[] regs) =>
            new Modbus().getFirmCommand(3, new[] { (byte)regs.Length }.Concat(regs).ToArray(), adr);

        static Control Find(Control tile, string name) => tile.Controls.Find(name, true)[0];

        /// <summary>
        /// A BSU-KE reply to the 0x1D read: slaves 3, flag 1, event index and count, three records
        /// (newest first: codes[0] is event index) and the clock, all dated 15.06.2024 10:20:30.
        /// </summary>
        static byte[] BsuReply(uint index, uint count, params byte[] codes)
        {
            byte[] d = new byte[58];
            d[1] = 3;
            d[5] = 1;
            for (int i = 0; i < 4; i++)
            {
                d[6 + i] = (byte)(index >> 24 - 8 * i);
                d[10 + i] = (byte)(count >> 24 - 8 * i);
            }
            int[] at = { 17, 27, 37, 45 };
            for (int r = 0; r < 4; r++)
            {
                int f = at[r] - 3;
                if (r < 3) { d[f] = codes[r]; d[f + 1] = (byte)(20 + r); }
                d[f + 2] = 10; d[f + 3] = 20; d[f + 5] = 30; d[f + 6] = 15; d[f + 7] = 6; d[f + 9] = 24;
            }
            return Reply(12, d);
        }

        [Fact]
        public void BsuKeTileLogsEventsWritesIndexAndShowsJournal()
        {
            var tile = new ControlAddDevice(12, TypeDev.bsu_ke);
            var mb = new Modbus();
            Assert.Equal(mb.getFirmCommand(3, new byte[] { 0, 0, 0, 0x1D }, 12), tile.GetData().Single());
            tile.DecodeData(BsuReply(5, 10, 60, 9, 38));
            Assert.Equal("3", Find(tile, "txtSlave").Text);
            Assert.Equal(new DateTime(2024, 6, 15, 10, 20, 30).ToString(), Find(tile, "txtTime").Text);
            // The index lags the count: the next request writes index 8 (three records on) to register 3.
            Assert.Equal(mb.getFirmCommand(16, new byte[] { 0, 3, 0, 2, 4, 0, 0, 0, 8 }, 12), tile.GetData().Single());
            tile.DecodeData(mb.getFirmCommand(16, new byte[] { 0, 3, 0, 2 }, 12));
            Assert.Equal(mb.getFirmCommand(3, new byte[] { 0, 0, 0, 0x1D }, 12), tile.GetData().Single());
            tile.DecodeData(BsuReply(8, 10, 29, 30, 1));
            tile.DecodeData(BsuReply(8, 10, 29, 30, 1));
            // Never past the count.
            Assert.Equal(mb.getFirmCommand(16, new byte[] { 0, 3, 0, 2, 4, 0, 0, 0, 10 }, 12), tile.GetData().Single());

            using (var form = new Form())
            {
                form.Controls.Add(tile);
                form.Show();
                ((PictureBox)Find(tile, "pictureBox1")).ContextMenuStrip.Items[0].PerformClick();
                var log = Application.OpenForms.OfType<FormEventLog>().Single();
                var grid = (DataGridView)log.Controls.Find("dataGridViewLog", true)[0];
                for (int i = 0; i < 40 && grid.RowCount < 6; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.Equal(new uint[] { 3, 4, 5, 6, 7, 8 }, Enumerable.Range(0, grid.RowCount).Select(r => (uint)grid[2, r].Value));
                Assert.Equal(CommonTools.arrEvent[38], grid[4, 0].Value);
                Assert.Equal((byte)22, grid[3, 0].Value);
                Assert.Equal(CommonTools.arrEvent[29], grid[4, 5].Value);
                log.Close();
            }
        }
    }
}
