// Stand-in for 008's WebBrowser (IWebBrowsing over Xamarin.Essentials' Browser) and 005's WebBrowserManager
// (over the Windows launcher): the apps' links (FAQ, support, social pages, privacy policy) open as the
// platform opens any address (FormsHost records it).
using System;
using System.Threading.Tasks;
using RENNONOR.Presentation.Mobile.Services.WebBrowser;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class WebBrowser : IWebBrowsing, RENNONOR.Presentation.Desktop.Services.WebBrowser.IWebBrowsing
    {
        public Task OpenBrowser(string url)
        {
            Device.OpenUri(new Uri(url));
            return Task.CompletedTask;
        }
    }
}
