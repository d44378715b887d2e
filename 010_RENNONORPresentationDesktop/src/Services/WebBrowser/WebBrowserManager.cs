/*
 * Opens a URL by forwarding it to the platform IWebBrowsing implementation, which is resolved once
 * from DependencyService when the manager is built.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Services.WebBrowsing;

namespace RENNONOR.Presentation.Desktop.Services.WebBrowser
{
    public class WebBrowserManager : IWebBrowser
    {
        private IWebBrowsing _webBrowsing;

        public WebBrowserManager()
        {
            _webBrowsing = DependencyService.Get<IWebBrowsing>();
        }

        public async Task OpenWebBrowser(string url)
        {
           await _webBrowsing.OpenBrowser(url);
        }
    }
}
