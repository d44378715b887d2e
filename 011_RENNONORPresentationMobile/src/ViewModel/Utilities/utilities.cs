/*
 * Static helpers for the mobile UI. The app detects the Evvezo build from its package name and
 * upper-cases text only in that build. A set of LocalizedName extension methods turns enum values
 * into display strings, and each falls back to a fixed default for values it does not list.
 * GetAllFeedbackTypes supplies the feedback types in a fixed order. The OTA error names are fixed
 * English strings, not localized ones.
 */
using Xamarin;
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.ViewModel.Utilities
{
    public static class Utilities
    {
        /// <summary>
        /// Reads the package name on every call; no result is cached.
        /// </summary>
        public static bool IsEvvezoApp()
        {
            // Detects the Evvezo build by package name, ignoring case, so any package whose name
            // contains it matches.
            return AppInfo.PackageName.ToUpper().Contains("EVVEZO");
        }

        /// <summary>
        /// Upper-cases text only in the Evvezo app; other apps get the string back unchanged.
        /// </summary>
        public static string CheckUppercase(this string value)
        {
            // Outside the Evvezo app, the same string instance is returned.
            string localizedString = value;

            if (IsEvvezoApp())
            {
                // ToUpper uses the current culture. Example: "Connect" becomes "CONNECT" in the
                // Evvezo app.
                localizedString = value.ToUpper();
            }

            return localizedString;
        }

        /// <summary>
        /// Production is the fallback, so any mode other than staging or development, including
        /// production, gets the Production label.
        /// </summary>
        public static string LocalizedName(this RUN_MODE mode)
        {
            string localizedState;
            switch (mode)
            {
                case RUN_MODE.STAGING_MODE:
                    localizedState = Localized.Staging;
                    break;
                case RUN_MODE.DEV_MODE:
                    localizedState = Localized.Development;
                    break;
                default:
                    localizedState = Localized.Production;
                    break;
            }
            return localizedState;
        }
        /// <summary>
        /// Determines the feedback type string in the specified language.
        /// </summary>
        /// <returns>the feedback type string in localized language.</returns>
        /// <param name="mode"> FEEDBACK_TYPE_MODE type.</param>
        public static string LocalizedName(this FEEDBACK_TYPE_MODE mode)
        {
            // OTHER and any unlisted value both give the Other label.
            switch (mode)
            {
                case FEEDBACK_TYPE_MODE.SUGGESTION:
                    return Localized.FeedbackType_Suggestion;
                case FEEDBACK_TYPE_MODE.REPORT_BUG:
                    return Localized.FeedbackType_Report_Bug;
                case FEEDBACK_TYPE_MODE.CONNECTIVITY_ISSUE:
                    return Localized.FeedbackType_Connectivity_Issue;
                case FEEDBACK_TYPE_MODE.OTHER:
                    return Localized.FeedbackType_Other;
                default:
                    return Localized.FeedbackType_Other;
            }
        }

        /// <summary>
        /// Upper-cases the result whichever app is running, unlike CheckUppercase. Example:
        /// FEEDBACK_SUPPORT gives GetSupport in upper case.
        /// </summary>
        public static string LocalizedName(this FEEDBACK_MODE feeback)
        {
            string localizedState;
            switch (feeback)
            {
                case FEEDBACK_MODE.FEEDBACK_FEEDBACK:
                    localizedState = Localized.SendFeedback.ToUpper();
                    break;
                case FEEDBACK_MODE.FEEDBACK_SUPPORT:
                    localizedState = Localized.GetSupport.ToUpper();
                    break;
                case FEEDBACK_MODE.FEEDBACK_IMPROVE:
                    localizedState = Localized.FeedbackImprove.ToUpper();
                    break;
                default:
                    // Unlisted feedback modes fall back to the Send Feedback label.
                    localizedState = Localized.SendFeedback.ToUpper();
                    break;
            }
            return localizedState;
        }

        /// <summary>
        /// A new list is built on each read, so callers may change it without affecting later
        /// reads. The order is suggestion, bug report, connectivity issue, then other.
        /// </summary>
        public static System.Collections.Generic.List<FEEDBACK_TYPE_MODE> GetAllFeedbackTypes
        {
            get
            {
                return new System.Collections.Generic.List<FEEDBACK_TYPE_MODE> {
                    FEEDBACK_TYPE_MODE.SUGGESTION,
                    FEEDBACK_TYPE_MODE.REPORT_BUG,
                    FEEDBACK_TYPE_MODE.CONNECTIVITY_ISSUE,
                    FEEDBACK_TYPE_MODE.OTHER
                };
            }
        }

        public static string LocalizedName(this TAP_ACTION tapAction)
        {
            string localizedString;
            switch (tapAction)
            {
                case TAP_ACTION.SINGLE_TAP:
                    localizedString = Localized.SingleTap;
                    break;
                case TAP_ACTION.DOUBLE_TAP:
                    localizedString = Localized.DoubleTap;
                    break;
                case TAP_ACTION.TRIPLE_TAP:
                    localizedString = Localized.TripleTap;
                    break;
                case TAP_ACTION.HOLD_TAP_X_SECONDS:
                    // Returned as stored; this method fills in no seconds value.
                    localizedString = Localized.HoldSeconds;
                    break;
                case TAP_ACTION.SHORT_TAPS:
                    localizedString = Localized.ShortTaps;
                    break;
                // Unlisted tap actions are shown as a single tap.
                default:
                    localizedString = Localized.SingleTap;
                    break;
            }
            return localizedString;
        }

        public static string LocalizedName(this AUDIO_PRESET_MODE mode)
        {
            string localizedState;
            switch (mode)
            {
                case AUDIO_PRESET_MODE.SIGNATURE_SOUND_MODE:
                    localizedState = Localized.SignatureSound;
                    break;
                case AUDIO_PRESET_MODE.BASS_BOOST_MODE:
                    localizedState = Localized.BassBoost;
                    break;
                case AUDIO_PRESET_MODE.BASS_TREBLE_MODE:
                    localizedState = Localized.BassAndTrebleBoost;
                    break;
                case AUDIO_PRESET_MODE.VOCAL_MODE:
                    localizedState = Localized.VocalBoost;
                    break;
                // CUSTOM_EQ_MODE shares the fallback, so unknown presets are labelled Custom EQ.
                case AUDIO_PRESET_MODE.CUSTOM_EQ_MODE:
                default:
                    localizedState = Localized.CustomEQ;
                    break;
            }
            return localizedState;
        }

        public static string LocalizedName(this AUDIO_PRESET_ROW_TYPE mode)
        {
            string localizedState;
            switch (mode)
            {
                case AUDIO_PRESET_ROW_TYPE.STANDARD:
                    localizedState = Localized.Standard;
                    break;
                case AUDIO_PRESET_ROW_TYPE.CUSTOM_EQ:
                // Any row type other than STANDARD is labelled Custom EQ.
                default:
                    localizedState = Localized.CustomEQ;
                    break;
            }
            return localizedState;
        }

        public static string LocalizedName(this AW_OTA_ERROR error)
        {
            string errorString;

            // These texts are literal English strings, not resource lookups, so they do not change
            // with the app language.
            switch (error)
            {
                case AW_OTA_ERROR.PARSE_IMAGE:
                    errorString = "Failed to parse image";
                    break;
                case AW_OTA_ERROR.INIT_UPDATE:
                    errorString = "Failed to init updater";
                    break;
                case AW_OTA_ERROR.DISCONNECT_GRS:
                    errorString = "Failed GRS disconnect";
                    break;
                case AW_OTA_ERROR.SCAN_MAC_ADDRESS:
                    errorString = "Failed scanning mac address";
                    break;
                default:
                    // The fallback for every error not listed above.
                    errorString = "Native other error";
                    break;
            }

            return errorString;
        }

    }
}
