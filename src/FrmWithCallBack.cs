using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// A tool window: its session, results and log, the embedded browser, and Start, Stop and Settings.
    /// </summary>
    public class FrmWithCallBack : Form
    {
        /// <summary>
        /// Replaced by Session.Logs on Load; lines added before then are never saved.
        /// </summary>
        private List<Log> logs = new List<Log>();

        protected Button BtnStart;
        protected Button BtnStop;
        protected Button BtnSettings;
        protected Label LblStatus;
        protected TextBox TxtLog;
        protected ProgressBar Progres;
        protected Timer timerSaveSetting;

        public FrmWithCallBack()
        {
            CT ct = BaseConfig<CT>.Current;
            BtnStart = new Button { Name = "BtnStart", Text = ct.Start };
            BtnStop = new Button { Name = "BtnStop", Text = ct.Stop };
            BtnSettings = new Button { Name = "BtnSettings", Text = ct.Settings };
            LblStatus = new Label { Name = "LblStatus", AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.AddRange(new Control[] { BtnStart, BtnStop, BtnSettings, LblStatus });
            Progres = new ProgressBar { Name = "Progres", Dock = DockStyle.Top, Height = 16 };
            TxtLog = new TextBox { Name = "TxtLog", Dock = DockStyle.Bottom, Height = 160, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Browser.WebView.Dock = DockStyle.Fill;
            // Docked controls are laid out from the end of Controls, so the buttons take the top
            // edge, the progress bar sits under them, the log takes the bottom and the browser
            // fills the rest.
            Controls.AddRange(new Control[] { Browser.WebView, TxtLog, Progres, buttons });
            ClientSize = new Size(900, 600);

            // Autosave period of 5000 ms; enabled by Start, disabled by Stop.
            timerSaveSetting = new Timer { Interval = 5000 };
            timerSaveSetting.Tick += (s, e) => SaveSession(false);
            BtnStop.Click += BtnStop_Click;
            Load += FrmWithCallBack_Load;
        }

        public AppSession Session { get; set; }
        public ScrapeResult Result { get; set; }
        public BrowserHost Browser { get; } = new BrowserHost();
        public WebView2DevToolsContext Driver { get; set; }
        public string ToolId { get; set; }
        public string ToolName { get; set; }
        public string Account { get; set; }
        public bool IsDevelopment => Debugger.IsAttached;

        /// <summary>
        /// Relative to the current directory, not the executable's folder; ToolName "GartaRel"
        /// gives GartaRel.json, the file the tests read.
        /// </summary>
        private string SessionPath => Path.Combine(Environment.CurrentDirectory, ToolName + ".json");

        private async void FrmWithCallBack_Load(object sender, EventArgs e)
        {
            // The saved session is loaded whole; only when the file is absent do default settings
            // apply.
            Session = File.Exists(SessionPath)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionPath))
                : new AppSession(ToolId, ToolName, new AppSettings());
            // From here AddLog appends to the session's own list, so SaveSession stores every
            // line.
            logs = Session.Logs;
            Result = new ScrapeResult(Session, Session.Results);
            // CoreWebView2 is null until this completes, and Driver stays null until the next
            // line.
            await Browser.WebView.EnsureCoreWebView2Async();
            Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            StopScrape();
            timerSaveSetting.Enabled = false;
            SaveSession(false);
        }

        private void OnUi(Action action)
        {
            // Invoke blocks the calling thread until the UI thread has run the action.
            if (InvokeRequired) Invoke(action); else action();
        }

        /// <summary>
        /// Keeps a log line; show also writes it to the log box.
        /// </summary>
        public void AddLog(string message, string type, bool show)
        {
            var log = new Log { Time = DateTime.Now, Type = type, Message = message };
            logs.Add(log);
            // Every line is kept for the session file; show only decides whether it also appears
            // in TxtLog.
            if (show) OnUi(() => TxtLog.AppendText($"{log.Time:HH:mm:ss} [{type}] {message}{Environment.NewLine}"));
        }

        public void ShowWaiting(int seconds)
        {
            OnUi(() => LblStatus.Text = seconds + " " + BaseConfig<CT>.Current.Seconds);
        }

        public void ShowSuccessDialog(string message, bool success)
        {
            OnUi(() => MessageBox.Show(this, message, ToolName, MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Warning));
        }

        public void StopScrape()
        {
            // Only clears the flag; the autosave timer and the final save are left to
            // BtnStop_Click.
            Session.IsProcessing = false;
        }

        /// <summary>
        /// Writes the session, its results and log included, to the session file (every caller passes false).
        /// </summary>
        public void SaveSession(bool show)
        {
            // Results and log go into the session first so the file holds them; show is not used
            // here.
            Session.SetData(Result.Datas, logs);
            File.WriteAllText(SessionPath, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }
    }
}
