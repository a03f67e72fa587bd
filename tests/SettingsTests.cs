/*
 * Tests the settings dialog, mostly as opened by the tool window's BtnSettings. Ui.Click drives it
 * from a timer because the dialog is modal. OK writes the values to GartaRel.json so that a fresh
 * tool shows them again, while Cancel or a rejected interval leaves the config as it was and
 * writes no file. Two more tests open the dialog directly to check the phone preview and the
 * fallback for blank intervals.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

namespace GartaRel.Tests
{
    public class SettingsTests : Ui
    {
        [Fact]
        public void OkStoresTheSettingsThatTheToolShowsAgainAfterARestart()
        {
            // The dialog blocks inside PerformClick, so this lambda runs from Click's timer while
            // the dialog is open.
            Click(Start(), "BtnSettings", dlg =>
            {
                Find<ComboBox>(dlg, "PhoneFormat").SelectedIndex = 1;
                Find<TextBox>(dlg, "Username").Text = "alice";
                Find<TextBox>(dlg, "Password").Text = "s3cret";
                Find<CheckBox>(dlg, "IsSaveOnlyHasPhone").Checked = true;
                Find<TextBox>(dlg, "IntervalDetailMin").Text = "7";
                // The trailing comma is trimmed on save, as the check after the restart expects
                // "a.com,b.com".
                Find<TextBox>(dlg, "FilterUrls").Text = "a.com,b.com,";
                Find<Button>(dlg, "btnOK").PerformClick();
            });
            // The password does not appear as plain text in the session file, yet it comes back
            // after the restart.
            Assert.DoesNotContain("s3cret", File.ReadAllText("GartaRel.json"));
            // Disposes the first open form, so the second Start builds a new tool that reads the
            // saved file.
            Application.OpenForms[0].Dispose();

            Click(Start(), "BtnSettings", dlg =>
            {
                // Index 1 of PhoneFormat shows as "{62}".
                Assert.Equal("{62}", Find<ComboBox>(dlg, "PhoneFormat").Text);
                Assert.Equal("alice", Find<TextBox>(dlg, "Username").Text);
                Assert.Equal("s3cret", Find<TextBox>(dlg, "Password").Text);
                Assert.True(Find<CheckBox>(dlg, "IsSaveOnlyHasPhone").Checked);
                Assert.Equal("7", Find<TextBox>(dlg, "IntervalDetailMin").Text);
                Assert.Equal("a.com,b.com", Find<TextBox>(dlg, "FilterUrls").Text);
                // The tab caption comes from the current BaseConfig<CT> strings.
                Assert.Equal(BaseConfig<CT>.Current.Options, Find<TabPage>(dlg, "TabOptions").Text);
                Find<Button>(dlg, "btnCancel").PerformClick();
            });
        }

        [Fact]
        public void CancelAndABadIntervalLeaveTheSettingsAsTheyWere()
        {
            var tool = Start();
            // A JSON snapshot of the config, compared after both dialogs close.
            var before = JsonConvert.SerializeObject(tool.Session.Cfg);
            Click(tool, "BtnSettings", dlg =>
            {
                Find<CheckBox>(dlg, "IsSaveOnlyHasPhone").Checked = true;
                Find<ComboBox>(dlg, "PhoneFormat").SelectedIndex = 1;
                Find<Button>(dlg, "btnCancel").PerformClick();
            });
            // Set to the modal box that OK raises for the non-numeric interval.
            Form message = null;
            Click(tool, "BtnSettings", dlg =>
            {
                Find<TextBox>(dlg, "Username").Text = "bob";
                Find<TextBox>(dlg, "IntervalDetailMin").Text = "x";
                // The box is modal and blocks PerformClick, so this timer finds any modal form
                // other than the dialog, records it and closes it.
                var timer = new Timer { Interval = 200, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    var found = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != dlg && x.Modal);
                    if (found == null) return;
                    message = found;
                    found.Close();
                };
                Find<Button>(dlg, "btnOK").PerformClick();
                timer.Dispose();
                // If validation kept the dialog open, Cancel closes it so that Click can return.
                if (dlg.Visible) Find<Button>(dlg, "btnCancel").PerformClick();
            });
            Assert.NotNull(message);
            Assert.Equal(before, JsonConvert.SerializeObject(tool.Session.Cfg));
            // Nothing was saved, so "bob" is lost and no session file exists.
            Assert.False(File.Exists("GartaRel.json"));
        }

        [Fact]
        public void PreviewFollowsFormatAndInitials()
        {
            // Built without the tool window and shown modeless, so its handlers run while the test
            // continues.
            var dlg = new FrmGartaRelSetting(new AppSession("GartaRel", "GartaRel", new AppSettings()));
            dlg.Show();
            var info = Find<Label>(dlg, "FilterPhoneInitialInfo");
            Find<ComboBox>(dlg, "PhoneFormat").SelectedIndex = 0;
            // Spaces are stripped from the typed initials.
            Find<TextBox>(dlg, "FilterPhoneInitial").Text = "8 1, 82";
            Assert.Equal("81,82", Find<TextBox>(dlg, "FilterPhoneInitial").Text);
            // With format index 0, the preview lists each initial after 62, followed by the CT
            // PhoneInitial text; index 2 leaves the initials bare.
            Assert.Equal("6281揃,6282揃，" + BaseConfig<CT>.Current.PhoneInitial, info.Text);
            Find<ComboBox>(dlg, "PhoneFormat").SelectedIndex = 2;
            Assert.Equal("81揃,82揃，" + BaseConfig<CT>.Current.PhoneInitial, info.Text);
        }

        [Fact]
        public void BlankIntervalsFallBackOnOk()
        {
            var session = new AppSession("GartaRel", "GartaRel", new AppSettings());
            var dlg = new FrmGartaRelSetting(session);
            dlg.Show();
            foreach (var name in new[] { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" })
                Find<TextBox>(dlg, name).Text = "";
            Find<Button>(dlg, "btnOK").PerformClick();
            var cfg = session.Cfg;
            // Blank fields fall back to 5–9 for the list, 10–20 for the next page and 10–30 for
            // details.
            Assert.Equal(new[] { 5, 9, 10, 20, 10, 30 },
                new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
        }
    }
}
