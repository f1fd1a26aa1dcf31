using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics and one folder: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LSQUERY.Tests
{
    /// <summary>
    /// Form1 shown on the tests' one UI thread, which runs the message loop as Program.Main does, driven from the test's
    /// thread. Mono posts every BackgroundWorker's completion to the thread that first started one, so all the forms
    /// live on one thread; when a form ends the loop (Exit), the thread starts it again for the next test.
    /// </summary>
    public sealed class Running : IDisposable
    {
        public static readonly string TestFolder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Invoke on this control marshals work onto the UI thread.
        /// </summary>
        private static readonly Control ui;

        /// <summary>
        /// Signalled each time a message loop ends, and read by Ended.
        /// </summary>
        private static readonly AutoResetEvent loopEnded = new AutoResetEvent(false);

        static Running()
        {
            var made = new ManualResetEventSlim();
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                // Forces the handle to be created on this thread, since Invoke needs a handle.
                control.CreateControl();
                // Set only once the handle exists, so the static constructor cannot return an ui
                // that cannot take Invoke yet.
                made.Set();
                while (true)
                {
                    // When a form calls Exit, the loop is started again for the next test.
                    Application.Run();
                    loopEnded.Set();
                }
            });
            // A background thread, so the test process can end even though this loop never
            // returns.
            thread.IsBackground = true;
            // STA, as Main's [STAThread] gives the program.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            made.Wait();
            ui = control;
        }

        public Form1 Form { get; private set; }

        public Running(string currentFolder = null)
        {
            Directory.SetCurrentDirectory(currentFolder ?? TestFolder);
            // Clears any Exit left by an earlier test, so Ended sees only this form's.
            loopEnded.Reset();
            Form = (Form1)ui.Invoke((Func<Form1>)(() =>
            {
                var form = new Form1();
                form.Show();
                return form;
            }));
        }

        public T Find<T>(string name) where T : Control
        {
            // Single throws when the name matches no control, or more than one at any depth.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public T OnUI<T>(Func<T> func)
        {
            return (T)ui.Invoke(func);
        }

        public void OnUI(Action action)
        {
            ui.Invoke(action);
        }

        /// <summary>Clicks an item of a tool strip or menu strip, as a user would.</summary>
        public void Click(string strip, params string[] path)
        {
            OnUI(() =>
            {
                ToolStripItem item = Find<ToolStrip>(strip).Items[path[0]];
                foreach (string name in path.Skip(1))
                {
                    item = ((ToolStripMenuItem)item).DropDownItems[name];
                }
                item.PerformClick();
            });
        }

        /// <summary>Waits until the condition, read on the form's thread, holds.</summary>
        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition runs on the UI thread, polled every 100 ms, and throws
            // TimeoutException after the given number of seconds.
            while (!OnUI(condition))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("the condition did not hold in " + seconds + " s");
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>A grid's rows, each as its cells' values joined by tabs.</summary>
        public string[] Rows(string grid)
        {
            return OnUI(() => Find<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join("\t", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value))))
                .ToArray());
        }

        /// <summary>The open form whose type has that name, once it is there.</summary>
        public Form Opened(string typeName)
        {
            Form form = null;
            // Application.OpenForms is read on the UI thread, because WaitFor runs the condition
            // there.
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName)) != null, 30);
            return form;
        }

        /// <summary>Whether the message loop ended, as Program.Main's Application.Run does when the program ends.</summary>
        public bool Ended(int seconds)
        {
            // Returns false when no loop ended within the timeout.
            return loopEnded.WaitOne(TimeSpan.FromSeconds(seconds));
        }

        public void Dispose()
        {
            OnUI(() =>
            {
                // The list is copied first, since closing a form removes it from OpenForms during
                // the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Close();
                }
            });
        }
    }
}
