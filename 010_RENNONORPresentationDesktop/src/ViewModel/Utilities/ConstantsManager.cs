/*
 * Supplies IConstants values for the desktop app. The app name and links come from Localized
 * resources, and several other members return fixed strings. GetHumanReadableClassName turns a
 * view-model class name plus a product name into a screen title. It recognises a fixed set of
 * class names and, for product screens, defers to GetTitleForProductName, which adds a product
 * label only for two known product names.
 */
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    public class ConstantsManager : IConstants
    {
        public string DropboxAccessToken => string.Empty;

        /// <summary>
        /// Format string with one {0} placeholder for the caller to fill.
        /// </summary>
        public string DropboxPath => "/app_diagnostics/mobile/cs/wpf/feedback/{0}";

        /// <summary>
        /// Expression-bodied, so it is read from Localized on every access rather than stored.
        /// </summary>
        public string AppName => Localized.AppName;

        public string GetAppLink => string.Empty;

        public string ProductName => string.Empty;

        #region LINKS
        public string PrivacyPolicyLink => Localized.PrivacyPolicyLink;

        public string TechSupportLink => Localized.TechSupportLink;

        public string FacebookLink => Localized.FacebookLink;

        public string TwitterLink => Localized.TwitterLink;

        public string InstagramLink => Localized.InstagramLink;

        public string YoutubeLink => Localized.YoutubeLink;

        public string DiscordLink => Localized.DiscordLink;

        public string FAQLink => Localized.FAQLink;

        public string ContactUsLink => Localized.ContactUsLink;
        #endregion LINKS
        /// <summary>
        /// Matching is exact and case-sensitive. An unlisted class name gives "Unknown Screen",
        /// whereas a listed product screen with an unrecognised productName gives an empty string,
        /// because GetTitleForProductName returns string.Empty in that case.
        /// </summary>
        public string GetHumanReadableClassName(string className, string productName)
        {
            string result;
            switch (className)
            {
                case "LandingViewModel":
                    result = "Landing Screen";
                    break;
                // The product label comes from productName, not from the class name: each pair of
                // cases that differ only in suffix gives the same result for the same productName.
                case "HomeHaloPViewModel":
                    result = GetTitleForProductName("Home", productName);
                    break;
                case "HomeHaloXViewModel":
                    result = GetTitleForProductName("Home", productName);
                    break;
                case "DashboardHaloPViewModel":
                    result = GetTitleForProductName("Dashboard", productName);
                    break;
                case "DashboardHaloXViewModel":
                    result = GetTitleForProductName("Dashboard", productName);
                    break;
                case "EqualizerHaloPViewModel":
                    result = GetTitleForProductName("Equalizer", productName);
                    break;
                case "EqualizerHaloXViewModel":
                    result = GetTitleForProductName("Equalizer", productName);
                    break;
                case "CustomizeHaloPViewModel":
                    result = GetTitleForProductName("Customize", productName);
                    break;
                case "CustomizeHaloXViewModel":
                    result = GetTitleForProductName("Customize", productName);
                    break;
                case "FirmwareUpdateHaloPViewModel":
                    result = GetTitleForProductName("Firmware Update", productName);
                    break;
                case "FirmwareUpdateHaloXViewModel":
                    result = GetTitleForProductName("Firmware Update", productName);
                    break;
                case "HeadsetDescriptionHaloPViewModel":
                    result = GetTitleForProductName("Headset Description", productName);
                    break;
                case "HeadsetDescriptionHaloXViewModel":
                    result = GetTitleForProductName("Headset Description", productName);
                    break;
                default:
                    result = "Unknown Screen";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inserts a product label between the title and "Screen" for the two recognised
        /// productName values. Any other productName returns string.Empty; for example, "Other"
        /// with title "Equalizer" gives an empty string.
        /// </summary>
        string GetTitleForProductName(string title, string productName)
        {
            string result;

            switch (productName)
            {
                case "HaloXProduct":
                    result = $"{title} Halo X Screen";
                    break;
                case "HaloPProduct":
                    result = $"{title} Halo P Screen";
                    break;
                default:
                    result = string.Empty;
                    break;
            }

            return result;
        }
    }
}
