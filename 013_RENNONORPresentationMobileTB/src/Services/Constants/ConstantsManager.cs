using System.Text.RegularExpressions;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.Services.Constants
{
    /// <summary>
    /// This app's names and links (from its own Localized strings) for the shared mobile code.
    /// </summary>
    public class ConstantsManager : IConstants
    {
        /// <summary>
        /// The feedback upload's token is no part of the code: it comes from the setting
        /// DROPBOX_ACCESS_TOKEN, and without it an upload is refused.
        /// </summary>
        public string DropboxAccessToken => System.Environment.GetEnvironmentVariable("DROPBOX_ACCESS_TOKEN") ?? string.Empty;

        public string DropboxPath => "/app_diagnostics/mobile/tb/feedback/{0}";

        public string AppName => Localized.AppName;

        public string GetAppLink => Localized.GetAppLink;

        #region LINKS
        public string PrivacyPolicyLink => Localized.PrivacyPolicyLink;

        public string TechSupportLink => Localized.TechSupportLink;

        public string FacebookLink => Localized.FacebookLink;

        public string TwitterLink => Localized.TwitterLink;

        public string InstagramLink => Localized.InstagramLink;

        public string YoutubeLink => Localized.YoutubeLink;

        public string FAQLink => Localized.FAQLink;

        public string ContactUsLink => Localized.ContactUsLink;
        #endregion LINKS

        /// <summary>
        /// Maps a view-model class name and the type name of the parameter it was started with to
        /// a screen name for analytics. For example, "HomeHaloXMobileViewModel" with
        /// "HaloXRXProduct" gives "Home Halo X Screen (Halo XRX)", and "LandingViewModel" with no
        /// parameter gives "Landing Screen". An empty class name gives "Unknown Screen".
        /// </summary>
        public string GetHumanReadableClassName(string className, string productName)
        {
            if (string.IsNullOrEmpty(className))
            {
                return "Unknown Screen";
            }

            string title = Words(TrimEnd(TrimEnd(className, "ViewModel"), "Mobile"));

            // Only a product parameter names the headset; other parameters say nothing about the
            // screen.
            if (!string.IsNullOrEmpty(productName) && productName.EndsWith("Product"))
            {
                return $"{title} Screen ({Words(TrimEnd(productName, "Product"))})";
            }

            return $"{title} Screen";
        }

        /// <summary>
        /// Splits a class name into words: "HomeS700v2X" gives "Home S700v2 X", "CustomEQ" gives
        /// "Custom EQ".
        /// </summary>
        static string Words(string name)
        {
            return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        static string TrimEnd(string name, string suffix)
        {
            return name.EndsWith(suffix) && name.Length > suffix.Length ? name.Substring(0, name.Length - suffix.Length) : name;
        }
    }
}
