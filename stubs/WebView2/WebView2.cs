// Stand-in for Microsoft.Web.WebView2 (Core and WinForms), a browser engine that runs on Windows
// only. It has the members the program calls: it reads the page it is sent to, shows that page's
// text, and raises the same events in the same order as the real control; scripts are not run.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
    }

    public class CoreWebView2Settings
    {
        public bool AreBrowserAcceleratorKeysEnabled { get; set; } = true;
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2DOMContentLoadedEventArgs : EventArgs
    {
    }

    public class CoreWebView2
    {
        private readonly Action<string> show;

        internal CoreWebView2(Action<string> show)
        {
            this.show = show;
        }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        public event EventHandler<CoreWebView2DOMContentLoadedEventArgs> DOMContentLoaded;

        public void Navigate(string uri)
        {
            string html = File.ReadAllText(new Uri(uri).LocalPath);
            html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " "));
            show(Regex.Replace(text, @"\s+", " ").Trim());
            DOMContentLoaded?.Invoke(this, new CoreWebView2DOMContentLoadedEventArgs());
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : System.Windows.Forms.Label
    {
        public WebView2()
        {
            UseMnemonic = false;
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(text => Text = text);
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
            }
            return Task.CompletedTask;
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult("null");
        }
    }
}
