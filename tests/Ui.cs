using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GartaRel.Tests
{
    /// <summary>
    /// Runs each test in its own working directory (where the tool keeps its session file) and
    /// drives the windows on the test's thread.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        private readonly string Home = Environment.CurrentDirectory;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        protected Ui()
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            Environment.CurrentDirectory = Home;
        }

        protected static void Pump(Func<bool> done, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The task's result, pumping the windows' messages meanwhile.</summary>
        protected static T Wait<T>(Task<T> task)
        {
            Wait((Task)task);
            return task.Result;
        }

        protected static void Wait(Task task)
        {
            Pump(() => task.IsCompleted, 35000);
        }

        /// <summary>The tool window, as the main window holds it once shown.</summary>
        protected static FrmGartaRel Start()
        {
            var menu = new FrmMenu();
            menu.Show();
            var tool = Find<FrmGartaRel>(menu, "FrmGartaRel");
            Pump(() => tool.Driver != null, 5000);
            return tool;
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button; act runs on the settings dialog once it shows.</summary>
        protected static void Click(Control parent, string button, Action<FrmGartaRelSetting> act = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            var shown = false;
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<FrmGartaRelSetting>().FirstOrDefault(x => x.Visible);
                if (dlg == null) return;
                timer.Stop();
                shown = true;
                act(dlg);
            };
            if (act != null) timer.Start();
            Find<Button>(parent, button).PerformClick();
            timer.Dispose();
            Assert.True(act == null || shown);
        }
    }
}
