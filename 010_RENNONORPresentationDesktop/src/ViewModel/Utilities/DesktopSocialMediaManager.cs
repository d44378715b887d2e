/*
 * Opens the desktop app's social media, support and FAQ pages in an in-app browser. A single
 * ISocialMediaManager is created the first time it is needed and then reused by every method in
 * the class. Most handlers read the matching URL from the IConstants service found through
 * DependencyService and pass it to OpenBrowserInApp. The SelriMex blog and Twitch handlers instead
 * call dedicated methods on the manager, which pick their own destination. FAQClicked and
 * SelriMexTechSupportClicked go through this class's own OpenBrowserInApp, which creates the
 * manager when it is still null.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel.HomeViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    /// <summary>
    /// Social media manager for desktop platform
    /// </summary>
    public class DesktopSocialMediaManager
    {
        /// <summary>
        /// Created on first use and then kept for the lifetime of this object; it is not injected.
        /// </summary>
        private ISocialMediaManager socialMediaManager;

        public DesktopSocialMediaManager()
        {
        }

        public async Task TwitterClicked()
        {
            // The constants service is looked up again on each click rather than cached.
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(constants.TwitterLink);
        }

        public async Task InstagramClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(constants.InstagramLink);
        }

        public async Task FacebookClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(constants.FacebookLink);
        }

        public async Task YouTubeClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(constants.YoutubeLink);
        }
                        
        public async Task DiscordClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(constants.DiscordLink);
        }

        public async Task SelriMexBlogClicked()
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            // No link comes from IConstants here; the manager decides where this blog action
            // leads.
            await socialMediaManager.SelriMexBlogClicked();
        }

        public async Task TwitchClicked()
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.TwitchClicked();
        }

        public async Task SelriMexTechSupportClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();

            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            // Goes through the class's own OpenBrowserInApp, so the manager created just above is
            // reused there.
            await OpenBrowserInApp(constants.TechSupportLink);
        }

        public async Task FAQClicked()
        {
            IConstants constants = DependencyService.Get<IConstants>();
            // The manager is not created here because OpenBrowserInApp creates it when it is still
            // null.
            await OpenBrowserInApp(constants.FAQLink);
        }

        /// <summary>
        /// Public entry point for any URL. It makes sure the shared manager exists before
        /// delegating to it.
        /// </summary>
        public async Task OpenBrowserInApp(string uri)
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(uri);
        }
    }
}
