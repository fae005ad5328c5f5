using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;

// One collection, so that every test runs on the one thread that holds the forms.
[assembly: Xunit.CollectionBehavior(Xunit.CollectionBehavior.CollectionPerAssembly)]

namespace Tests
{
    /// <summary>Reaches Form1's private controls, fields and handlers as the program joins them.</summary>
    static class App
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        /// <summary>A fresh Form1, statics as at start, loaded and shown; timer1 is ticked by hand.</summary>
        public static Form1 Start()
        {
            if (Form1.arm_port.IsOpen) Form1.arm_port.Close();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // The last test's fonts and brushes are let go here, not on the finalizer thread
            // while this one draws: fontconfig is not safe across threads.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            typeof(Form1).TypeInitializer.Invoke(null, null);
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            Get<System.Windows.Forms.Timer>(form, "timer1").Stop();
            return form;
        }

        /// <summary>A started Form1 that has found the tester and shows a burst test's analysis.</summary>
        public static Form1 Burst()
        {
            var form = Start();
            Tick(form);
            C<Button>(form, "button19").PerformClick();
            AwaitShot(form);
            return form;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)Field(o, name).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            Field(o, name).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        /// <summary>An event handler of Form1's, called as its control would call it.</summary>
        public static void Handle(object o, string name)
        {
            Call(o, name, null, EventArgs.Empty);
        }

        public static T C<T>(Form form, string name) where T : Control
        {
            return Get<T>(form, name);
        }

        public static void Tick(Form1 form, int times = 1)
        {
            for (int i = 0; i < times; i++) Handle(form, "timer1_Tick_2");
        }

        /// <summary>Runs timer3 until the shot's reply is read and analysed, or the time is out.</summary>
        public static void AwaitShot(Form1 form, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (Get<System.Windows.Forms.Timer>(form, "timer3").Enabled && DateTime.Now < end)
            {
                Handle(form, "timer3_Tick");
                Thread.Sleep(100);
            }
        }

        static FieldInfo Field(object o, string name)
        {
            return o.GetType().GetField(name, All) ?? typeof(Form1).GetField(name, All);
        }
    }

    /// <summary>Answers the message boxes and file dialogs that open while it lives.</summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FileName;
        public string Offered;
        readonly List<Form> handled = new List<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Texts.Add((string)text.GetValue(f));
                        f.DialogResult = Answer;
                    }
                    else if (f.GetType().Name == "DialogForm" && !handled.Contains(f))
                    {
                        handled.Add(f);
                        var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        var names = (Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        Offered = names.Text;
                        if (FileName == null) f.DialogResult = DialogResult.Cancel;
                        else
                        {
                            names.Text = FileName;
                            var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                            // Clicked from the message loop, so that this timer ticks on in the dialogs it opens.
                            f.BeginInvoke((Action)open.PerformClick);
                        }
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>The tester stand-in of stubs/, started on /dev/ttyUSB0 for one test.</summary>
    sealed class Tester : IDisposable
    {
        readonly Process process;
        public readonly List<string> Commands = new List<string>();

        public Tester(string options = "")
        {
            process = Process.Start(new ProcessStartInfo("python3", "-u " + Path.Combine(App.Root, "stubs/tester.py") + " " + options)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("tester on")) throw new Exception("tester stand-in did not start");
            new Thread(() =>
            {
                while ((line = process.StandardOutput.ReadLine()) != null) lock (Commands) Commands.Add(line);
            }) { IsBackground = true }.Start();
        }

        public bool Got(string command)
        {
            lock (Commands) return Commands.Contains(command);
        }

        public void Volts(double volts)
        {
            process.StandardInput.WriteLine("volts " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            process.StandardInput.Flush();
            Thread.Sleep(200);
        }

        /// <summary>Stops the stand-in where it is, so that it answers nothing more.</summary>
        public void Freeze()
        {
            Process.Start("kill", "-STOP " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            if (Form1.arm_port.IsOpen) Form1.arm_port.Close();
            process.Kill();
            process.WaitForExit();
            File.Delete("/dev/ttyUSB0");
        }
    }
}
