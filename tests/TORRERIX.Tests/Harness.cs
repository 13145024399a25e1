/*
 * Drives the program's form from the test thread and supplies the serial peer it talks to. Window
 * shows the form and, on a 50 ms timer, answers each other open form once: message boxes are
 * logged to Messages and answered No, and anything else is treated as the save dialog and filled
 * with SavePath. Device runs the Python stub on a temporary CSV, and Peer opens a raw
 * pseudo-terminal. Both put a link at Window.Link, so the program finds its port at the same path
 * either way. Tests declare the Device or Peer outside the Window, so the Window closes the port
 * before the link disappears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORRERIX.Tests
{
    /// <summary>The program's window, shown, with its modal dialogs answered by the test.</summary>
    sealed class Window : IDisposable
    {
        public const string Link = "/dev/ttyUSB9";
        /// <summary>
        /// Form resolves to the program's own form in the enclosing TORRERIX namespace, which is
        /// why the dialog code spells out System.Windows.Forms.Form.
        /// </summary>
        public readonly Form Form = new Form();
        public readonly List<string> Messages = new List<string>();
        /// <summary>Typed into the save dialog.</summary>
        public string SavePath;
        /// <summary>
        /// A Windows Forms timer ticks only while this thread pumps messages, that is inside
        /// WaitFor, Pump or a modal dialog's own loop, which is where dialogs need answering.
        /// </summary>
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Remembers dialogs already handled, so a dialog that stays open across several ticks is
        /// answered only once.
        /// </summary>
        readonly HashSet<System.Windows.Forms.Form> answered = new HashSet<System.Windows.Forms.Form>();

        public Window()
        {
            // As on Windows under a debugger: a control touched off its own thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            answerer.Tick += (s, e) => AnswerDialogs();
            answerer.Start();
            Form.Show();
            Pump(100);
        }

        void AnswerDialogs()
        {
            // Snapshotted with ToList, because answering a dialog can close it and change
            // OpenForms while the loop runs.
            foreach (var dialog in Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
            {
                if (dialog == Form || !answered.Add(dialog))
                {
                    continue;
                }
                // Mono's message box keeps its text in a private field; every one is answered No.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    lock (Messages)
                    {
                        Messages.Add((string)text.GetValue(dialog));
                    }
                    // Queued with BeginInvoke so that the result is set on the thread that owns
                    // the box, which may be the receive thread rather than this one.
                    dialog.BeginInvoke(new Action(() => dialog.DialogResult = DialogResult.No));
                }
                else
                {
                    // The file name box is found as the first combo box whose text starts with
                    // "export_"; pressing the accept button then saves to SavePath.
                    All(dialog).OfType<ComboBox>().First(box => box.Text.StartsWith("export_")).Text = SavePath;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            }
        }

        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));

        /// <summary>
        /// Searches all nested controls; Single throws unless exactly one control has that name.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public void Click(string name) => Get<Button>(name).PerformClick();

        public string Text(string name) => Get<Control>(name).Text;

        public string Cell(int row, int column) =>
            Convert.ToString(Get<DataGridView>("dataGridView").Rows[row].Cells[column].Value);

        public string[] Row(int row) => Enumerable.Range(0, 6).Select(column => Cell(row, column)).ToArray();

        public bool Said(string message)
        {
            return WaitFor(() => { lock (Messages) { return Messages.Contains(message); } });
        }

        /// <summary>Picks the test's link in 串口 and presses 连接; the port is open when this returns.</summary>
        public void Connect()
        {
            Get<ComboBox>("comports").SelectedItem = Link;
            Click("ConnectionButton");
        }

        /// <summary>Connects to a stand-in device holding Jobs.Twelve and waits until all twelve records are in.</summary>
        public void ConnectAndLoad()
        {
            Connect();
            // Ten rows make a page, so "10" in the tenth row means the first page is full; the
            // extra pump lets the last two records arrive as well.
            Assert.True(WaitFor(() => Text("ConnectionButton") == "断开" && Cell(9, 0) == "10"));
            Pump(300);
        }

        /// <summary>
        /// Returns false on timeout instead of throwing, so callers assert the result. DoEvents
        /// keeps the form's messages, timers and invokes running while the calling thread waits.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// The condition is never true, so this simply pumps messages for the whole period.
        /// </summary>
        public static void Pump(int milliseconds) => WaitFor(() => false, milliseconds);

        public void Dispose()
        {
            // The port is closed the program's way first, so the receive thread never meets a disposed port.
            if (Text("ConnectionButton") == "断开")
            {
                Click("ConnectionButton");
                WaitFor(() => Text("ConnectionButton") == "连接");
            }
            answerer.Stop();
            Form.Dispose();
        }
    }

    /// <summary>stubs/device on a CSV of the test's own, linked as Window.Link.</summary>
    sealed class Device : IDisposable
    {
        public const string Header = "number,year,month,day,hour,minute,gear,duration,unit,current,resistance";
        readonly Process process;

        public Device(IEnumerable<string> records)
        {
            // The CSV holds Header followed by one line per record.
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, new[] { Header }.Concat(records));
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "device")))
            {
                // BaseDirectory ends with a slash, and GetDirectoryName on that would only drop
                // the slash. Trimming first makes each step go up one folder, so .../bin/Debug/
                // becomes .../bin.
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            process = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(root, "stubs", "device")}\" \"{csv}\" {Window.Link}") { UseShellExecute = false });
            // Waits up to five seconds for the stub to create its link before any Window looks for
            // ports.
            Assert.True(Window.WaitFor(() => File.Exists(Window.Link)));
        }

        [DllImport("libc")]
        static extern int kill(int pid, int signal);

        public void Dispose()
        {
            // SIGTERM, so that the device removes its link.
            kill(process.Id, 15);
            process.WaitForExit(5000);
        }
    }

    /// <summary>A raw pseudo-terminal linked as Window.Link, from which a test sends frames of its own.</summary>
    sealed class Peer : IDisposable
    {
        [DllImport("libc")]
        static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, IntPtr window);
        [DllImport("libc")]
        static extern IntPtr ttyname(int fd);
        [DllImport("libc")]
        static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")]
        static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")]
        static extern int symlink(string target, string link);
        [DllImport("libc")]
        static extern IntPtr write(int fd, byte[] data, IntPtr count);
        [DllImport("libc")]
        static extern int close(int fd);

        readonly int master, slave;

        public Peer()
        {
            // The program opens the slave end through the link, and the test writes to the master
            // end.
            openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            // An opaque buffer that is passed only between tcgetattr, cfmakeraw and tcsetattr; the
            // test never reads it.
            var termios = new byte[64];
            tcgetattr(slave, termios);
            // Raw mode turns off echo, line buffering and byte translation, so frame bytes such as
            // 0xFF reach the program unchanged.
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            // symlink fails if the path already exists, so any earlier link is removed first.
            File.Delete(Window.Link);
            symlink(Marshal.PtrToStringAnsi(ttyname(slave)), Window.Link);
        }

        /// <summary>FF, total length, command, data and the frame's CRC.</summary>
        public static byte[] Frame(byte command, byte[] data)
        {
            // The length byte counts the whole frame: header, length, command, data and CRC. Two
            // data bytes therefore give 6.
            var frame = new byte[] { 0xFF, (byte)(data.Length + 4), command }.Concat(data).ToList();
            // The CRC covers every byte before it, the 0xFF header included.
            frame.Add(CRC8Checker.getCRC8(frame.ToArray()));
            return frame.ToArray();
        }

        public void Send(byte[] frame) => write(master, frame, (IntPtr)frame.Length);

        public void Dispose()
        {
            File.Delete(Window.Link);
            close(master);
            close(slave);
        }
    }
}
