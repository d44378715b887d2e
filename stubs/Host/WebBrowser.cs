// Stand-in for 008's WebBrowser (011's IWebBrowsing over Xamarin.Essentials' Browser): the phone apps' links
// (FAQ, support, social pages, privacy policy) open as the platform opens any address (FormsHost records it).
using System;
using System.Threading.Tasks;
using RENNONOR.Presentation.Mobile.Services.WebBrowser;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class WebBrowser : IWebBrowsing
    {
        public Task OpenBrowser(string url)
        {
            Device.OpenUri(new Uri(url));
            return Task.CompletedTask;
        }
    }
}
