using System.Threading.Tasks;
using RENNONOR.Core.Services.WebBrowsing;
using Xamarin.Essentials;

namespace RENNONOR.Presentation.Mobile.Services.WebBrowser
{
    /// <summary>
    /// Thin wrapper that forwards to the platform IWebBrowsing implementation registered with the
    /// Xamarin.Forms DependencyService.
    /// </summary>
    public class WebBrowserManager : IWebBrowser
    {
        /// <summary> Make custom navigations into mobile browser </summary>
        private IWebBrowsing _webBrowsing;

        /// <summary>
        /// All the connection before using this class,
        /// is between class working within
        /// Dependency injection (IWebBrowsing) and
        /// all their devices implementations
        /// </summary>
        public WebBrowserManager()
        {
            // Resolved once at construction; if no platform implementation is registered, later
            // calls fail on the null field.
            _webBrowsing = Xamarin.Forms.DependencyService.Get<IWebBrowsing>();
        }

        /// <summary>
        /// Open web browser with a simple url
        /// </summary>
        /// <param name="url">web url</param>
        public async Task OpenWebBrowser(string url)
        {
            // Dependency services call passing parameters
            await _webBrowsing.OpenBrowser(url);
        }
    }
}
