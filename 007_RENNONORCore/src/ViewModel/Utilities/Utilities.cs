/*
 * Turns device and platform enum values into the text shown to users, and keeps one cached list of
 * the auto shut-off choices. Each LocalizedName overload is an extension method that switches on
 * its value and returns a Localized string; any value without a case returns an empty string.
 * Callers must handle that empty string. The encoder-function and button-function overloads also
 * take the product and a console or Xbox flag, because some labels depend on the product type, its
 * release state and the current mode. The only state kept between calls is the cached shut-off
 * list.
 */
using System.Collections.Generic;
using RENNONOR.Core.Localization;
using RENNONOR.Core.Platform;
using RENNONOR.Core.ViewModel.HaloViewModel;
using IOMessages = RENNONOR.Core.Products.Halo.IOMessages;

namespace RENNONOR.Core.ViewModel.Utilities
{
    public static class Utilities
    {
        /// <summary>
        /// Stays null until AllAutoShutOffPresets is first read.
        /// </summary>
        private static List<Types.AUTO_SHUTOFF_TIME> _allAutoShutOffPresets = null;

        /// <summary>
        /// A list of all AutoShutOff Presets
        /// </summary>
        public static List<Types.AUTO_SHUTOFF_TIME> AllAutoShutOffPresets
        {
            get
            {
                // The list is built on the first read, and every later read returns that same
                // instance. A caller that adds or removes items changes the list every other
                // caller sees.
                if (_allAutoShutOffPresets == null)
                {
                    // The items run in ascending order of minutes (0, 5, 10, 20, 30), so a picker
                    // bound to this list shows them in that order.
                    _allAutoShutOffPresets = new List<Types.AUTO_SHUTOFF_TIME>
                    {
                        Types.AUTO_SHUTOFF_TIME.OFF,                 // 0,
                        Types.AUTO_SHUTOFF_TIME.FIVE_MINUTES,         // 5,
                        Types.AUTO_SHUTOFF_TIME.TEN_MINUTES,          // 10,
                        Types.AUTO_SHUTOFF_TIME.TWENTY_MINUTES,       // 20,
                        Types.AUTO_SHUTOFF_TIME.THIRTY_MINUTES        // 30,
                    };
                }
                return _allAutoShutOffPresets;
            }
        }

        /// <summary>
        /// Returns the localized name for the preset
        /// </summary>
        /// <param name="mode">Presets</param>
        public static string LocalizedName(this Types.GAME_OPTION_PRESET mode)
        {
            // Only the four named sound presets, CUSTOM and UNSAVED have labels. GAME_1 through
            // GAME_10, TITLE and NBANDS fall to the default case. For example, GAME_3 (value 7)
            // returns an empty string.
            switch (mode)
            {
                case Types.GAME_OPTION_PRESET.SIGNATURE_SOUND: return Localized.SignatureSound;
                case Types.GAME_OPTION_PRESET.BASS_BOOST: return Localized.BassBoost;
                case Types.GAME_OPTION_PRESET.BASS_AND_TREBLE_BOOST: return Localized.BassAndTrebleBoost;
                case Types.GAME_OPTION_PRESET.VOCAL_BOOST: return Localized.VocalBoost;
                case Types.GAME_OPTION_PRESET.CUSTOM: return Localized.Custom;
                case Types.GAME_OPTION_PRESET.UNSAVED: return Localized.Unsaved;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the localized name for the preset
        /// </summary>
        /// <param name="mode">Presets</param>
        public static string LocalizedName(this Types.MIC_OPTION_PRESET mode)
        {
            // CUSTOM has the same value as UNSAVED (4), so MIC_OPTION_PRESET.CUSTOM reaches the
            // UNSAVED case and shows the Unsaved label. A separate CUSTOM case would be a
            // duplicate case label and would not compile.
            switch (mode)
            {
                case Types.MIC_OPTION_PRESET.SIGNATURE_SOUND: return Localized.SignatureSound;
                case Types.MIC_OPTION_PRESET.FULL: return Localized.Full;
                case Types.MIC_OPTION_PRESET.CLARITY: return Localized.Clarity;
                case Types.MIC_OPTION_PRESET.SMOOTH: return Localized.Smooth;
                case Types.MIC_OPTION_PRESET.UNSAVED: return Localized.Unsaved;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the localized name for the preset
        /// </summary>
        /// <param name="preset">Preset</param>
        public static string LocalizedName(this Types.BLUETOOTH_OPTION_PRESET preset)
        {
            // This enum has no CUSTOM member; value 4 is UNSAVED. BLUETOOTH_1 through
            // BLUETOOTH_10, TITLE and NBANDS return an empty string.
            switch (preset)
            {
                case Types.BLUETOOTH_OPTION_PRESET.SIGNATURE_SOUND: return Localized.SignatureSound;
                case Types.BLUETOOTH_OPTION_PRESET.BASS_BOOST: return Localized.BassBoost;
                case Types.BLUETOOTH_OPTION_PRESET.BASS_AND_TREBLE_BOOST: return Localized.BassAndTrebleBoost;
                case Types.BLUETOOTH_OPTION_PRESET.VOCAL_BOOST: return Localized.VocalBoost;
                case Types.BLUETOOTH_OPTION_PRESET.UNSAVED: return Localized.Unsaved;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the localized name for the slider mode
        /// </summary>
        /// <param name="mode">slider mode</param>
        public static string LocalizedName(this Types.AUTO_SHUTOFF_TIME mode)
        {
            // A value outside the five members, such as a raw byte 15 cast to this enum, returns
            // an empty string.
            switch (mode)
            {
                case Types.AUTO_SHUTOFF_TIME.OFF: return Localized.Off;
                case Types.AUTO_SHUTOFF_TIME.FIVE_MINUTES: return Localized.s5Minutes;
                case Types.AUTO_SHUTOFF_TIME.TEN_MINUTES: return Localized.s10Minutes;
                case Types.AUTO_SHUTOFF_TIME.TWENTY_MINUTES: return Localized.s20Minutes;
                case Types.AUTO_SHUTOFF_TIME.THIRTY_MINUTES: return Localized.s30Minutes;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the localized name for the preset
        /// </summary>
        /// <param name="preset">Presets</param>
        public static string LocalizedName(this IOMessages.DIAG.Constants.SHH_PRESET preset)
        {
            // Any SHH_PRESET value not listed below returns an empty string.
            switch (preset)
            {
                case IOMessages.DIAG.Constants.SHH_PRESET.FOOTSTEPS: return Localized.Footsteps;
                case IOMessages.DIAG.Constants.SHH_PRESET.GUNSHOTS: return Localized.Gunshots;
                case IOMessages.DIAG.Constants.SHH_PRESET.LEGACY: return Localized.Legacy;
                case IOMessages.DIAG.Constants.SHH_PRESET.OFFICE: return Localized.Office;
                case IOMessages.DIAG.Constants.SHH_PRESET.ESCAPE: return Localized.Escape;
                case IOMessages.DIAG.Constants.SHH_PRESET.SNITCH: return Localized.Snitch;
                case IOMessages.DIAG.Constants.SHH_PRESET.OFF: return Localized.Off;
                default: return string.Empty;
            }
        }


        /// <summary>
        /// Returns the localized name for the EQ slider function
        /// </summary>
        /// <param name="function">Remappable button function</param>
        public static string LocalizedName(this IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION function, bool isConsole, Products.Halo.HaloProduct product)
        {

            // A HaloP product that is not an MP release, used outside console mode, shows
            // MIC_SENSITIVITY_LEVEL with the Game and Chat Mix label, and the switch below is
            // never reached. A null product fails every "is" test, so it goes straight to the
            // switch.
            if (product is Products.Halo.HaloP.HaloPProduct && product.IsMPRelease == false && isConsole == false)
            {
                if (function == IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION.MIC_SENSITIVITY_LEVEL ||
                    function == IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION.MIC_SENSITIVITY_LEVEL)
                {
                    return Localized.GameAndChatMix;
                }
            }

            // A HaloX product that is not an MP release gets the same relabel, whatever the value
            // of isConsole.
            if (product is Products.Halo.HaloX.HaloXProduct && (product as Products.Halo.HaloX.HaloXProduct).IsMPRelease == false)
            {
                if (function == IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION.MIC_SENSITIVITY_LEVEL ||
                function == IOMessages.DIAG.Constants.REMAPPABLE_ENCODER_FUNCTION.MIC_SENSITIVITY_LEVEL)
                {
                    return Localized.GameAndChatMix;
                }
            }

            // The switch matches the member's name, not its numeric value. If an enum member is
            // renamed without updating its string here, its label silently becomes empty. A
            // numeric value with no named member turns into digits and also returns an empty
            // string.
            switch (function.ToString())
            {
                case "MIC_MONITOR_LEVEL": return Localized.MicMonitorVolume;
                case "ANC_LEVEL": return Localized.ActiveNoiseCancellationLevel;
                case "BT_LEVEL": return Localized.BluetoothVolume;
                case "SHH_LEVEL": return Localized.SuperhumanHearingVolume;
                // The same function gets the Volume wording in console mode and the Levels wording
                // otherwise.
                case "BASS_BOOST_LEVEL": return isConsole ? Localized.BassBoostVolume : Localized.BassBoostLevels;
                case "TREBLE_BOOST_LEVEL": return Localized.TrebleBoostLevel;
                case "MIC_NOISE_GATE_LEVEL": return Localized.NoiseGateVolume;
                // This label is used only when neither product override above returned first.
                case "MIC_SENSITIVITY_LEVEL": return Localized.MicSensitivity;
                case "GAME_CHAT_MIX": return Localized.GameAndChatMix;
                case "OFF": return Localized.Off;
                case "VOLUME": return Localized.Volume;
                case "MIC_MUTE": return Localized.MicMute;
                case "SIDE_TONE_VOLUME": return Localized.SideToneVolume;
                case "CHATMIX_DIAL": return Localized.ChatMixDial;
                case "DIRECTIONAL_BALANCE": return Localized.DirectionalBalance;
                case "NOISE_GATE_OFF": return Localized.NoiseGateOff;
                case "NOISE_GATE_LOW": return Localized.NoiseGateLow;
                case "NOISE_GATE_HIGH": return Localized.NoiseGateHigh;
                case "DISABLED": return Localized.Disabled;
                case "ENC_GAIN_CTRL_1": return Localized.GainControl1;
                case "ENC_GAIN_CTRL_2": return Localized.GainControl2;
                case "ADAPTIVE_MIX": return Localized.AdaptiveMix;
                case "CHATBOOST_VOLUME": return Localized.ChatBoostVolume;
                case "VOICE_MONITORING_VOLUME": return Localized.VoiceMonitoringVolume;
                case "VIRTUAL_SURROUND": return Localized.VirtualSurround;
                default: return string.Empty;
            }
        }

        public static string LocalizedName(this IOMessages.DIAG.Constants.REMAPPABLE_BUTTON_FUNCTION function, Products.Halo.HaloProduct product, bool isXBOXMode)
        {
            // This switch also matches on member names. The product and isXBOXMode arguments
            // affect only the MULTI_FUNCTION and CHAT_BOOST_TOGGLE cases.
            switch (function.ToString())
            {
                case "ANC_ENABLED_TOGGLE": return Localized.ActiveNoiseCancellationOnOff;
                case "MIC_NOISE_GATE_ENABLED_TOGGLE": return Localized.NoiseGateOnOff;
                case "GAME_PRESET_CYCLE": return Localized.CycleGamePresets;

                // The label is ChatBoostOnOff only for a HaloX product in Xbox mode. A null
                // product, any other product, or a false flag gives MultiFunction.
                // CHAT_BOOST_TOGGLE on the next line applies the same rule.
                case "MULTI_FUNCTION": return product is Products.Halo.HaloX.HaloXProduct && isXBOXMode == true ? Localized.ChatBoostOnOff : Localized.MultiFunction;
                case "CHAT_BOOST_TOGGLE": return product is Products.Halo.HaloX.HaloXProduct && isXBOXMode == true ? Localized.ChatBoostOnOff : Localized.MultiFunction;
                case "CHAT_BOOST_TOGGLE_FOR_PC": return Localized.ChatBoostOnOff;
                case "OFF": return Localized.Off;
                case "MIC_MUTE": return Localized.MicMute;
                case "NOISE_GATE_TOGGLE": return Localized.NoiseGateOnOff;
                case "CHATBOOST": return Localized.ChatBoostOnOff;
                case "CHANGE_MODE": return Localized.ChangeMode;
                case "DISABLED": return Localized.Disabled;
                case "ADAPTIVE_MIX": return Localized.AdaptiveMix;
                case "VOICE_MONITORING": return Localized.VoiceMonitoringOnOff;
                case "VIRTUAL_SURROUND": return Localized.VirtualSurround;

                default: return string.Empty;
            }
        }

        /// <summary>
        /// These are fixed strings, not localized ones. WPF and UWP both give "Windows", so this
        /// label cannot tell the two apart.
        /// </summary>
        public static string LocalizedName(this NATIVE_PLATFORM platform)
        {
            switch (platform)
            {
                case NATIVE_PLATFORM.WPF: return "Windows";
                case NATIVE_PLATFORM.UWP: return "Windows";
                case NATIVE_PLATFORM.MACOS: return "MACOS";
                case NATIVE_PLATFORM.ANDROID: return "Android";
                case NATIVE_PLATFORM.IOS: return "iOS";
                default: return string.Empty;
            }
        }
    }
}
