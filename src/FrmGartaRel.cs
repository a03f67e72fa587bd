/*
 * Scrapes contact details for every lead in the session's target list using the form's embedded
 * WebView2 browser, storing each new lead in the result set. For each lead it opens the listing
 * page, reads the name, link, photo, address, phones, rating and reviews. When a link is present
 * it then opens the linked detail page for email, website and another phone field. Every field's
 * selector comes from App.ProsesCode, with a built-in fallback when that returns empty. Leads
 * whose id or phone already appears in Result.Datas are dropped as duplicates; the others are
 * removed from Session.Targets, added to Result and saved. After the loop the run is stopped,
 * saved, given up to ten seconds for results to finish processing, and reported as complete.
 */
using AngleSharp.Dom;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmGartaRel : FrmWithCallBack
    {
        /// <summary>
        /// Declared async void, so callers cannot await it or observe its failures; the catch block
        /// is the only error handling. The run ends when the loop finishes, when
        /// Session.IsProcessing turns false, or on the first exception.
        /// </summary>
        public async void ScrapeDetail()
        {
            // Step records the last stage reached so the catch block can log where a failure
            // happened. The values are not strictly increasing: 16, 17 and 19 are each set at two
            // different places.
            var Step = 0;
            Session.LastProcess = global::Module1.SERT("", 1261227767);
            // Holds the listing URL of the most recent lead; after the loop the browser is sent
            // back to it.
            var LastUrl = "";
            try
            {
                Step = 1;
                var Index = 0;
                var Total = Session.Targets.Count;
                // Invoke runs the progress bar change on the form's thread. Maximum is the target
                // count taken once at the start, before any targets are removed.
                Invoke(new Action(() => { Progres.Value = 0; Progres.Maximum = Total; }));
                Step = 2;
                // The loop runs over a copy because Session.Targets is changed by RemoveAll inside
                // the loop, and changing a List<T> while a foreach enumerates it throws.
                var Datas = Session.Targets.ToList();
                foreach (var lead in Datas)
                {
                    // Returning here skips StopScrape, the final save and the completion message;
                    // those run only after the loop ends normally.
                    if (!Session.IsProcessing) return;
                    Step = 3;
                    // Mapster's Adapt builds a new Lead from the target, so the fields filled
                    // below are set on that new object.
                    var Dt = lead.Adapt<Lead>();
                    Index++;
                    LastUrl = Dt.Url;

                    AddLog(string.Format(global::Module1.SERT("", 10517045), BaseConfig<CT>.Current.GetDetail, Index, Total, Dt.Name), global::Module1.SERT("뺙뺾뺶뺿", 861126352), true);
                    // Opens the lead's listing page and waits up to 30000 ms for navigation.
                    await Browser.NavigateAndWaitAsync(Dt.Url, 30000);

                    if (!Session.IsProcessing) return;
                    Step = 5;
                    var detailUrl = "";
                    // ExtId is cleared so that the id can only come from this page's link or from
                    // the fallback chain further down.
                    Dt.ExtId = null;
                    Dt.Category = Session.Category;
                    Step = 6;
                    // In development mode, App.IsiListKode is called with the tool id, 301 and two
                    // strings before each selector is looked up. The same pattern repeats for
                    // every field below.
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId,301, global::Module1.SERT("堦堫堮堯堸堦堫堮堫堤堼堫堬堨堮堪堡堤", 272468821), global::Module1.SERT("", 2035586395));
                    }
                    // Every selector follows the same rule: the configured value from
                    // App.ProsesCode is used, and the hard-coded value is used only when that one
                    // is null or empty.
                    var SelectorContainer = App.ProsesCode(ToolId, global::Module1.SERT("", 1751612242));
                    if (SelectorContainer.IsNullOrEmpty())
                        SelectorContainer = global::Module1.SERT("", 257609726);
                    // Waits up to 30000 ms for the container element. The name, link, image and
                    // first phone are searched inside it; the other fields are searched across the
                    // whole page.
                    var container = await WebView2Helper.WaitElementSafe(Driver, SelectorContainer, true, 30000);
                    if (container == null)
                    {
                        AddLog(global::Module1.SERT("ՙյշժջմգԺ\u0558յբԺՔյծԺ՜յկմվ", 1124074778), global::Module1.SERT("", 117613264), true);
                        // continue skips the rest of the lead, including the progress bar step and
                        // the random wait at the end of the loop, so a missing container moves
                        // straight on to the next lead.
                        continue;
                    }

                    // A script is run against the container before any field is read from it.
                    await container.EvaluateFunctionAsync(global::Module1.SERT("ᄢᅧᅺᅹᅧᄢᅩᄴᄤᄵᄨᄫᄫᄎᄩᄳᄨᄑᄮᄢᄰᅯᅮ", 195891527));

                    Step = 7;
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId,301, global::Module1.SERT("ᗁᗣᗲᗂᗣᗲᗧᗯᗪᗙᗈᗧᗫᗣ", 418977158), global::Module1.SERT("", 1639403641));
                    }
                    var SelectorName = App.ProsesCode(ToolId, global::Module1.SERT("", 810365022));
                    if (SelectorName.IsNullOrEmpty())
                        SelectorName = global::Module1.SERT("", 1467593411);
                    // XPathAsync searches relative to the container. Only the first match is read,
                    // and Name keeps its mapped value when nothing matches.
                    var gpName = await container.XPathAsync(SelectorName);
                    if (gpName.Length > 0)
                        Dt.Name = await gpName.First().EvaluateFunctionAsync<string>(global::Module1.SERT("", 854674051), gpName.First());
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId,301, global::Module1.SERT("", 1336634393), global::Module1.SERT("", 1965023171));
                    }
                    var SelectorLink = App.ProsesCode(ToolId, global::Module1.SERT("", 508652657));
                    if (SelectorLink.IsNullOrEmpty())
                        SelectorLink = global::Module1.SERT("╫╪╪┶┵┤┫┞┦┪┫┱┤┬┫┶╭┅┦┩┤┶┶╩╢┷┠┩╨┷┤┱┬┫┢╢╬┘╪╫╫", 704062789);
                    var gpLink = await container.XPathAsync(SelectorLink);
                    // The do … while(false) block runs once. Each break inside it abandons the
                    // rest of this lead: nothing is stored and the progress bar does not advance,
                    // but the wait at the end of the loop still runs.
                    do
                    {
                        if (gpLink.Length > 0)
                        {
                            detailUrl = await gpLink.First().EvaluateFunctionAsync<string>(global::Module1.SERT("㏘㏙㏛㐜㐑㏘㏙㏛㐌", 1357501369), gpLink.First());
                            // An empty link value ends this lead right away, so the lead is not
                            // stored.
                            if (string.IsNullOrEmpty(detailUrl))
                                break;
                            // The last segment of the link after '/' becomes ExtId; for example,
                            // ".../shop/4821" gives "4821". A link ending in '/' gives an empty
                            // ExtId, which the fallback chain replaces later only when a detail
                            // page is visited.
                            var UrlParts = detailUrl.Split(new char[] { '/' });
                            if (UrlParts.Length > 0)
                            {
                                Dt.ExtId = UrlParts.Last();
                                // This first duplicate check compares ExtId with stored results
                                // that have a non-null ExtId.
                                var DataFind = Result.Datas.Where(x =>
                                {
                                    if (x.ExtId == null) return false;
                                    return (x.ExtId == Dt.ExtId);
                                }).FirstOrDefault();
                                if (DataFind != null)
                                {
                                    AddLog(string.Format(global::Module1.SERT("", 813495170), Step, Dt.Url, BaseConfig<CT>.Current.DuplicateData), global::Module1.SERT("滯滈滀滉", 1522953894), true);
                                    // The duplicate is also removed from the pending targets,
                                    // matching the target's Id against ExtId, so a later run does
                                    // not queue it again.
                                    Session.Targets.RemoveAll(x => x.Id == Dt.ExtId);
                                    break;
                                }
                            }
                        }

                        Step = 9;
                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("", 289659873), global::Module1.SERT("", 1589679641));
                        }
                        var SelectorImage = App.ProsesCode(ToolId, global::Module1.SERT("䷉䷫䷺䷊䷫䷺䷯䷧䷢䷑䷇䷣䷯䷩䷫", 346115470));
                        if (SelectorImage.IsNullOrEmpty())
                            SelectorImage = global::Module1.SERT("", 1343200796);
                        // The photo is taken from the first match only; Photo keeps its mapped
                        // value when nothing matches.
                        var gpImage = await container.XPathAsync(SelectorImage);
                        if (gpImage.Length > 0)
                            Dt.Photo = await gpImage[0].EvaluateFunctionAsync<string>(global::Module1.SERT("", 389181412), gpImage[0]);

                        Step = 11;
                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("", 2138890238), global::Module1.SERT("", 1636814011));
                        }
                        var SelectorCity = App.ProsesCode(ToolId, global::Module1.SERT("．Ｌ］－Ｌ］Ｈ＠Ｅ６＊＠］Ｐ", 241106761));
                        if (SelectorCity.IsNullOrEmpty())
                            SelectorCity = global::Module1.SERT("", 985517198);
                        // FindElementSafe searches the whole page through Driver, not the
                        // container. City and Address both receive the same full text.
                        var tbtCity = await WebView2Helper.FindElementSafe(Driver, SelectorCity, true);
                        if (tbtCity != null)
                        {
                            var CompleteAddress = await tbtCity.EvaluateFunctionAsync<string>(global::Module1.SERT("", 507767001), tbtCity);
                            Dt.City = CompleteAddress;
                            Dt.Address = CompleteAddress;
                            if (IsDevelopment)
                            {
                                App.IsiListKode(ToolId,301, global::Module1.SERT("", 379031202), global::Module1.SERT("", 660747732));
                            }
                            var SelectorPostal = App.ProsesCode(ToolId, global::Module1.SERT("ὗήὤὔήὤάόὼ\u1F4Fὀ\u1F7Fὣὤάὼ", 1790975760));
                            if (SelectorPostal.IsNullOrEmpty())
                                SelectorPostal = global::Module1.SERT("㍪㍪㌡㌬㌳㌞㌦㌪㌫㌱㌤㌬㌫㌶㍭㌅㌦㌩㌤㌶㌶㍩㍢㌡㌠㌤㌩㌠㌷㍨㌬㌫㌣㌪㍨㌶㌱㌷㌠㌠㌱㍢㍬㌘㍪㌣㌪㌩㌩㌪㌲㌬㌫㌢㍨㌶㌬㌧㌩㌬㌫㌢㍿㍿㌡㌬㌳", 690828101);
                            // The postal element is looked for only when the city element was
                            // found.
                            var tbtPostal = await WebView2Helper.FindElementSafe(Driver, SelectorPostal, true);
                            if (tbtPostal != null)
                            {
                                var tbPos = await tbtPostal.EvaluateFunctionAsync<string>(global::Module1.SERT("︘﹝﹀﹃﹝︘\uFE53︔︓︓︘\uFE0F︩︘\uFE05\uFE09", 2103836285), tbtPostal);
                                // Postal is the text before the first separator; Address becomes
                                // the city text, a fixed joiner and then the whole postal text.
                                Dt.Postal = tbPos.Split(global::Module1.SERT("们", 1501318860), StringSplitOptions.None).First();
                                Dt.Address = CompleteAddress + global::Module1.SERT("鋤鋨", 140350152) + tbPos;
                            }
                            // Country is set to a fixed value only when the city element was
                            // found; otherwise it keeps its mapped value.
                            Dt.Country = global::Module1.SERT("", 1275909207);
                        }

                        Step = 12;
                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("", 652181057), global::Module1.SERT("", 707886793));
                        }
                        var SelectorPhone = App.ProsesCode(ToolId, global::Module1.SERT("᭴᭖ᭇ᭷᭖ᭇ᭒᭚᭟᭬᭣᭛᭜᭝᭖", 1933122355));
                        if (SelectorPhone.IsNullOrEmpty())
                            SelectorPhone = global::Module1.SERT("ᘨᘩᘩᙧᙝᙥᙩᙨᙲᙧᙯᙨᙵᘮᙆᙢᙧᙲᙧᘫᙡᙲᙫᘫᙣᙪᙣᙫᙣᙨᙲᘪᘡᙢᙣᙧᙪᙣᙴᘫᙥᙩᙨᙲᙧᙥᙲᘫᙶ᙮ᙩᙨᙣᘫᙪᙯᙨ᙭ᘡᘯᙛ", 1428428294);
                        var gpPhone = await container.XPathAsync(SelectorPhone);
                        if (gpPhone.Length > 0)
                        {
                            Dt.Phone = await gpPhone.First().EvaluateFunctionAsync<string>(global::Module1.SERT("", 246722801), gpPhone.First());
                            if (!string.IsNullOrEmpty(Dt.Phone))
                            {
                                // The phone is cleaned in three steps: ExtractNumber keeps only
                                // its digits, a fixed two-character prefix is removed once if the
                                // number starts with it, and FormatPhone applies the configured
                                // format and initial-digit filter. Phone2 and the detail page's
                                // phone go through the same steps.
                                Dt.Phone = Dt.Phone.ExtractNumber();
                                if (Dt.Phone.StartsWith(global::Module1.SERT("\uECC7\uECC0", 88534259)))
                                    Dt.Phone = Dt.Phone.ReplaceFirst(global::Module1.SERT("熸熿", 1668968844), "");
                            }
                            if (!string.IsNullOrEmpty(Dt.Phone))
                            {
                                Dt.Phone = StringHelper.FormatPhone(Dt.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                            }
                        }

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("㊞㊼㊭㊝㊼㊭㊸㊰㊵㊆㊉㊱㊶㊷㊼㋫", 1912746713), global::Module1.SERT("", 1629275506));
                        }
                        var SelectorPhone2 = App.ProsesCode(ToolId, global::Module1.SERT("Ϝϥϸϳ", 1648263362));
                        if (SelectorPhone2.IsNullOrEmpty())
                            SelectorPhone2 = global::Module1.SERT("", 1171166349);
                        // The second phone uses FindElementsSafe on the whole page and reads only
                        // the first match.
                        var tbtPhone2 = await WebView2Helper.FindElementsSafe(Driver, SelectorPhone2, true);
                        if (tbtPhone2.Length > 0)
                        {
                            Dt.Phone2 = await tbtPhone2.First().EvaluateFunctionAsync<string>(global::Module1.SERT("〉がけげが〉あ々。。〉〞〸〉〔〘", 2142056556), tbtPhone2.First());
                            if (!string.IsNullOrEmpty(Dt.Phone2))
                            {
                                Dt.Phone2 = Dt.Phone2.ExtractNumber();
                                if (Dt.Phone2.StartsWith(global::Module1.SERT("\uF4F4\uF4F3", 2096952512)))
                                    Dt.Phone2 = Dt.Phone2.ReplaceFirst(global::Module1.SERT("᭩᭮", 65346397), "");
                            }
                            if (!string.IsNullOrEmpty(Dt.Phone2))
                            {
                                Dt.Phone2 = StringHelper.FormatPhone(Dt.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                            }
                            // The comparison is made after both numbers have been formatted the
                            // same way, so the same number written two ways still counts as equal.
                            if (Dt.Phone2 == Dt.Phone)
                                Dt.Phone2 = null;
                            // When the first phone is empty, the second phone moves into Phone, so
                            // Phone2 is never filled while Phone is empty.
                            if (Dt.Phone.IsNullOrEmpty())
                            {
                                Dt.Phone = Dt.Phone2;
                                Dt.Phone2 = null;
                            }
                        }

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("", 366113432), global::Module1.SERT("", 500815163));
                        }
                        var SelectorRating = App.ProsesCode(ToolId, global::Module1.SERT("", 158906471));
                        if (SelectorRating.IsNullOrEmpty())
                            SelectorRating = global::Module1.SERT("ࠕ࠘࠘ࡕࡖࡒࡔࡇࡕࡘࡘࡔࡒ", 1611897838);
                        var tbtRating = await WebView2Helper.FindElementsSafe(Driver, SelectorRating, true);
                        if (tbtRating.Length > 0)
                        {
                            // The rating text is stored as read, with no cleaning.
                            Dt.Rating = await tbtRating.First().EvaluateFunctionAsync<string>(global::Module1.SERT("", 856545355), tbtRating.First());
                        }

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId,301, global::Module1.SERT("", 1905683795), global::Module1.SERT("", 1418220517));
                        }
                        var SelectorReviews = App.ProsesCode(ToolId, global::Module1.SERT("", 1544940470));
                        if (SelectorReviews.IsNullOrEmpty())
                            SelectorReviews = global::Module1.SERT("", 591903604);
                        var tbtReviews = await WebView2Helper.FindElementsSafe(Driver, SelectorReviews, true);
                        if (tbtReviews.Length > 0)
                        {
                            Dt.Reviews = await tbtReviews.First().EvaluateFunctionAsync<string>(global::Module1.SERT("", 1432383254), tbtReviews.First());
                            // The reviews text is cleaned with ReplaceByEmpty using two string
                            // arguments before it is stored.
                            Dt.Reviews = Dt.Reviews.ReplaceByEmpty(global::Module1.SERT("옮", 272549382), global::Module1.SERT("䇿", 1740980694));
                        }
                        Step = 14;

                        // The detail page is visited only when a link was found and it did not
                        // match a stored lead.
                        if (!string.IsNullOrEmpty(detailUrl))
                        {
                            var lWait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                            ShowWaiting(lWait);
                            // The random value is multiplied by 500 ms here but by 1000 ms at the
                            // end of the loop; a value of 4 waits 2 s before the detail page and 4
                            // s before the next lead.
                            await Task.Delay(lWait * 500);

                            await Browser.NavigateAndWaitAsync(detailUrl, 30000);
                            // A fixed 500 ms pause follows navigation before any element is looked
                            // for.
                            await Task.Delay(500);
                            Step = 15;

                            if (IsDevelopment)
                            {
                                App.IsiListKode(ToolId,301, global::Module1.SERT("", 837583934), global::Module1.SERT("", 1645501058));
                            }
                            var SelectorEmail = App.ProsesCode(ToolId, global::Module1.SERT("", 1243004052));
                            if (SelectorEmail.IsNullOrEmpty())
                                SelectorEmail = global::Module1.SERT("", 393098316);
                            // Waits up to 30000 ms for the email elements. The first match is read
                            // and then cleaned with ReplaceByEmpty.
                            var tbtEmail = await WebView2Helper.WaitElementsSafe(Driver, SelectorEmail, true, 30000);
                            if (tbtEmail.Length > 0)
                            {
                                Dt.Email = await tbtEmail[0].EvaluateFunctionAsync<string>(global::Module1.SERT("", 1988420009), tbtEmail[0]);
                                Dt.Email = Dt.Email.ReplaceByEmpty(global::Module1.SERT("ᐾᐲᐺᐿᐧᐼᑩ", 512889939));
                            }
                            if (IsDevelopment)
                            {
                                App.IsiListKode(ToolId,301, global::Module1.SERT("", 742324024), global::Module1.SERT("᭬᭫᭭᭯᭸᭺᭠ᬿ᭳᭨᭪᭰᭺᭠᭱᭨᭪᭟᮳ᬿᭆ᭡", 587817621));
                            }
                            Step = 16;

                            var SelectorWebsite = App.ProsesCode(ToolId, global::Module1.SERT("", 1502139507));
                            if (SelectorWebsite.IsNullOrEmpty())
                                SelectorWebsite = global::Module1.SERT("ᄺᄻᄱ", 977061414);
                            // The website element is found without waiting, since the page was
                            // already waited on for the email.
                            var tbtWebsite = await WebView2Helper.FindElementsSafe(Driver, SelectorWebsite, true);
                            if (tbtWebsite.Length > 0)
                            {
                                Dt.Website = await tbtWebsite[0].EvaluateFunctionAsync<string>(global::Module1.SERT("", 2030217653), tbtWebsite[0]);
                            }
                            Step = 17;
                            if (IsDevelopment)
                            {
                                App.IsiListKode(ToolId,301, global::Module1.SERT("", 1925726990), global::Module1.SERT("", 599877132));
                            }
                            var SelectorPhone3 = App.ProsesCode(ToolId, global::Module1.SERT("", 1718597798));
                            if (SelectorPhone3.IsNullOrEmpty())
                                SelectorPhone3 = global::Module1.SERT("極枸枷禑枸椾禐禕禖", 1000644359);
                            // The phone found on the detail page replaces the listing page's
                            // phone, and the split below can also replace Phone2.
                            var tbtPhone3 = await WebView2Helper.WaitElementsSafe(Driver, SelectorPhone3, true, 30000);
                            if (tbtPhone3.Length > 0)
                            {
                                Dt.Phone = await tbtPhone3[0].EvaluateFunctionAsync<string>(global::Module1.SERT("", 1240569598), tbtPhone3[0]);
                                Dt.Phone = Dt.Phone.ReplaceByEmpty(global::Module1.SERT("្ៃ៊វ", 1230182310));
                                if (string.IsNullOrEmpty(Dt.Phone))
                                    break;
                                // Phone2 is the last piece of the first split and Phone is the
                                // first piece of the second split. Only Phone is normalised
                                // afterwards; Phone2 keeps the raw piece, and it equals the whole
                                // text when the separator is absent.
                                var tPhones = Dt.Phone.Split(global::Module1.SERT("", 106127925), StringSplitOptions.None);
                                if (tPhones.Length > 0)
                                    Dt.Phone2 = tPhones.Last();
                                tPhones = Dt.Phone.Split(global::Module1.SERT("", 102457676), StringSplitOptions.None);
                                if (tPhones.Length > 0)
                                    Dt.Phone = tPhones.First();
                                if (!string.IsNullOrEmpty(Dt.Phone))
                                {
                                    Dt.Phone = Dt.Phone.ExtractNumber();
                                    if (Dt.Phone.StartsWith(global::Module1.SERT("䄕䄒", 1352614177)))
                                        Dt.Phone = Dt.Phone.ReplaceFirst(global::Module1.SERT("ⰔⰓ", 1090268192), "");
                                }
                                if (!string.IsNullOrEmpty(Dt.Phone))
                                {
                                    Dt.Phone = StringHelper.FormatPhone(Dt.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                                }
                            }

                            // When the link gave no id, the fallback order is phone, then email,
                            // then name, then a fixed value.
                            if (Dt.ExtId.IsNullOrEmpty())
                            {
                                if (!Dt.Phone.IsNullOrEmpty())
                                    Dt.ExtId = Dt.Phone;
                                else
                                if (!Dt.Email.IsNullOrEmpty())
                                    Dt.ExtId = Dt.Email;
                                else
                                if (!Dt.Name.IsNullOrEmpty())
                                    Dt.ExtId = Dt.Name;
                                else
                                    Dt.ExtId = global::Module1.SERT("ओऒअऔ", 1438295741);
                            }

                            if (!Dt.ExtId.IsNullOrEmpty())
                            {
                                // The second duplicate check matches stored results that have a
                                // non-null Phone and ExtId and the same Phone as this lead. A lead
                                // with a null phone never matches, because stored entries with a
                                // null phone are skipped first.
                                var SamePhone = Result.Datas.Where(x =>
                                {
                                    if (x.Phone == null) return false;
                                    if (x.ExtId == null) return false;
                                    if (x.Phone == Dt.Phone) return true;
                                    return false;
                                }).FirstOrDefault();
                                if (SamePhone != null)
                                {
                                    AddLog(string.Format(global::Module1.SERT("", 485092619), Step, Dt.Url, BaseConfig<CT>.Current.DuplicateData), global::Module1.SERT("ϕϲϺϳ", 1637090204), true);
                                    Session.Targets.RemoveAll(x => x.Id == Dt.ExtId);
                                    break;
                                }
                            }
                        }

                        Step = 16;
                        // A lead is stored only when ExtId is set. A lead whose page had no link
                        // match keeps a null ExtId and is never added to the results.
                        if (!Dt.ExtId.IsNullOrEmpty())
                        {
                            Step = 19;
                            // The stored lead is removed from the pending targets first, so a
                            // saved session does not list it as both pending and done.
                            Session.Targets.RemoveAll(x => x.Id == Dt.ExtId);
                            Result.AddData(Dt);
                            TabResult tabRes = new TabResult();
                            tabRes.Name = 250;
                            tabRes.Phone = 150;
                            tabRes.City = 170;
                            tabRes.Address = 100;
                            tabRes.Postal = 130;
                            tabRes.Rating = 100;
                            tabRes.Reviews = 100;
                            tabRes.Email = 100;
                            tabRes.Website = 100;
                            Invoke(new Action(() =>
                            {
                            }));
                            Session.LastUpdate = DateTime.Now;
                            // The session is saved after every stored lead, and the menu tab shows
                            // the new result count.
                            SaveSession(false);
                            FrmMenu.UpdateTabMenu(Account, Result.Datas.Count.ToString());
                        }
                        Step = 17;
                        // The progress bar advances only when this point is reached; leads
                        // abandoned by break or continue do not move it.
                        Invoke(new Action(() => { Progres.Value += 1; }));
                        Step = 18;
                        if (Session.IsDebug)
                        {
                            // In debug mode the whole lead is logged as JSON.
                            AddLog(JsonConvert.SerializeObject(Dt), global::Module1.SERT("\uE4EB\uE4CC\uE4C4\uE4CD", 1911284898), true);
                        }
                        // Checked again here so a stop request during the detail page takes effect
                        // before the next wait.
                        if (Session.IsProcessing == false) return;
                    } while (false);
                    Step = 19;
                    var lWait2 = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(lWait2);
                    // Random pause between leads, in seconds, taken from the configured detail
                    // interval range.
                    await Task.Delay(lWait2 * 1000);
                }
                Step = 20;
                // Normal end of the loop: scraping is stopped, the save timer is disabled, and the
                // session is saved with its final process state.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = global::Module1.SERT("矟矜矝矪矢矤矤矜矝矪矮矦矤矤", 603864971);
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);
                Step = 21;
                var MaxWaitMs = 10000;
                var Tries = 0;
                // Polls 10000 / 100 = 100 times, 100 ms apart. It stops early once no stored
                // result has Progres below 2, and otherwise moves on after about ten seconds in
                // any case.
                while (Tries < (MaxWaitMs / 100))
                {
                    var Pending = Result.Datas.Where(x => x.Progres < 2).Count();
                    if (Pending == 0) break;

                    await Task.Delay(100);
                    Tries++;
                }
                Step = 22;
                // Navigate is not awaited, so the completion message can appear before the page
                // finishes loading.
                Browser.WebView.CoreWebView2.Navigate(LastUrl);
                // The completion text has a placeholder replaced with ToolName before it is logged
                // and shown.
                var compMsg = BaseConfig<CT>.Current.Completed.Replace(global::Module1.SERT("", 1377034184), ToolName);
                AddLog(compMsg, global::Module1.SERT("\uE99E\uE9B9\uE9B1\uE9B8", 1524361687), true);
                ShowSuccessDialog(compMsg, true);
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run: the failing Step and the message are logged,
                // scraping is stopped, the save timer is disabled, and the session is saved so the
                // remaining targets persist.
                AddLog(string.Format(global::Module1.SERT("⛌⛎⚷⛜⚹⛈⛑⚾⛑⚹⛈⛑⚾⛑", 488159132), Step, ex.Message), global::Module1.SERT("佱但但佛但", 709185332), true);
                StopScrape();
                timerSaveSetting.Enabled = false;
                SaveSession(false);
            }
        }
    }
}
