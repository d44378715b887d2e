// Stand-in for 005's WebBrowser/WebBrowserManager (010's IWebBrowsing), which hands the address to the
// Windows launcher. There is no browser here, so the address is opened as the platform opens any address
// (FormsHost records it).
using System;
using System.Threading.Tasks;
using RENNONOR.Presentation.Desktop.Services.WebBrowser;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class WebBrowsing : IWebBrowsing
    {
        public Task OpenBrowser(string url)
        {
            // As the launcher: a malformed or relative address throws before anything opens.
            Device.OpenUri(new Uri(url));
            return Task.CompletedTask;
        }
    }
}
