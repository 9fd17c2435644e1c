using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MSC.Tests
{
    // Each test starts the program as Main does (new Form1: the settings of this project's
    // App.config are read) and opens its windows from the main window's menu.
    public abstract class ProgramTest : IDisposable
    {
        protected readonly Form1 main = new Form1();

        protected ProgramTest()
        {
            main.Show();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        protected T Open<T>(string menu) where T : Form
        {
            Menu(main, menu);
            return Application.OpenForms.OfType<T>().Last();
        }

        // clicks the menu item of that text or name, at any depth of the form's menu
        protected static void Menu(Form form, string item)
        {
            Items(form.MainMenuStrip.Items).First(i => i.Text == item || i.Name == item).PerformClick();
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        // Lets the program's own timers run until done() or the time is up.
        protected static void Wait(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Runs act and answers the modal boxes it opens, as a user would: a file dialog gets
        // file and its Save button, a message box is closed. Returns the message boxes' texts.
        // Boxes without end (a read that calls itself again) stop the station, so that they end.
        protected static List<string> Answer(Action act, string file = null)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add((string)Field(form, "msgbox_text"));
                            form.Close();
                            if (texts.Count > 10)
                            {
                                StationProcess.Running?.Dispose();
                            }
                        }
                        else if (form.GetType().Name == "DialogForm")
                        {
                            object dialog = Field(form, "owner");
                            ((ComboBox)Field(dialog, "fileNameComboBox")).Text = file;
                            ((Button)Field(dialog, "openSaveButton")).PerformClick();
                        }
                    }
                };
                timer.Start();
                act();
            }
            return texts;
        }

        // Mono's own fields of its modal boxes
        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (field != null)
                {
                    return field.GetValue(owner);
                }
            }
        }

        protected static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }
    }

    // The station stand-in of stubs/Station, run as its own process on 127.0.0.1:2055 (the
    // settings' port, and the one DebugLog's "Cancella Log.txt" always uses).
    public sealed class StationProcess : IDisposable
    {
        public static StationProcess Running;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process process;

        public StationProcess(string[] station, string[] remote)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, "station.csv"), station);
            File.WriteAllLines(Path.Combine(Folder, "remote.csv"), remote);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Station.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Folder + "\" 2055")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
            Running = this;
        }

        // Log.txt's entries as the station sends them, on one line
        public string LogLine
        {
            get { return string.Join(" ", File.ReadAllLines(Path.Combine(Folder, "Log.txt"))); }
        }

        // count records of the form "dd/MM/yyyy HH:mm;TEMP;RH;PRESS;UVA;UVB;UVI"
        public static string[] Records(int count, int temp)
        {
            return Enumerable.Range(0, count).Select(i =>
                "18/12/2026 10:" + i.ToString("00") + ";" + (temp + i) + ".5;" + (50 + i) + ".2;" + (1000 + i) + ".1;1." + i.ToString("00") + ";0." + i.ToString("00") + ";" + i).ToArray();
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }

    // A device on 127.0.0.1:2055 that reads one command, answers it with a fixed text and closes
    // the connection: for answers that the station stand-in does not give.
    public sealed class Device : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 2055);

        public Device(string answer)
        {
            listener.Start();
            Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    while (stream.ReadByte() > ' ')
                    {
                    }
                    byte[] bytes = Encoding.ASCII.GetBytes(answer);
                    stream.Write(bytes, 0, bytes.Length);
                }
            });
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
