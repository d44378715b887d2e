using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core.ViewModel.HomeViewModel;

namespace RENNONOR.Presentation.Mobile.ViewModel.Utilities
{
    /// <summary>
    /// Opens social and support links through a single SocialMediaManager that is created on first
    /// use by whichever method runs first.
    /// </summary>
    public class MobileSocialMediaManager
    {

        private ISocialMediaManager socialMediaManager;

        public MobileSocialMediaManager()
        {
        }

        /// <summary>
        /// Event handler when someone pressed the Twitter button.  Navigate to the service by Launch an
        /// app or URL.
        /// </summary>
        public async Task TwitterClicked()
        {
            IConstants platformConstants = DependencyService.Get<IConstants>();
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(platformConstants.TwitterLink);
        }

        /// <summary>
        /// Event handler when someone pressed the Instagram button.  Navigate to the service by Launch an
        /// app or URL.
        /// </summary>
        public async Task InstagramClicked()
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            IConstants platformConstants = DependencyService.Get<IConstants>();
            await socialMediaManager.OpenBrowserInApp(platformConstants.InstagramLink);
        }

        /// <summary>
        /// Event handler when someone pressed the Facebook button.  Navigate to the service by Launch an
        /// app or URL.
        /// </summary>
        public async Task FacebookClicked()
        {
            IConstants platformConstants = DependencyService.Get<IConstants>();
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(platformConstants.FacebookLink);
        }

        public async Task YouTubeClicked()
        {
            IConstants platformConstants = DependencyService.Get<IConstants>();
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            await socialMediaManager.OpenBrowserInApp(platformConstants.YoutubeLink);
        }
        public async Task SelriMexBlogClicked()
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            // The blog link is chosen inside SocialMediaManager rather than taken from the
            // platform constants.
            await socialMediaManager.SelriMexBlogClicked();
        }
        public async Task SelriMexTechSupportClicked()
        {
            if (socialMediaManager == null)
            {
                socialMediaManager = new SocialMediaManager();
            }
            IConstants platformConstants = DependencyService.Get<IConstants>();
            // Goes through OpenBrowserInApp below, which creates the manager if needed, so the
            // check above only repeats that step.
            await OpenBrowserInApp(platformConstants.TechSupportLink);
        }

        /// <summary>
        /// Event handler when someone clicks on the FAQ item.
        /// </summary>
        public async Task FAQClicked()
        {
            IConstants platformConstants = DependencyService.Get<IConstants>();
            await OpenBrowserInApp(platformConstants.FAQLink);
        }

        /// <summary>
        /// The shared entry point; every link opened here reuses the same manager instance.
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
