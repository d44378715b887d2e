namespace RENNONOR.Core.Utilities
{
    public static class Constants
    {
        /// <summary>
        /// Platform App Center keys, one for iOS and one for Android.
        /// </summary>
        public const string IOS_APPCENTER_KEY = "<IOS_APPCENTER_KEY>";
        public const string DROID_APPCENTER_KEY = "<DROID_APPCENTER_KEY>";


        /// <summary>
        /// Preference key for the flag that hides the E800 alert dialog.
        /// </summary>
        public const string DONT_SHOW_E800_PREFERENCE_KEY = "DontShowE800AlertDialogAgain";

        /// <summary>
        /// Index of the first byte of a message buffer (the command or event id).
        /// </summary>
        public const int BUF_INDEX_0 = 0;
    }
}
