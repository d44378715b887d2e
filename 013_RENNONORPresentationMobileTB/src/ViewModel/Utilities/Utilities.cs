using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities
{
    public static class Utilities
    {
        /// <summary>
        /// The custom LED colour screen's picker stands on the app's background.
        /// </summary>
        public static Xamarin.Forms.Color ColorPickerBackground => (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["Background"];

        public static string LocalizedName(this AUDIO_PRESET_TITLE mode)
        {
            switch (mode)
            {
                case AUDIO_PRESET_TITLE.STANDARD:
                    return Localized.Standard;
                case AUDIO_PRESET_TITLE.CUSTOM_EQ:
                    return Localized.CustomEQ;
                default:
                    return Localized.CustomEQ;
            }
        }

        /// <summary>
        /// The Viper presets by their names; the others as the shared screens name them.
        /// </summary>
        public static string LocalizedName(this AUDIO_PRESET_MODE mode)
        {
            switch (mode)
            {
                case AUDIO_PRESET_MODE.PURE:
                    return Localized.Pure;
                case AUDIO_PRESET_MODE.MUSIC:
                    return Localized.Music;
                case AUDIO_PRESET_MODE.MOVIE:
                    return Localized.Movie;
                case AUDIO_PRESET_MODE.GAME:
                    return Localized.Game;
                default:
                    return Mobile.ViewModel.Utilities.Utilities.LocalizedName(mode);
            }
        }

        public static string LocalizedName(this GAME_PRESET_MODE mode)
        {
            switch (mode)
            {
                case GAME_PRESET_MODE.SIGNATURE_SOUND:
                    return Presentation.Mobile.Localization.Localized.SignatureSound;
                case GAME_PRESET_MODE.BASS_BOOST:
                    return Presentation.Mobile.Localization.Localized.BassBoost;
                case GAME_PRESET_MODE.BASS_AND_TREBLE_BOOST:
                    return Presentation.Mobile.Localization.Localized.BassAndTrebleBoost;
                case GAME_PRESET_MODE.VOCAL_BOOST:
                    return Presentation.Mobile.Localization.Localized.VocalBoost;
                default:
                    return Presentation.Mobile.Localization.Localized.CustomEQ;
            }
        }

        public static string LocalizedName(this LED_MODE mode)
        {
            switch (mode)
            {
                case LED_MODE.NORMAL:
                    return Localized.Normal;
                case LED_MODE.STEALTH:
                    return Localized.Stealth;
                case LED_MODE.AUDIO_METER:
                    return Localized.AudioMeter;
                default:
                    return Localized.Normal;
            }
        }

        public static string LocalizedName(this SURROUND_PRESET_MODE mode)
        {
            switch (mode)
            {
                case SURROUND_PRESET_MODE.GAME:
                    return Localized.Game;
                case SURROUND_PRESET_MODE.MOVIE:
                    return Localized.Movie;
                case SURROUND_PRESET_MODE.MUSIC:
                    return Localized.Music;
                case SURROUND_PRESET_MODE.STEREO:
                    return Localized.Stereo;
                default:
                    return Localized.Game;
            }
        }

        public static string LocalizedName(this S700V2_REMAPPABLE_ENCODER_FUNCTION mode)
        {
            switch (mode)
            {
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL:
                    return TB_Localization.Localized.MicMonitorLevel;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.SUPERHUMAN_HEARING_VOLUME:
                    return TB_Localization.Localized.SuperhumanHearingVolume;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.BLUETOOTH_VOLUME:
                    return Localization.Localized.BluetoothVolume;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_VOLUME:
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.ChatVolume:
                    return Localization.Localized.ChatVolume;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.MASTER_VOLUME:
                    return Localization.Localized.MasterVolume;
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_BOOST_LEVEL:
                    return Core.Localization.Localized.ChatBoostVolume;
                default:
                    return string.Empty;
            }
        }

        public static string LocalizedName(this S700V2_REMAPPABLE_BUTTON_FUNCTION mode)
        {
            switch (mode)
            {
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.SUPERHUMAN_HEARING:
                    return Localized.SuperhumanHearing;
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.GAME_PRESET:
                    return Localized.GamePreset;
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE:
                    return Localized.MicNoiseGate;
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST:
                    return Localized.ChatBoost;
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.MIC_MONITOR_ENABLED_TOGGLE:
                    return Localized.MicMonitor;
                default:
                    return string.Empty;
            }
        }

        public static string LocalizedName(this MPP_REMAPPABLE_ENCODER_FUNCTION mode)
        {
            switch (mode)
            {
                case MPP_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL:
                    return Localized.MicMonitorLevel;
                case MPP_REMAPPABLE_ENCODER_FUNCTION.SUPERHUMAN_HEARING_VOLUME:
                    return Localized.SuperhumanHearingVolume;
                case MPP_REMAPPABLE_ENCODER_FUNCTION.BLUETOOTH_VOLUME:
                    return Localization.Localized.BluetoothVolume;
                case MPP_REMAPPABLE_ENCODER_FUNCTION.ChatVolume:
                    return Localization.Localized.ChatVolume;
                default:
                    return string.Empty;
            }
        }

        public static string LocalizedName(this MPP_REMAPPABLE_BUTTON_FUNCTION mode)
        {
            switch (mode)
            {
                case MPP_REMAPPABLE_BUTTON_FUNCTION.SUPERHUMAN_HEARING:
                    return Localized.SuperhumanHearing;
                case MPP_REMAPPABLE_BUTTON_FUNCTION.GAME_PRESET:
                    return Localized.GamePreset;
                case MPP_REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE:
                    return Localized.MicNoiseGate;
                case MPP_REMAPPABLE_BUTTON_FUNCTION.MULTIFUNCTION:
                    return Localized.MultiFunction;
                default:
                    return string.Empty;
            }
        }

        public static string SelectedGamePresetName(this ViperProduct viperProduct)
        {
            if (viperProduct.GamePreset == null)
            {
                return Localized.GamePreset;
            }
            if (viperProduct.GamePreset.Mode != AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                return Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName(viperProduct.GamePreset.Mode);
            }
            return viperProduct.GamePreset.CustomEQ.Name;
        }

        public static string SelectedStreamPresetName(this ViperProduct viperProduct)
        {
            if (viperProduct.StreamPreset == null)
            {
                return Localized.StreamPreset;
            }
            if (viperProduct.StreamPreset.Mode != AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                return Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName(viperProduct.StreamPreset.Mode);
            }
            return viperProduct.StreamPreset.CustomEQ.Name;
        }

        public static string LocalizedName(this FEEDBACK_TYPE_MODE mode)
        {
            switch (mode)
            {
                case FEEDBACK_TYPE_MODE.SUGGESTION:
                    return Presentation.Mobile.Localization.Localized.FeedbackType_Suggestion;
                case FEEDBACK_TYPE_MODE.REPORT_BUG:
                    return Presentation.Mobile.Localization.Localized.FeedbackType_Report_Bug;
                case FEEDBACK_TYPE_MODE.CONNECTIVITY_ISSUE:
                    return Presentation.Mobile.Localization.Localized.FeedbackType_Connectivity_Issue;
                case FEEDBACK_TYPE_MODE.OTHER:
                    return Presentation.Mobile.Localization.Localized.FeedbackType_Other;
                default:
                    return Presentation.Mobile.Localization.Localized.FeedbackType_Other;
            }
        }

        public static List<FEEDBACK_TYPE_MODE> GetAllFeedbackTypes => new List<FEEDBACK_TYPE_MODE>
        {
            FEEDBACK_TYPE_MODE.SUGGESTION,
            FEEDBACK_TYPE_MODE.REPORT_BUG,
            FEEDBACK_TYPE_MODE.CONNECTIVITY_ISSUE,
            FEEDBACK_TYPE_MODE.OTHER
        };
    }
}
