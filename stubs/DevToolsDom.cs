// Stand-in for WebView2.DevTools.Dom (not served for net48): a context over the stand-in browser's current page.
using System.Threading.Tasks;
using Obsalin;

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        private readonly BrowserView view;

        public WebView2DevToolsContext(BrowserView view)
        {
            this.view = view;
        }

        /// <summary>The HTML of the page that the browser shows now.</summary>
        public Task<string> GetContentAsync() => view.Content;

        public Task DisposeAsync() => Task.CompletedTask;
    }
}
