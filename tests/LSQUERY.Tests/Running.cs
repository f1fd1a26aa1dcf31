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
    /// Form1 run as Program.Main runs it (Application.Run on an STA thread), driven from the test's thread.
    /// </summary>
    public sealed class Running : IDisposable
    {
        public static readonly string TestFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly Thread thread;

        public Form1 Form { get; private set; }

        public Running(string currentFolder = null)
        {
            Directory.SetCurrentDirectory(currentFolder ?? TestFolder);
            var shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!shown.Wait(TimeSpan.FromSeconds(30)))
            {
                throw new TimeoutException("Form1 was not shown");
            }
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public T OnUI<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public void OnUI(Action action)
        {
            Form.Invoke(action);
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

        /// <summary>The open form of that type, once it is there.</summary>
        public Form Opened(Type type)
        {
            Form form = null;
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == type)) != null, 30);
            return form;
        }

        public bool Ended(int seconds)
        {
            return thread.Join(TimeSpan.FromSeconds(seconds));
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                Form.BeginInvoke((Action)(() =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                    {
                        form.Close();
                    }
                    Form.Close();
                }));
                thread.Join(TimeSpan.FromSeconds(30));
            }
        }
    }
}
