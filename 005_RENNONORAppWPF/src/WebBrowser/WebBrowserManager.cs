/*
 * Registers with the Xamarin.Forms DependencyService an IWebBrowsing implementation that opens a
 * URL through the Windows launcher.
 */
using System;
using System.Threading.Tasks;
using Windows.System;
using RENNONOR.Presentation.Desktop.Services.WebBrowser;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.WebBrowser.WebBrowserManager))]

namespace RENNONOR.App.WPF.WebBrowser
{
    public class WebBrowserManager : IWebBrowsing
    {
        public async Task OpenBrowser(string url)
        {
            // new Uri throws for a relative or malformed url before anything is launched.
            await Launcher.LaunchUriAsync(new Uri(url));
        }
    }
}
