/*
 * Shared constants: a firmware update link and a version split into parts, here 1.7.5 for
 * S700v2_CHATLEVEL.
 */
namespace RENNONOR.Presentation.Mobile.TB.ViewModel
{
    public static class Constants
    {
        public const string FIRMWARE_UPDATE_LINK = "https://www.headset-vendor.example/pages/audio-hub/";
        public const int S700v2_CHATLEVEL_MAJOR = 1;
        public const int S700v2_CHATLEVEL_MINOR = 7;
        public const int S700v2_CHATLEVEL_RELEASE = 5;
    }
}
