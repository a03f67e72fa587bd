/*
 * Tests the scraping run end to end through the tool window and its WebView2 browser, plus the
 * element lookup helpers and phone formatting. The first test writes GartaRel.json into the
 * per-test directory that Ui sets up, before Start, so the tool loads those targets. Browser work
 * is asynchronous, so the tests pump window messages while they wait.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

namespace GartaRel.Tests
{
    public class ScrapeTests : Ui
    {
        /// <summary>
        /// A file URI to data/lead.html beside the test binaries, so navigation needs no server.
        /// </summary>
        private static readonly string Page = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "lead.html")).AbsoluteUri;

        /// <summary>
        /// The log text the run is expected to write when a lead lacks the element; it is built at
        /// runtime by Module1.SERT and only compared, never parsed.
        /// </summary>
        private static string Missing => global::Module1.SERT("ՙյշժջմգԺ\u0558յբԺՔյծԺ՜յկմվ", 1124074778);

        [Fact]
        public void StartLogsTheMissingElementAndGoesOnToTheNextTarget()
        {
            // Both targets load the same page, and only the "?b" query differs, so the browser's
            // Source shows which target is current.
            var targets = new[] { new LeadTarget { Id = "1", Url = Page, Name = "Toko A" }, new LeadTarget { Id = "2", Url = Page + "?b", Name = "Toko B" } };
            File.WriteAllText("GartaRel.json", JsonConvert.SerializeObject(new { Cfg = new AppSettings(), Targets = targets }));
            var tool = Start();
            Find<Button>(tool, "BtnStart").PerformClick();
            var log = Find<TextBox>(tool, "TxtLog");
            // Pump returns on timeout without failing, so the assertion below is what catches a
            // message that never came.
            Pump(() => log.Text.Contains(Missing), 40000);

            Assert.Contains(Missing, log.Text);
            // A lead without the element is passed over: the run goes on to the next one.
            Assert.Equal(Page + "?b", tool.Browser.WebView.CoreWebView2.Source);
            // Queries the loaded page's single h1 through the driver and reads its innerText.
            Assert.Equal("Toko A", Wait(Wait(tool.Driver.XPathAsync("//h1")).Single().EvaluateFunctionAsync<string>("e => e.innerText")));
            Assert.Equal(2, Find<ProgressBar>(tool, "Progres").Maximum);
            Find<Button>(tool, "BtnStop").PerformClick();
            var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText("GartaRel.json"));
            // Stop saves the session, and the saved log holds exactly three messages, with the
            // missing-element text between two empty ones.
            Assert.Equal(new[] { "", Missing, "" }, saved.Logs.Select(x => x.Message));
            Assert.False(saved.IsProcessing);
            // The second target's wait ends before the window goes.
            Pump(() => log.Text.Split('\n').Count(x => x.Contains(Missing)) == 2, 40000);
        }

        [Fact]
        public void LookupsCountBadSelectorsAndFailedPagesAsNoMatch()
        {
            var tool = Start();
            Wait(tool.Browser.NavigateAndWaitAsync(Page, 5000));
            Assert.NotNull(Wait(WebView2Helper.FindElementSafe(tool.Driver, "//a", true)));
            // An empty XPath yields null after the 300 ms wait rather than an exception, and an
            // absent //table yields an empty list.
            Assert.Null(Wait(WebView2Helper.WaitElementSafe(tool.Driver, "", true, 300)));
            Assert.Empty(Wait(WebView2Helper.WaitElementsSafe(tool.Driver, "//table", true, 300)));

            // none.html is the failed page, and a lookup on it still returns an empty result.
            Wait(tool.Browser.NavigateAndWaitAsync(Page.Replace("lead.html", "none.html"), 5000));
            Assert.Empty(Wait(WebView2Helper.FindElementsSafe(tool.Driver, "//h1", true)));
        }

        [Fact]
        public void PhonesAreFilteredAndFormattedAndResultsKeepOnlyPhonesWhenAsked()
        {
            // With initials "81,82", "812" starts with 81 and gets the "+62" prefix, "712" matches
            // no initial and comes back empty, and empty initials let any number through with a
            // "0" prefix.
            Assert.Equal("+62812", StringHelper.FormatPhone("812", "+{62}", "81,82"));
            Assert.Equal("", StringHelper.FormatPhone("712", "+{62}", "81,82"));
            Assert.Equal("0712", StringHelper.FormatPhone("712", "0", ""));

            // IsSaveOnlyHasPhone makes AddData drop any lead without a Phone.
            var session = new AppSession("GartaRel", "GartaRel", new AppSettings { IsSaveOnlyHasPhone = true });
            var result = new ScrapeResult(session, session.Results);
            result.AddData(new Lead { Name = "no phone" });
            result.AddData(new Lead { Name = "phone", Phone = "+62812" });
            Assert.Equal(new[] { "phone" }, result.Datas.Select(x => x.Name));
        }
    }
}
