using System;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Localization;
using RENNONOR.Core.Services.WebBrowsing;
using RENNONOR.Core.Storage;

namespace RENNONOR.Core.ViewModel.HomeViewModel
{
    public class SocialMediaManager : ISocialMediaManager
    {

        IWebBrowser _webBrowserManager;

        public SocialMediaManager()
        {
            // The browser is resolved once here, so the locator must be ready before this manager
            // is built.
            _webBrowserManager = RENNONORLocator.Instance.Resolve<IWebBrowser>();
        }

        /// <summary>
        /// Opens twitch website hyperlink.
        /// </summary>
        public async Task TwitchClicked()
        {
            // The link is a fixed string and is not localized, unlike the blog link.
            await OpenBrowserInApp("https://www.twitch.tv/examplestudio");
        }


        /// <summary>
        /// Opens Blog website hyperlink.
        /// </summary>
        public async Task SelriMexBlogClicked()
        {
            // The blog address comes from localized resources, so it can differ by language.
            await OpenBrowserInApp(Localized.BlogLink);
        }

        /// <summary>
        /// Call method to launch webpage in webbrowserview in app or launch in separate app(System dependent).
        /// </summary>
        /// <param name="uri"></param>
        public async Task OpenBrowserInApp(string uri)
        {
            await _webBrowserManager.OpenWebBrowser(uri);
        }

    }
}
