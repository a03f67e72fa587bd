// Stand-in for the WebView2.DevTools.Dom library (not served here). Its context and elements query
// the page that the WebView2 stand-in loaded, with HtmlAgilityPack's XPath. Scripts of the form
// "e => e.name" (a property or attribute) and "e => e.name()" (scrollIntoView) are read; there is
// no JavaScript engine, so any other script throws as a browser's script error would.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromResult(new WebView2DevToolsContext(coreWebView2));
        }
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 CoreWebView2;

        public WebView2DevToolsContext(CoreWebView2 coreWebView2)
        {
            CoreWebView2 = coreWebView2;
        }

        /// <summary>The elements of the loaded page that the XPath selects; empty when none.</summary>
        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            var document = CoreWebView2.Document;
            if (document == null) return Task.FromResult(new HtmlElement[0]);
            return Task.FromResult(HtmlElement.Select(document.DocumentNode, expression, CoreWebView2.Source));
        }
    }

    public class HtmlElement
    {
        private static readonly Regex Script = new Regex(@"^\s*\(?\s*(\w+)\s*\)?\s*=>\s*\1\s*\.\s*(\w+)\s*(\(\s*\))?\s*;?\s*$");
        private readonly HtmlNode Node;
        private readonly string BaseUrl;

        private HtmlElement(HtmlNode node, string baseUrl)
        {
            Node = node;
            BaseUrl = baseUrl;
        }

        internal static HtmlElement[] Select(HtmlNode node, string expression, string baseUrl)
        {
            var nodes = node.SelectNodes(expression);
            if (nodes == null) return new HtmlElement[0];
            return nodes.Select(x => new HtmlElement(x, baseUrl)).ToArray();
        }

        /// <summary>The elements that the XPath selects from this element.</summary>
        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            return Task.FromResult(Select(Node, expression, BaseUrl));
        }

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            return Task.FromResult(Evaluate(script));
        }

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            return Task.FromResult((T)(object)Evaluate(script));
        }

        private string Evaluate(string script)
        {
            var match = Script.Match(script ?? "");
            if (!match.Success) throw new InvalidOperationException("Script error: " + script);
            var name = match.Groups[2].Value;
            if (match.Groups[3].Success)
            {
                if (name == "scrollIntoView") return null;
                throw new InvalidOperationException("Script error: " + name + " is not a function");
            }
            if (name == "innerText" || name == "textContent") return HtmlEntity.DeEntitize(Node.InnerText);
            var value = Node.Attributes[name] == null ? null : HtmlEntity.DeEntitize(Node.Attributes[name].Value);
            if ((name == "href" || name == "src") && value != null && Uri.TryCreate(new Uri(BaseUrl), value, out var absolute))
                return absolute.ToString();
            return value;
        }
    }
}
