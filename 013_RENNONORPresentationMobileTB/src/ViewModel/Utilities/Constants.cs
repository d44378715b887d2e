/*
 * Constants for a firmware update link, the S700v2_CHATLEVEL version 1.7.5, and per-platform
 * feedback upload paths.
 */
namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities
{
    public static class Constants
    {
        public const string FIRMWARE_UPDATE_LINK = "https://www.headset-vendor.example/pages/audio-hub/";
        public const int S700v2_CHATLEVEL_MAJOR = 1;
        public const int S700v2_CHATLEVEL_MINOR = 7;
        public const int S700v2_CHATLEVEL_RELEASE = 5;
        /// <summary>
        /// The {0} slot is filled by composite formatting, such as string.Format.
        /// </summary>
        public const string DROPBOX_IOS_PATH = "/RENNONORCustomerFeedback/AudioHub/iOS/{0}";
        public const string DROPBOX_DROID_PATH = "/RENNONORCustomerFeedback/AudioHub/Android/{0}";
    }
}
