using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// XPath look-ups on the DevTools context. A bad selector or a failed query counts as no match;
    /// quiet leaves out the Debug line for it.
    /// </summary>
    public static class WebView2Helper
    {
        public static async Task<HtmlElement> WaitElementSafe(WebView2DevToolsContext ctx, string selector, bool quiet, int timeoutMs)
        {
            return (await WaitElementsSafe(ctx, selector, quiet, timeoutMs)).FirstOrDefault();
        }

        /// <summary>
        /// The matches as soon as there are any; an empty array once the time is up.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(WebView2DevToolsContext ctx, string selector, bool quiet, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                var elements = await FindElementsSafe(ctx, selector, quiet);
                if (elements.Length > 0 || watch.ElapsedMilliseconds >= timeoutMs) return elements;
                await Task.Delay(250);
            }
        }

        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext ctx, string selector, bool quiet)
        {
            return (await FindElementsSafe(ctx, selector, quiet)).FirstOrDefault();
        }

        public static async Task<HtmlElement[]> FindElementsSafe(WebView2DevToolsContext ctx, string selector, bool quiet)
        {
            try
            {
                return await ctx.XPathAsync(selector);
            }
            catch (Exception ex)
            {
                if (!quiet) App.Debug(selector + ": " + ex.Message, "WebView2Helper");
                return new HtmlElement[0];
            }
        }
    }
}
