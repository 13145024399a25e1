/*
 * Talks to a device over a serial port and shows the test records it returns in a fixed ten-row
 * grid with paging and an Excel export. Outgoing frames start with 0xFF, carry their total length
 * in the second byte and end with a CRC8 of the bytes before it. Each reply is handled in
 * serialPort1_DataReceived off the UI thread and sends the next request: an open reply asks for
 * device info, and the info reply asks for test data, each reply to which adds one record. records
 * is the store that the page buttons, setRecordData and the export read, and the page label's
 * "current/total" text is parsed back by every page button. WndProc rebuilds the port list when
 * devices are plugged in or removed.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OfficeOpenXml;

namespace TORRERIX
{
    public partial class Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by PortExists on load and on every device change; Connect refuses to open anything
        /// while it is false.
        /// </summary>
        private bool HavePort;
        /// <summary>
        /// Every test record received since the last clear or refresh, in arrival order; the grid
        /// shows ten of them at a time.
        /// </summary>
        private List<RecordData> records = new List<RecordData>();
        // 已收到、还未处理的字节
        private List<byte> received = new List<byte>();
        // 已收到的字节里有没有一整帧（第二个字节是帧长）
        private bool FrameReceived => received.Count >= 2 && received.Count >= received[1];
        /// <summary>
        /// Count of records received since the last clear; only while it is below 10 does a new
        /// record also go straight into a grid row.
        /// </summary>
        public int index = 0;
        /// <summary>
        /// Windows message and event codes checked in WndProc for serial devices being plugged in
        /// or removed.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219; // 设备改变
        private const int DBT_DEVICEARRIVAL = 0x8000; // 插入设备
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // 移除设备

        /// <summary>
        /// The grid gets exactly ten rows here and never gains or loses any, so all grid writes
        /// elsewhere use rows 0 to 9.
        /// </summary>
        public Form()
        {
            InitializeComponent();
            for (int i = 0; i < 10; i++)
            {
                dataGridView.Rows.Add();
            }
            // Mono 在 Linux 上从不触发 DataReceived，改由后台线程轮询串口并调用同一接收函数
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Polls every 10 ms while nothing is waiting and calls the same handler, with a
                // null event argument, when bytes arrive. As a background thread it does not keep
                // the process alive, and it stops once the form is disposed.
                new System.Threading.Thread(() =>
                {
                    while (!IsDisposed)
                    {
                        // Checking BytesToRead first means the handler is only called when there
                        // is data to read.
                        if (serialPort1.IsOpen && serialPort1.BytesToRead > 0)
                            serialPort1_DataReceived(serialPort1, null);
                        else
                            System.Threading.Thread.Sleep(10);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Both calls fill the port list; PortExists also sets the HavePort flag that Connect
        /// checks.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            HavePort = PortExists();
            getAllPort();
        }

        #region 检查端口是否占用
        /// <summary>
        /// 判断串口是否存在 
        /// </summary>
        private bool PortExists()
        {
            // The list is rebuilt from scratch, so a port that has vanished drops out; because the
            // text is cleared first, the empty-text check below always holds and the first port is
            // selected whenever any exist.
            comports.Items.Clear();
            comports.Text = string.Empty;
            bool _havePort = false;
            string[] ports = SerialPort.GetPortNames();
            comports.Items.AddRange(ports);
            if (comports.Items.Count > 0)
            {
                _havePort = true;
                if (string.IsNullOrEmpty(comports.Text))
                {
                    comports.SelectedIndex = 0;
                }
            }
            else
            {
                comports.Text = string.Empty;
            }
            return _havePort;
        }

        #endregion

        #region 初始化串口
        /// <summary>
        /// 获取全部串口
        /// </summary>
        private void getAllPort()
        {
            // Fills the drop-down with the current port names and shows the first one; any
            // exception is shown in a message box instead of being thrown.
            try
            {
                this.comports.Items.Clear();
                this.comports.Text = string.Empty;
                string[] ports = SerialPort.GetPortNames();
                if (ports.Length>0)
                {
                    this.comports.Items.AddRange(ports);
                    //下拉框显示第一个
                    this.comports.SelectedItem = ports[0];
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region 串口连接功能，获取点击状态
        /// <summary>
        /// Acts as a toggle. When the port is closed it opens it and sends the 0x01 command, a
        /// 5-byte frame whose length byte is 0x05. When the port is open it only sends the 4-byte
        /// 0xF1 command, and the port is closed later, when the device's 0xF1 reply arrives in the
        /// receive handler. If the device never answers, the port stays open.
        /// </summary>
        private void Connect()
        {
            if (!HavePort)
            {
                MessageBox.Show("找不到串口.", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!serialPort1.IsOpen)
            {
                serialPort1.PortName = this.comports.SelectedItem.ToString();
                if (serialPort1.PortName == null || serialPort1.PortName.Length <= 0)
                {
                    MessageBox.Show("未选择串口.", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    // Leftover bytes from an earlier session are dropped so the first reply starts
                    // at a frame boundary.
                    received.Clear();
                    serialPort1.Open();
                    //打开串口
                    byte cc = CRC8Checker.getCRC8(new byte[] { 0xFF, 0x05, 0x01, 0x02 });
                    byte[] sendBuffer = { 0xFF, 0x05, 0x01, 0x02, cc };
                    serialPort1.Write(sendBuffer, 0, sendBuffer.Length);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                //关闭串口
                try
                {
                    // The second byte 0x04 matches this frame's total of four bytes, counting the
                    // CRC byte.
                    byte cc = CRC8Checker.getCRC8(new byte[] { 0xFF, 0x04, 0xF1 });
                    byte[] sendBuffer = { 0xFF, 0x04, 0xF1, cc };
                    serialPort1.Write(sendBuffer, 0, sendBuffer.Length);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region 串口接收函数
        /// <summary>
        /// Runs on a serial-port thread, not the UI thread. Each read adds whatever BytesToRead
        /// holds at that moment to the received bytes; a frame is handled once as many bytes as
        /// its length byte gives are in, so a frame split across two events is joined, and a
        /// further whole frame read with it is handled next.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Mono's polling thread and the recursive call below also enter here, always with
            // serialPort1 as the sender.
            SerialPort sp = (SerialPort)sender;
            int bufferLen = serialPort1.BytesToRead;
            byte[] buffer = new byte[bufferLen];
            try
            {
                // Mono 的 Read 在 0 字节时会阻塞，处理已收到的下一帧时不读
                if (bufferLen > 0)
                    sp.Read(buffer, 0, bufferLen);
                // A 0-byte read still adds nothing, so a repeat call only moves on to the next
                // frame already buffered. For example, after FF 05 01 only three of five bytes are
                // in, so the method returns and waits for the rest.
                received.AddRange(buffer);
                if (!FrameReceived)
                {
                    return;
                }
                // The frame is cut off the front of the buffer before it is checked, so whatever
                // follows it stays queued as the start of the next frame.
                buffer = received.GetRange(0, received[1]).ToArray();
                received.RemoveRange(0, buffer.Length);
                if (!CRC8Checker.CheckCRC8(buffer))
                {
                    // A CRC failure throws away every buffered byte, including any partial next
                    // frame, so receiving starts over on fresh data.
                    received.Clear();
                    MessageBox.Show("CRC检验出错");
                    return;
                }
                // The third byte is the command code, matching the code sent in the request, and
                // it picks how the rest of the frame is read.
                switch (buffer[2])
                {
                    case 0x01:
                        //打开串口成功
                        if (ConnectionButton.InvokeRequired)
                        {
                            ConnectionButton.Invoke(new Action(() => ConnectionButton.Text = "断开"));
                        }
                        else
                        {
                            ConnectionButton.Text = "断开";
                        }
                        //请求设备信息
                        sendReadDeviceInfo();
                        break;
                    case 0xf1:
                        if (ConnectionButton.InvokeRequired)
                        {
                            ConnectionButton.Invoke(new Action(() => ConnectionButton.Text = "连接"));
                        }
                        else
                        {
                            ConnectionButton.Text = "连接";
                        }
                        //关闭串口
                        ClosePort();
                        break;
                    case 0x10:
                        // A test-data reply must be exactly 32 bytes, because fields are read up
                        // to offset 28.
                        if (buffer.Length != 32)
                        {
                            MessageBox.Show("解析数据异常");
                            return;
                        }
                        //测试数据
                        RecordData record = new RecordData();
                        // Each 16-bit field is built from a byte pair with the later byte passed
                        // first: index from bytes 3 and 4, gear from 5 and 6, duration from 7 and
                        // 8.
                        record.index = DataConversionUtil.bytesToDecimal(buffer[4], buffer[3]);
                        record.gear = DataConversionUtil.bytesToDecimal(buffer[6], buffer[5]);
                        record.duration = DataConversionUtil.bytesToDecimal(buffer[8], buffer[7]);

                        // Bytes 9 and 10 select how the value in bytes 15 to 18 is shown. 1 gives
                        // one decimal place with "uΩ", 2 gives three decimals with "mΩ", and any
                        // other value gives the plain text "0.000".
                        ushort resistorValue = DataConversionUtil.BytesToUInt16LittleEndian(buffer, 9);
                        switch (resistorValue)
                        {
                            case 1:
                                 record.resistance = DataConversionUtil.byteToFloatOne(
                                    new byte[] { buffer[15], buffer[16], buffer[17], buffer[18] })
                                    .ToString("F1") + "uΩ";
                                break;
                            case 2:
                                record.resistance = DataConversionUtil.byteToFloatThree(
                                    new byte[] { buffer[15], buffer[16], buffer[17], buffer[18] })
                                    .ToString("F3") + "mΩ";
                                break;
                            default:
                                record.resistance = "0.000";
                                break;
                        }
                        // The current comes from bytes 11 to 14 and is shown with one decimal
                        // place in the grid.
                        record.current = DataConversionUtil.byteToFloat(
                            new byte[] { buffer[11], buffer[12], buffer[13], buffer[14] });
                        int year = DataConversionUtil.bytesToDecimal(buffer[20], buffer[19]);
                        int month = DataConversionUtil.bytesToDecimal(buffer[22], buffer[21]);
                        int day = DataConversionUtil.bytesToDecimal(buffer[24], buffer[23]);
                        int hour = DataConversionUtil.bytesToDecimal(buffer[26], buffer[25]);
                        int minute = DataConversionUtil.bytesToDecimal(buffer[28], buffer[27]);
                        // The date and time parts are joined without zero padding, so a minute of
                        // 7 shows as ":7".
                        record.testTime = year + "-" + month + "-" + day + " " + hour + ":" + minute;
                        // The list, the grid and index are touched on the UI thread only.
                        dataGridView.Invoke(new Action(() =>
                        {
                            records.Add(record);

                            // Records from the eleventh on are only stored; they reach the grid
                            // through the page buttons.
                            if (index < 10)
                            {
                                dataGridView.Rows[index].Cells[0].Value = record.index;
                                dataGridView.Rows[index].Cells[2].Value = record.gear;
                                dataGridView.Rows[index].Cells[3].Value = record.duration;
                                dataGridView.Rows[index].Cells[5].Value = record.resistance;
                                dataGridView.Rows[index].Cells[4].Value = record.current.ToString("F1");
                                dataGridView.Rows[index].Cells[1].Value = record.testTime;
                            }
                            index++;
                        }));
                        break;
                    case 0x16:
                        // A device-info reply must be exactly 15 bytes; used, left and total
                        // counts come from bytes 8 and 9, 10 and 11, and 12 and 13.
                        if (buffer.Length != 15)
                        {
                            MessageBox.Show("解析数据异常");
                            return;
                        }
                        if (UsedValueLabel.InvokeRequired)
                        {
                            UsedValueLabel.Invoke(new Action(() => UsedValueLabel.Text =
                                DataConversionUtil.bytesToDecimal(buffer[9], buffer[8]).ToString()));
                            LeftValueLabel.Invoke(new Action(() => LeftValueLabel.Text =
                                DataConversionUtil.bytesToDecimal(buffer[11], buffer[10]).ToString()));
                            TotalValueLabel.Invoke(new Action(() => TotalValueLabel.Text =
                                DataConversionUtil.bytesToDecimal(buffer[13], buffer[12]).ToString()));

                            // The page count rounds up. For example, used = 25 gives 25 / 10 = 2
                            // with remainder 5, so 3 and the label "1/3". Any used count below 10,
                            // including 0, gives "1/1".
                            int used = DataConversionUtil.bytesToDecimal(buffer[9], buffer[8]);
                            if (used < 10)
                            {
                                nowPageValue.Invoke(new Action(() => nowPageValue.Text = "1/1"));
                            }
                            else
                            {
                                int pageNo = used / 10;
                                if (used % 10 > 0)
                                    pageNo = pageNo + 1;
                                nowPageValue.Invoke(new Action(() => nowPageValue.Text = "1/" + pageNo));
                            }
                        }
                        else
                        {
                            UsedValueLabel.Text = DataConversionUtil.bytesToDecimal(buffer[9], buffer[8]).ToString();
                            LeftValueLabel.Text = DataConversionUtil.bytesToDecimal(buffer[11], buffer[10]).ToString();
                            TotalValueLabel.Text = DataConversionUtil.bytesToDecimal(buffer[13], buffer[12]).ToString();
                        }
                        //请求数据
                        sendReadTestData();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A parse error is only written to the console, and the finally block still goes
                // on to any queued frame.
                Console.WriteLine("解析数据出错" + ex.ToString());
            }
            finally
            {
                //处理已收到的下一帧
                if (serialPort1.IsOpen && FrameReceived)
                {
                    // Recurses once for each complete frame still buffered, so several frames that
                    // arrived in one read are all handled. Each call reads whatever new bytes have
                    // come in since.
                    serialPort1_DataReceived(sender, e);
                }
            }
        }
        #endregion

        //发送数据
        private void sendReadTestData()
        {
            // Sends the 4-byte request that makes the device send its test records.
            byte cc = CRC8Checker.getCRC8(new byte[] { 0xFF, 0x04, 0x10 });
            byte[] sendBuffer = { 0xFF, 0x04, 0x10, cc };
            serialPort1.Write(sendBuffer, 0, sendBuffer.Length);
        }

        private void sendReadDeviceInfo()
        {
            // Sends the 6-byte device-info request; its 0x16 reply sets the counters and then asks
            // for test data.
            byte cc = CRC8Checker.getCRC8(new byte[] { 0xFF, 0x06, 0x16, 0x55, 0xAA });
            byte[] sendBuffer = { 0xFF, 0x06, 0x16, 0x55, 0xAA, cc };
            serialPort1.Write(sendBuffer, 0, sendBuffer.Length);
        }


        /// <summary>
        /// Closing an already closed port is skipped, so this can be called from the receive
        /// handler and from WndProc.
        /// </summary>
        private void ClosePort()
        {
            //关闭串口
            if (serialPort1.IsOpen)
            {
                this.serialPort1.Close();
            }
        }

        #region 监听设备变化
        // 监控热插拔
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first so normal message handling is unchanged.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                switch ((int)m.WParam)
                {
                    case DBT_DEVICEARRIVAL: //设备插入
                        // The list is only rebuilt on plug-in when no port is open; the refresh
                        // after the switch rebuilds it in every case anyway.
                        if (!serialPort1.IsOpen)
                        {
                            HavePort = PortExists();
                        }
                        break;
                    case DBT_DEVICEREMOVECOMPLETE://移除设备
                        // On removal, the port is closed and the button reset when the port name
                        // is not "-1" and the port is open. WndProc runs on the UI thread, so the
                        // button is set directly.
                        if (!"-1".Equals(serialPort1.PortName))
                        {
                            if (serialPort1.IsOpen)
                            {
                                ConnectionButton.Text = "连接";
                                ClosePort();
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Runs for every device-change message, so HavePort always matches the ports
                // present after a plug or unplug.
                HavePort = PortExists();
            }
        }
        #endregion

        #region 用户界面
        private void panel4_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ConnectionButton_Click(object sender, EventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Needs an open port. It resets the grid, the live-row counter and the stored records,
        /// then sends the 5-byte-payload 0x11 command.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                MessageBox.Show("请先连接！");
                return;
            }
            // The grid and the stored records are cleared before the clear command goes out, so
            // stale rows disappear even if the device never answers.
            ClearDataGridView();
            index = 0;
            records.Clear();
            byte cc = CRC8Checker.getCRC8(new byte[] { 0xFF, 0x06, 0x11, 0xDE, 0x00 });
            byte[] sendBuffer = { 0xFF, 0x06, 0x11, 0xDE, 0x00, cc };
            serialPort1.Write(sendBuffer, 0, sendBuffer.Length);
            // 定时器用于清空数据后自动请求数据更新显示界面
            Timer timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += (s, ex) =>
            {
                sendReadDeviceInfo();
                timer.Stop();
            };
            timer.Start();

        }
        /// <summary>
        /// Shows one page of records, where pageNo counts from 1. Page p covers records 10*(p-1) to
        /// 10*p-1; for example, page 3 of 25 records fills rows 0 to 4 with records 20 to 24 and
        /// sets rows 5 to 9 to 0. The local index counts grid rows and hides the field of the same
        /// name.
        /// </summary>
        private void setRecordData(int pageNo)
        {
            //序号 测试时间 档位(A) 时长(S) 电流值(A) 电阻值
            int index = 0;
            for (int i = 10 * (pageNo - 1); i < pageNo * 10; i++)
            {
                if (i >= records.Count)
                {
                    dataGridView.Rows[index].Cells[0].Value = 0;
                    dataGridView.Rows[index].Cells[2].Value = 0;
                    dataGridView.Rows[index].Cells[3].Value = 0;
                    dataGridView.Rows[index].Cells[5].Value = 0;
                    dataGridView.Rows[index].Cells[4].Value = 0;
                    dataGridView.Rows[index].Cells[1].Value = 0;
                    index++;
                }
                else
                {
                    dataGridView.Rows[index].Cells[0].Value = records[i].index;
                    dataGridView.Rows[index].Cells[2].Value = records[i].gear;
                    dataGridView.Rows[index].Cells[3].Value = records[i].duration;
                    dataGridView.Rows[index].Cells[5].Value = records[i].resistance;
                    dataGridView.Rows[index].Cells[4].Value = records[i].current.ToString("F1");
                    dataGridView.Rows[index].Cells[1].Value = records[i].testTime;
                    index++;
                }
            }

        }
        #region 请求页面数据
        /// <summary>
        /// Only the current-page part of the label changes; the total after the slash is kept.
        /// </summary>
        private void FirstButton_Click(object sender, EventArgs e)
        {
            //请求数据
            if (records.Count > 0)
            {
                setRecordData(1);
                //记录当前页数改变
                string[] str = nowPageValue.Text.Split('/');
                nowPageValue.Text = "1/" + str[1];
            }
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            //请求数据
            int nowPage;
            // The label has to read "current/total"; both parts are taken from its text.
            string stringValue = nowPageValue.Text.Split('/')[0];
            string totalPageText = nowPageValue.Text.Split('/')[1];
            bool result = int.TryParse(stringValue, out nowPage);
            // Going back needs a current page above 1 and at least one stored record.
            if (result && nowPage > 1 && records.Count > 0)
            {
                setRecordData(nowPage - 1);
                //记录当前页数改变
                nowPageValue.Text = (nowPage - 1).ToString() + "/" + totalPageText;
            }

        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            //请求数据
            int nowPage;
            int total;
            string stringValue = nowPageValue.Text.Split('/')[0];
            string totalPageText = nowPageValue.Text.Split('/')[1];
            bool nowPageResult = int.TryParse(stringValue, out nowPage);
            bool totalPageResult = int.TryParse(totalPageText, out total);
            // Going forward needs both numbers to parse and the current page to be below the
            // total.
            if (nowPageResult && totalPageResult && nowPage < total && records.Count > 0)
            {
                setRecordData(nowPage + 1);
                //记录当前页数改变
                nowPageValue.Text = (nowPage + 1).ToString() + "/" + totalPageText;
            }
        }

        private void LastButton_Click(object sender, EventArgs e)
        {
            //请求数据
            int totalPage;
            string totalPageText = nowPageValue.Text.Split('/')[1];
            bool result = int.TryParse(totalPageText, out totalPage);
            if (result && records.Count > 0)
            {
                // The last page is whatever total the label shows, which the device-info reply set
                // from the used count.
                setRecordData(totalPage);
                nowPageValue.Text = totalPageText + "/" + totalPageText;
            }
        }

        #endregion

        /// <summary>
        /// Export needs an open port and at least one record. The suggested file name carries the
        /// current time, for example export_ plus yyyyMMdd_HHmmss.
        /// </summary>
        private void ExportData_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                MessageBox.Show("请先连接！");
                return;
            }
            if (records.Count <= 0)
            {
                MessageBox.Show("暂无数据！");
                return;
            }
            else
            {
                //当前时间作为默认路径
                string FileName = "export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                ExportToExcel(FileName);
            }

        }

        /// <summary>
        /// Writes a tab-separated text file in the gb2312 encoding, under an .xls or .xlsx name.
        /// There is one header row, then one line per record, and every field, including the last,
        /// is followed by a tab.
        /// </summary>
        public void ExportDataToExcel(string FileName)
        {
            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.Title = "数据导出";
            savedialog.Filter = "Microsoft Office Excel 工作簿(*.xls)|*.xls|Microsoft Office Excel 工作簿(*.xlsx)|*.xlsx";
            savedialog.FilterIndex = 1;
            savedialog.AddExtension = true;
            savedialog.RestoreDirectory = true;
            savedialog.FileName = FileName;

            if (savedialog.ShowDialog() == DialogResult.OK)
            {
                string localPath = savedialog.FileName; //获得文件路径 
                #region 写到表格中
                System.IO.Stream myStream = savedialog.OpenFile();
                System.IO.StreamWriter sw = new System.IO.StreamWriter(myStream, System.Text.Encoding.GetEncoding("gb2312"));
                string str = "";
                try
                {
                    //写标题
                    str += "ID";
                    str += ("	");
                    str += "TestTime";
                    str += ("	");
                    str += "Gear(A)";
                    str += ("	");
                    str += "Duration(S)";
                    str += ("	");
                    str += "CurrentValue(A)";
                    str += ("	");
                    str += "ResistanceValue";
                    str += ("	");
                    sw.WriteLine(str);
                    //写数据
                    for (int j = 0; j < records.Count; j++)
                    {
                        string strline = "";
                        strline += records[j].index.ToString();
                        strline += ("	");
                        strline += records[j].testTime;
                        strline += ("	");
                        strline += records[j].gear.ToString();
                        strline += ("	");
                        strline += records[j].duration.ToString();
                        strline += ("	");
                        strline += records[j].current.ToString();
                        strline += ("	");
                        strline += records[j].resistance;
                        strline += ("	");

                        sw.WriteLine(strline);
                    }
                    sw.Close();
                    myStream.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("导出失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                finally
                {
                    sw.Close();
                    myStream.Close();
                }
                DialogResult dr = MessageBox.Show("导出成功，是否立即打开？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(localPath);
                }

                #endregion
            }
        }

        /// <summary>
        /// Builds a new workbook with one sheet: the header is in row 1 and record j goes to row j
        /// + 2. It is saved to the chosen path, and the user can then open it with the program that
        /// handles that file type.
        /// </summary>
        public void ExportToExcel(string FileName)
        {
            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.Title = "导出数据";
            savedialog.Filter = "Microsoft Office Excel 工作簿(*.xlsx)|*.xlsx";
            savedialog.FilterIndex = 1;
            savedialog.AddExtension = true;
            savedialog.RestoreDirectory = true;
            savedialog.FileName = FileName;

            if (savedialog.ShowDialog() == DialogResult.OK)
            {
                string localPath = savedialog.FileName; //获得文件路径 

                #region 写到表格中
                System.IO.FileInfo file = new System.IO.FileInfo(localPath);

                using (ExcelPackage package = new ExcelPackage())
                {
                    try
                    {
                        // A new workbook replaces the chosen file, so saving over an earlier export
                        // works.
                        ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("Sheet1");
                        worksheet.Cells[1, 1].Value = "ID";
                        worksheet.Cells[1, 2].Value = "TestTime";
                        worksheet.Cells[1, 3].Value = "Gear(A)";
                        worksheet.Cells[1, 4].Value = "Duration(S)";
                        worksheet.Cells[1, 5].Value = "CurrentValue(A)";
                        worksheet.Cells[1, 6].Value = "ResistanceValue";
                        for (int j = 0; j < records.Count; j++)
                        {
                            worksheet.Cells[j + 2, 1].Value = records[j].index.ToString();
                            worksheet.Cells[j + 2, 2].Value = records[j].testTime;
                            worksheet.Cells[j + 2, 3].Value = records[j].gear;
                            worksheet.Cells[j + 2, 4].Value = records[j].duration;
                            // The current is written as text with one decimal place, the same
                            // format as the grid.
                            worksheet.Cells[j + 2, 5].Value = records[j].current.ToString("F1");
                            worksheet.Cells[j + 2, 6].Value = records[j].resistance;
                        }
                        // The used range always includes the header row, so Dimension is set even
                        // though records is never empty here.
                        worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns(); //自动列宽
                        package.SaveAs(file);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("导出失败");
                        return;
                    }
                    DialogResult dr = MessageBox.Show("导出成功，是否立即打开？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(localPath);
                    }
                }

                #endregion
            }
        }

        #endregion

        #region 数据刷新
        /// <summary>
        /// Needs an open port. It resets the counter, the grid and the stored records, then asks
        /// for device info, which reloads everything through the receive chain.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (!serialPort1.IsOpen)
            {
                MessageBox.Show("请先连接！");
                return;
            }
            else
            {
                //清空界面数据
                index = 0;
                ClearDataGridView();
                //清空存储数据
                records.Clear();
                //请求数据
                sendReadDeviceInfo();
            }
        }
        /// <summary>
        /// Puts 0 in every cell of the ten fixed rows; the rows themselves stay.
        /// </summary>
        private void ClearDataGridView()
        {
            // 清空DataGridView
            for (int i = 0; i < 10; i++)
            {
                dataGridView.Rows[i].Cells[0].Value = 0;
                dataGridView.Rows[i].Cells[2].Value = 0;
                dataGridView.Rows[i].Cells[3].Value = 0;
                dataGridView.Rows[i].Cells[5].Value = 0;
                dataGridView.Rows[i].Cells[4].Value = 0;
                dataGridView.Rows[i].Cells[1].Value = 0;
            }
        }
        #endregion
        #region 未使用函数


        private void SystemToolStripStatusLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns each byte into two upper-case hex digits, with the separator only between bytes;
        /// {0x0A, 0xFF} with "-" gives "0A-FF", and null gives an empty string.
        /// </summary>
        public static string BytesToHexString(byte[] bytes, string separator = "")
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            var hex = new StringBuilder(bytes.Length * (2 + separator.Length));
            for (var i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                {
                    hex.Append(separator);
                }
                hex.AppendFormat("{0:X2}", bytes[i]);
            }
            return hex.ToString();
        }
        #endregion
    }
}
