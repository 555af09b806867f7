using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Push2Linux.Tests
{
    /// <summary>
    /// Runs the real Form1 as Program does, on an STA thread of its own, and works its controls by
    /// name. The test host's settings come from testhost.sh.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        public static readonly string TestHost = Setting("TEST_HOST");
        public static readonly string TestUser = Setting("TEST_USER");
        public static readonly string TestPassword = Setting("TEST_PASSWORD");
        public static readonly string TestHome = "/home/" + TestUser;

        public readonly Form1 Form;
        readonly Thread thread;

        public FormDriver()
        {
            var shown = new ManualResetEvent(false);
            Form1 form = null;
            thread = new Thread(() =>
            {
                form = new Form1();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(30000), "the window did not open");
            Form = form;
        }

        static string Setting(string name)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testhost.sh");
            return File.ReadAllLines(script).First(line => line.StartsWith(name + "=")).Substring(name.Length + 1);
        }

        public Control Find(string name)
        {
            return Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Sets controls by name, in pairs of a name and a value: a bool ticks a check box, a string
        /// is typed as text.
        /// </summary>
        public void Set(params object[] namesAndValues)
        {
            Form.Invoke((MethodInvoker)(() =>
            {
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    Control control = Find((string)namesAndValues[i]);
                    if (namesAndValues[i + 1] is bool)
                    {
                        ((CheckBox)control).Checked = (bool)namesAndValues[i + 1];
                    }
                    else
                    {
                        control.Text = (string)namesAndValues[i + 1];
                    }
                }
            }));
        }

        public bool Enabled(string name)
        {
            return (bool)Form.Invoke((Func<bool>)(() => Find(name).Enabled));
        }

        public string Status
        {
            get { return (string)Form.Invoke((Func<string>)(() => Find("tbStatus").Text)); }
        }

        /// <summary>
        /// Presses Deploy and waits, with a bound, until the run is done; returns the status box.
        /// </summary>
        public string Deploy(int seconds = 60)
        {
            Form.Invoke((MethodInvoker)(() => ((Button)Find("btnDeploy")).PerformClick()));
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Status.Contains("[ALL DONE]") && DateTime.Now < end)
            {
                Thread.Sleep(200);
            }
            return Status;
        }

        /// <summary>
        /// Closes the message boxes that are open, and returns how many there were.
        /// </summary>
        public int CloseMessageBoxes()
        {
            var boxes = Application.OpenForms.Cast<Form>().Where(form => form != Form).ToList();
            foreach (Form box in boxes)
            {
                box.Invoke((MethodInvoker)box.Close);
            }
            return boxes.Count;
        }

        public void Dispose()
        {
            CloseMessageBoxes();
            Form.Invoke((MethodInvoker)Form.Close);
            thread.Join(10000);
        }
    }
}
