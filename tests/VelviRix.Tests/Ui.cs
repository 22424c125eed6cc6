using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using VelviRix.My;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelviRix.Tests
{
    [CollectionDefinition("Window")]
    public class WindowCollection : ICollectionFixture<WindowCleanup>
    {
    }

    public class WindowCleanup : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }
    }

    /// <summary>
    /// Runs every window test on one thread, as the program runs its window, and drives the
    /// window the way a user does. The device stand-in must be on /dev/ttyUSB0.
    /// </summary>
    internal static class Ui
    {
        public const string DevicePort = "/dev/ttyUSB0";
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            ExceptionDispatchInfo failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }

        /// <summary>
        /// The shown main window with the stand-in's port chosen and open.
        /// </summary>
        public static frmMain Window()
        {
            frmMain window = MyProject.Forms.frmMain;
            window.Show();
            Idle(window);
            window.btnScanPorts.PerformClick();
            window.cboComPort.SelectedItem = DevicePort;
            if (window.btnOpenComPort.Enabled)
            {
                window.btnOpenComPort.PerformClick();
            }
            return window;
        }

        /// <summary>
        /// Waits until no frame is in flight; nothing new is sent until the window is pumped again.
        /// </summary>
        public static void Idle(frmMain window)
        {
            Pump(() => !window.ProgressBar1.Available);
        }

        public static void Pump(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out waiting for the window");
        }

        /// <summary>
        /// Answers the next file dialog with FileName: types it into the dialog's name box and
        /// presses the dialog's accept button.
        /// </summary>
        public static void AnswerFileDialog(string FileName)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    ComboBox nameBox = NameBox(form);
                    if (!(form is frmMain) && form.AcceptButton != null && nameBox != null)
                    {
                        timer.Dispose();
                        nameBox.Text = FileName;
                        form.AcceptButton.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes the next window other than the main one, such as a message box; disposing the
        /// timer returned stops the watch.
        /// </summary>
        public static IDisposable DismissMessageBox()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => !(form is frmMain));
                if (box != null)
                {
                    timer.Dispose();
                    box.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Disposes the windows left open and runs pending finalizers while the display is still
        /// there: Mono's controls fail when finalized at exit.
        /// </summary>
        public static void CloseAll()
        {
            Run(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    form.Dispose();
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            });
        }

        private static ComboBox NameBox(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                ComboBox box = control as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    return box;
                }
                box = NameBox(control);
                if (box != null)
                {
                    return box;
                }
            }
            return null;
        }
    }
}
