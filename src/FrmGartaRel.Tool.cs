using System;
using System.Windows.Forms;
using Mapster;

namespace Obsalin
{
    public partial class FrmGartaRel
    {
        public FrmGartaRel()
        {
            Name = "FrmGartaRel";
            ToolId = "GartaRel";
            ToolName = "GartaRel";
            Account = "GartaRel";
            Text = ToolName;
            BtnStart.Click += BtnStart_Click;
            BtnSettings.Click += BtnSettings_Click;
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            Session.IsProcessing = true;
            // Autosaves every five seconds while running; BtnStop_Click turns this off and saves
            // once more.
            timerSaveSetting.Enabled = true;
            ScrapeDetail();
        }

        private void BtnSettings_Click(object sender, EventArgs e)
        {
            // A copy taken before the dialog edits Session.Cfg; Cancel puts it back so no change
            // survives.
            var cfg = Session.Cfg.Adapt<AppSettings>();
            using (var frm = new FrmGartaRelSetting(Session))
            {
                if (frm.ShowDialog() == DialogResult.OK) SaveSession(false);
                else Session.Cfg = cfg;
            }
        }
    }
}
