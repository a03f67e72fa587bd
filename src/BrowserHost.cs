using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    /// <summary>
    /// Holds the embedded browser.
    /// </summary>
    public class BrowserHost
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2();

        /// <summary>
        /// Navigates and waits for NavigationCompleted or the time-out.
        /// </summary>
        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            // TrySetResult, so a second NavigationCompleted cannot throw on the already-finished
            // source.
            var done = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (s, e) => done.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += completed;
            try
            {
                WebView.CoreWebView2.Navigate(url);
                // A time-out ends the wait without throwing, and IsSuccess is never read, so
                // callers cannot tell success, failure and time-out apart.
                await Task.WhenAny(done.Task, Task.Delay(timeoutMs));
            }
            finally
            {
                // Detached even when Navigate throws.
                WebView.CoreWebView2.NavigationCompleted -= completed;
            }
        }
    }
}
