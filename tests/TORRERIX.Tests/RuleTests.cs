/*
 * Checks the rules beneath the jobs: the CRC, two-byte decoding, float rounding, and how the
 * program handles frames that a Peer writes byte for byte. The Peer tests connect, send counter
 * (0x16) or record (0x10) frames, and end by sending 0xF1, after which the program is expected to
 * drop the connection.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TORRERIX.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void Crc8IsMaximAndChecksWholeFrames()
        {
            // 123456789 is the usual CRC check input, and 0xA1 is the value it gives under this
            // CRC.
            Assert.Equal(0xA1, CRC8Checker.getCRC8(Encoding.ASCII.GetBytes("123456789")));
            byte[] frame = Peer.Frame(0x16, new byte[] { 0x55, 0xAA });
            Assert.True(CRC8Checker.CheckCRC8(frame));
            // Byte 3 is the first data byte, so one flipped bit there must fail the check.
            frame[3] ^= 0x01;
            Assert.False(CRC8Checker.CheckCRC8(frame));
            // A single byte fails the length guard.
            Assert.False(CRC8Checker.CheckCRC8(new byte[] { 0x00 }));
        }

        [Fact]
        public void TwoByteFieldsKeepTheirByteOrder()
        {
            // The first byte is high: 0x01, 0x2C is 0x012C, which is 300.
            Assert.Equal(300, DataConversionUtil.bytesToDecimal(0x01, 0x2C));
            byte[] bytes = { 0x00, 0x01, 0x2C };
            Assert.Equal(300, DataConversionUtil.BytesToUInt16BigEndian(bytes, 1));
            Assert.Equal(0x2C01, DataConversionUtil.BytesToUInt16LittleEndian(bytes, 1));
            // Offset 2 leaves one byte of three, too few for a 16-bit value.
            Assert.Throws<ArgumentOutOfRangeException>(() => DataConversionUtil.BytesToUInt16BigEndian(bytes, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => DataConversionUtil.BytesToUInt16LittleEndian(bytes, -1));
            Assert.Throws<ArgumentNullException>(() => DataConversionUtil.BytesToUInt16LittleEndian(null));
        }

        [Fact]
        public void FloatsRoundMidpointsAwayFromZero()
        {
            // Midpoints round away from zero: 2.25 to 2.3, -2.25 to -2.3 and 0.0625 to 0.063.
            Assert.Equal(2.3f, DataConversionUtil.byteToFloatOne(BitConverter.GetBytes(2.25f)));
            Assert.Equal(-2.3f, DataConversionUtil.byteToFloatOne(BitConverter.GetBytes(-2.25f)));
            Assert.Equal(0.063f, DataConversionUtil.byteToFloatThree(BitConverter.GetBytes(0.0625f)));
        }

        /// <summary>
        /// Data byte 5 holds used, bytes 7–8 hold 1000 − used and bytes 9–10 hold 1000, each low
        /// byte first. For example, used 20 gives 0xD4, 0x03 for 980.
        /// </summary>
        static byte[] Counters(int used) =>
            Peer.Frame(0x16, new byte[] { 0, 0, 0, 0, 0, (byte)used, 0, (byte)(1000 - used), (byte)((1000 - used) >> 8), 0xE8, 0x03 });

        [Fact]
        public void PageCountRoundsUpWithAtLeastOnePage()
        {
            using (var peer = new Peer())
            using (var window = new Window())
            {
                window.Connect();
                // The page count is used divided by ten, rounded up and never below one: 5 gives
                // 1, 20 gives 2 and 25 gives 3.
                foreach (var (used, pages) in new[] { (5, "1/1"), (20, "1/2"), (25, "1/3") })
                {
                    peer.Send(Counters(used));
                    Assert.True(Window.WaitFor(() => window.Text("nowPageValue") == pages), pages);
                    Assert.Equal(used.ToString(), window.Text("UsedValueLabel"));
                }
                peer.Send(Peer.Frame(0xF1, new byte[0]));
                Assert.True(Window.WaitFor(() => window.Text("ConnectionButton") == "连接"));
            }
        }

        [Fact]
        public void SplitAndJoinedFramesAreReassembled()
        {
            using (var peer = new Peer())
            using (var window = new Window())
            {
                window.Connect();
                // Each record frame carries 28 data bytes, the first being the record number, so
                // each frame is 32 bytes long.
                byte[][] records = Enumerable.Range(1, 3).Select(n => Peer.Frame(0x10, new byte[] { (byte)n }.Concat(new byte[27]).ToArray())).ToArray();
                // The first ten bytes go alone, and the pause lets the program read the partial
                // frame before the rest arrives joined to two whole frames.
                peer.Send(records[0].Take(10).ToArray());
                Window.Pump(100);
                peer.Send(records[0].Skip(10).Concat(records[1]).Concat(records[2]).ToArray());
                Assert.True(Window.WaitFor(() => window.Cell(2, 0) == "3"));
                Assert.Equal(new[] { "1", "2" }, new[] { window.Cell(0, 0), window.Cell(1, 0) });
                Assert.Empty(window.Messages);
                peer.Send(Peer.Frame(0xF1, new byte[0]));
                Assert.True(Window.WaitFor(() => window.Text("ConnectionButton") == "连接"));
            }
        }

        [Fact]
        public void BadFramesAreReportedAndDropped()
        {
            using (var peer = new Peer())
            using (var window = new Window())
            {
                // Mono's message box, shown from the receive thread, trips the check; Windows' does not.
                Control.CheckForIllegalCrossThreadCalls = false;
                window.Connect();
                byte[] record = Peer.Frame(0x10, new byte[28]);
                // Index 31 is the CRC byte of the 32-byte frame, so inverting it spoils the check.
                record[31] ^= 0xFF;
                peer.Send(record);
                Assert.True(window.Said("CRC检验出错"));
                // A correct CRC over one data byte too few must fail parsing instead.
                peer.Send(Peer.Frame(0x10, new byte[27]));
                Assert.True(window.Said("解析数据异常"));
                // Neither bad frame added a row.
                Assert.Equal("", window.Cell(0, 0));
                peer.Send(Peer.Frame(0xF1, new byte[0]));
                Assert.True(Window.WaitFor(() => window.Text("ConnectionButton") == "连接"));
            }
        }
    }
}
