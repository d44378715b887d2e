/*
 * Opens a URL through Xamarin.Essentials Browser, using the system-preferred launch mode, a
 * visible page title and a black toolbar.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Xamarin.Essentials;
using RENNONOR.Presentation.Mobile.Services.WebBrowser;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.WebBrowser.WebBrowser))]
namespace RENNONOR.Platform.Android.DependencyService.WebBrowser
{
    public class WebBrowser: IWebBrowsing
    {
        public async Task OpenBrowser(string url)
        {
            await PlatformOpenAsync(url);
        }

        private async Task PlatformOpenAsync(string url)
        {
            // new Uri throws for a null or malformed string, so OpenBrowser fails before any
            // browser is launched.
            await Browser.OpenAsync(new Uri(url), new BrowserLaunchOptions
            {
                
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Color.Black
            });
        }
    }
}
