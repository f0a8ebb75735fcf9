// Stand-in for the host's AxBrowser, which wraps the WebView2 renderer; WebView2's browser runtime can't run here.
// BrowserView stands in for the renderer: for its Source it loads the page's HTML (a file or http) and shows its text.
// The environment variable CLICKIN_SITE points the site's address at a local folder or a server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public class ObsalinBrowserConfig
    {
        public bool IsDefaultImageDetection { get; set; }
        public string SessionFolder { get; set; }
        public string OpeningUrl { get; set; }
        public bool AutoInitBrowser { get; set; }
        public bool AutoInitDriver { get; set; }
        public bool AutoOpenDevTools { get; set; }
        public bool IsAllowImages { get; set; }
        public bool DeleteFolderBeforeStart { get; set; }
        public bool IsDebug { get; set; }
    }

    public class ObsalinEventArgs : EventArgs
    {
    }

    public class BrowserView : TextBox
    {
        public const string SiteUrl = "https://www.jobstreet.co.id";
        private static readonly HttpClient Http = new HttpClient();
        private Uri source;

        /// <summary>Url patterns (with * as a wildcard) whose responses are reported through Filtered.</summary>
        public readonly List<string> Filters = new List<string>();

        public event Action Filtered;

        public Task<string> Content { get; private set; } = Task.FromResult("");

        public BrowserView()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
            Dock = DockStyle.Fill;
        }

        public Uri Source
        {
            get => source;
            set
            {
                source = value;
                Content = Load(value.ToString());
            }
        }

        private async Task<string> Load(string url)
        {
            var site = Environment.GetEnvironmentVariable("CLICKIN_SITE");
            var address = string.IsNullOrEmpty(site) || !url.StartsWith(SiteUrl) ? url : site.TrimEnd('/') + url.Substring(SiteUrl.Length);
            var html = address.StartsWith("http") ? await Http.GetStringAsync(address) : File.ReadAllText(address);
            Text = url + Environment.NewLine + new HtmlParser().ParseDocument(html).Body?.TextContent;
            if (Filters.Any(f => Regex.IsMatch(url, "^" + Regex.Escape(f).Replace(@"\*", ".*") + "$")))
                Filtered?.Invoke();
            return html;
        }
    }

    public class AxBrowser
    {
        public readonly ObsalinBrowserConfig Cfg;
        public readonly BrowserView WebView = new BrowserView();
        public WebView2DevToolsContext Driver { get; private set; }

        public event Action BrowserInitiated;
        public event Action BrowserReady;
        public event Action DriverInitiated;
        public event EventHandler<ObsalinEventArgs> ResponseFiltered;

        public AxBrowser(ObsalinBrowserConfig cfg)
        {
            Cfg = cfg;
            WebView.Filtered += () => ResponseFiltered?.Invoke(this, new ObsalinEventArgs());
        }

        /// <summary>Opens Cfg.OpeningUrl, then, once the view has its window as a browser needs, tells that the browser is up.</summary>
        public async Task InitBrowser()
        {
            WebView.Source = new Uri(Cfg.OpeningUrl);
            if (!WebView.IsHandleCreated)
            {
                var created = new TaskCompletionSource<bool>();
                WebView.HandleCreated += (s, e) => created.TrySetResult(true);
                await created.Task;
            }
            BrowserInitiated?.Invoke();
            BrowserReady?.Invoke();
        }

        public Task InitDriver(string url)
        {
            Driver = new WebView2DevToolsContext(WebView);
            DriverInitiated?.Invoke();
            return Task.CompletedTask;
        }

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
            => WebView.Filters.AddRange(urls);

        public void DisposeBrowser()
        {
            Driver = null;
            WebView.Dispose();
        }
    }

    public static class WebView2Helper
    {
        /// <summary>The first element of the driver's page that the selector finds, else null.</summary>
        public static async Task<IElement> FindElementSafe(WebView2DevToolsContext driver, string selector, bool ignoreErrors)
        {
            try
            {
                return new HtmlParser().ParseDocument(await driver.GetContentAsync()).QuerySelector(selector);
            }
            catch (Exception) when (ignoreErrors)
            {
                return null;
            }
        }
    }
}
