// Stand-in for Microsoft's WebView2 control, whose runtime is a Windows browser engine and is not
// rebuilt here. It draws nothing: Navigate reads the page over http(s) or file and parses it with
// HtmlAgilityPack, then raises NavigationCompleted.
using System;
using System.Net;
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>The address of the page loaded last.</summary>
        public string Source { get; private set; } = "about:blank";

        /// <summary>The page loaded last; null when the last navigation failed.</summary>
        internal HtmlDocument Document { get; private set; }

        public async void Navigate(string uri)
        {
            var success = true;
            try
            {
                Source = uri;
                string html;
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                    html = await client.DownloadStringTaskAsync(new Uri(uri));
                Document = new HtmlDocument();
                Document.LoadHtml(html);
            }
            catch (Exception)
            {
                Document = null;
                success = false;
            }
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(success));
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : System.Windows.Forms.Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2();
            return Task.CompletedTask;
        }
    }
}
