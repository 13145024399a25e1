/*
 * Runs each job end to end. A stub device is started on the twelve records in Twelve (or on none),
 * the program's window is shown and connected, and buttons are clicked while grid cells, labels
 * and reported messages are checked. Device is declared before Window, so the window is disposed
 * first and closes the port while the stub's link still exists. Device arrival and removal are
 * simulated by handing the form the Windows device-change message directly.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;

namespace TORRERIX.Tests
{
    /// <summary>One test a job, through the Form as Program.cs starts it, against stubs/device.</summary>
    public class JobTests
    {
        /// <summary>Record i at 2024-3-5 9:i, gear 200, duration i, unit code i % 3, 100.04 A, 12.25.</summary>
        public static readonly string[] Twelve = Enumerable.Range(1, 12)
            .Select(i => $"{i},2024,3,5,9,{i},200,{i},{i % 3},100.04,12.25").ToArray();

        [Fact]
        public void StartAndConnectShowsCountersAndFirstPage()
        {
            using (new Device(Twelve))
            using (var window = new Window())
            {
                Assert.Contains(Window.Link, window.Get<ComboBox>("comports").Items.Cast<string>());
                window.ConnectAndLoad();
                Assert.Equal("12", window.Text("UsedValueLabel"));
                // 1000 total minus 12 used leaves 988.
                Assert.Equal("988", window.Text("LeftValueLabel"));
                Assert.Equal("1000", window.Text("TotalValueLabel"));
                // A page holds ten rows, so twelve records need two pages.
                Assert.Equal("1/2", window.Text("nowPageValue"));
                // Record 1 has unit code 1 and shows as 12.3uΩ with one decimal. Record 2, with
                // code 2, shows as 12.250mΩ, and record 3, with code 0, shows as 0.000. The
                // current 100.04 shows as 100.0.
                Assert.Equal(new[] { "1", "2024-3-5 9:1", "200", "1", "100.0", "12.3uΩ" }, window.Row(0));
                Assert.Equal("12.250mΩ", window.Cell(1, 5));
                Assert.Equal("0.000", window.Cell(2, 5));
                Assert.Equal("10", window.Cell(9, 0));
            }
        }

        [Fact]
        public void PageButtonsMoveThroughTheRecords()
        {
            using (new Device(Twelve))
            using (var window = new Window())
            {
                window.ConnectAndLoad();
                window.Click("NextButton");
                Assert.Equal("2/2", window.Text("nowPageValue"));
                // Page 2 holds records 11 and 12, and rows past the last record show zeros in
                // every column.
                Assert.Equal(new[] { "11", "2024-3-5 9:11", "200", "11", "100.0", "12.250mΩ" }, window.Row(0));
                Assert.Equal("12", window.Cell(1, 0));
                Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, window.Row(2));
                window.Click("PreviousButton");
                Assert.Equal("1/2", window.Text("nowPageValue"));
                Assert.Equal("1", window.Cell(0, 0));
                window.Click("LastButton");
                Assert.Equal("2/2", window.Text("nowPageValue"));
                Assert.Equal("11", window.Cell(0, 0));
                window.Click("FirstButton");
                Assert.Equal("1/2", window.Text("nowPageValue"));
                Assert.Equal("1", window.Cell(0, 0));
            }
        }

        [Fact]
        public void ExportWritesEveryRecordToAWorkbook()
        {
            // A fresh folder, so the single file in it after export is the one that was written.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (new Device(Twelve))
            using (var window = new Window())
            {
                window.ConnectAndLoad();
                // Given without an extension; the file comes out as records.xlsx.
                window.SavePath = Path.Combine(folder, "records");
                window.Click("ExportData");
                Assert.True(window.Said("导出成功，是否立即打开？"));
            }
            string saved = Directory.GetFiles(folder).Single();
            Assert.Equal("records.xlsx", Path.GetFileName(saved));
            using (var package = new ExcelPackage(new FileInfo(saved)))
            {
                var sheet = package.Workbook.Worksheets["Sheet1"];
                Assert.Equal(new object[] { "ID", "TestTime", "Gear(A)", "Duration(S)", "CurrentValue(A)", "ResistanceValue" },
                    Enumerable.Range(1, 6).Select(column => sheet.Cells[1, column].Value));
                // One header row plus twelve records.
                Assert.Equal(13, sheet.Dimension.End.Row);
                Assert.Equal("12", sheet.Cells[13, 1].Value);
                Assert.Equal("2024-3-5 9:12", sheet.Cells[13, 2].Value);
                Assert.Equal("100.0", sheet.Cells[13, 5].Value);
                // Record 12 has unit code 0, so its resistance is 0.000, as in the grid.
                Assert.Equal("0.000", sheet.Cells[13, 6].Value);
            }
        }

        [Fact]
        public void ClearEmptiesTheGridAndTheDevice()
        {
            using (new Device(Twelve))
            using (var window = new Window())
            {
                window.ConnectAndLoad();
                window.Click("ClearButton");
                // The grid is zeroed as soon as the button is pressed, while the counters change
                // only once the device answers, hence the wait.
                Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, window.Row(0));
                Assert.True(Window.WaitFor(() => window.Text("UsedValueLabel") == "0" && window.Text("LeftValueLabel") == "1000"));
                window.Click("LastButton");
                Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, window.Row(0));
            }
        }

        [Fact]
        public void RefreshReloadsTheRecordsOnce()
        {
            using (new Device(Twelve))
            using (var window = new Window())
            {
                window.ConnectAndLoad();
                window.Click("ResetButton");
                // Refresh first empties the grid, and then the records arrive again.
                Assert.Equal("0", window.Cell(9, 0));
                Assert.True(Window.WaitFor(() => window.Cell(9, 0) == "10"));
                Window.Pump(300);
                window.Click("LastButton");
                // The last page still holds only records 11 and 12, so the reload did not add the
                // records a second time.
                Assert.Equal(new[] { "11", "12", "0" }, new[] { 0, 1, 2 }.Select(row => window.Cell(row, 0)));
            }
        }

        [Fact]
        public void DisconnectClosesThePort()
        {
            using (new Device(Twelve))
            using (var window = new Window())
            {
                window.ConnectAndLoad();
                window.Click("ConnectionButton");
                Assert.True(Window.WaitFor(() => window.Text("ConnectionButton") == "连接"));
                // With the port closed, export is refused with the connection message.
                window.Click("ExportData");
                Assert.True(window.Said("请先连接！"));
            }
        }

        static void DeviceChange(Window window, int change)
        {
            // 0x0219 is WM_DEVICECHANGE, and change is its wParam: 0x8000 for arrival and 0x8004
            // for removal complete.
            object[] arguments = { Message.Create(window.Form.Handle, 0x0219, (System.IntPtr)change, System.IntPtr.Zero) };
            // WndProc is protected, so it is invoked by reflection, as if the system had sent the
            // message.
            typeof(Form).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(window.Form, arguments);
        }

        [Fact]
        public void DeviceArrivalRebuildsThePortListAndRemovalClosesThePort()
        {
            // With no link at startup, the port list must leave the link out.
            File.Delete(Window.Link);
            using (var window = new Window())
            {
                var ports = window.Get<ComboBox>("comports");
                Assert.DoesNotContain(Window.Link, ports.Items.Cast<string>());
                using (new Device(Twelve))
                {
                    // Arrival rebuilds the list so that it includes the new link.
                    DeviceChange(window, 0x8000);
                    Assert.Contains(Window.Link, ports.Items.Cast<string>());
                    window.ConnectAndLoad();
                    // Removal while the port is open must leave it closed, as the button's 连接 and
                    // the refused export show.
                    DeviceChange(window, 0x8004);
                    Assert.Equal("连接", window.Text("ConnectionButton"));
                    window.Click("ExportData");
                    Assert.True(window.Said("请先连接！"));
                }
            }
        }

        [Fact]
        public void ButtonsNeedAConnectionAndExportNeedsRecords()
        {
            using (new Device(new string[0]))
            using (var window = new Window())
            {
                // Each button pressed while unconnected shows 请先连接！, in this order.
                window.Click("ExportData");
                window.Click("ClearButton");
                window.Click("ResetButton");
                Assert.Equal(new[] { "请先连接！", "请先连接！", "请先连接！" }, window.Messages);
                window.Connect();
                // With no records, the page still reads 1/1.
                Assert.True(Window.WaitFor(() => window.Text("ConnectionButton") == "断开" && window.Text("nowPageValue") == "1/1"));
                window.Click("ExportData");
                Assert.True(window.Said("暂无数据！"));
            }
        }
    }
}
