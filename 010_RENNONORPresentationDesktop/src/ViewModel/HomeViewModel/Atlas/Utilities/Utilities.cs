/*
 * Provides FriendlyName extension methods that turn each device enum used by the pickers into
 * display text, mostly localized strings. Each method is a switch expression whose discard arm
 * returns an empty string, so an unmapped or newly added member yields a blank label rather than
 * an exception. The action classes call these methods when they build options and store the result
 * as each option's Name.
 */
using RENNONOR.Core;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas.Utilities
{
    /// <summary>
    /// The class is static, as C# requires for extension methods. Callers find them by sharing or
    /// importing this namespace, as the action classes do.
    /// </summary>
    public static class Utilities 
    {
        /// <summary>
        /// Eight encoder functions are named. Several of these texts are shared with button
        /// toggles, so a wheel function and the matching button toggle show the same label.
        /// </summary>
        public static string FriendlyName(this REMAPPABLE_ENCODER_FUNCTION function)
            => function switch
            {
                REMAPPABLE_ENCODER_FUNCTION.MASTER_VOLUME =>
                Localized.MasterVolume,
                REMAPPABLE_ENCODER_FUNCTION.GAME_BASS_BOOST =>
                Localized.GameBassBoost,
                REMAPPABLE_ENCODER_FUNCTION.GAME_TREBLE_BOOST =>
                Localized.GameTrebleBoost,
                REMAPPABLE_ENCODER_FUNCTION.GAME_DIALOG_BOOST =>
                Localized.GameDialogBoost,
                REMAPPABLE_ENCODER_FUNCTION.MIC_VOLUME =>
                Localized.MicVolume,
                REMAPPABLE_ENCODER_FUNCTION.MIC_NOISE_GATE_THRESHOLD =>
                Localized.MicNoiseGateThreshold,
                REMAPPABLE_ENCODER_FUNCTION.MIX_GAME_CHAT =>
                Localized.MixGameChat,
                REMAPPABLE_ENCODER_FUNCTION.SUPERHUMAN_HEARING_VOLUME =>
                Localized.SuperhumanHearingVolume,
                _ => ""
            };

        /// <summary>
        /// Toggles are labelled by the setting they switch, not as toggles. MIC_RETURN_TOGGLE shows
        /// Localized.MicMonitorVolume, WORKING_SPACE_SPATIALIZER_TOGGLE shows Localized.Audio3D,
        /// and SUPERHUMAN_HEARING_TOGGLE reuses the superhuman hearing volume text.
        /// </summary>
        public static string FriendlyName(this REMAPPABLE_BUTTON_FUNCTION function)
            => function switch
            {
                REMAPPABLE_BUTTON_FUNCTION.MASTER_VOLUME_TOGGLE =>
                Localized.MasterVolume,
                REMAPPABLE_BUTTON_FUNCTION.GAME_BASS_BOOST_TOGGLE =>
                Localized.GameBassBoost,
                REMAPPABLE_BUTTON_FUNCTION.GAME_TREBLE_BOOST_TOGGLE =>
                Localized.GameTrebleBoost,
                REMAPPABLE_BUTTON_FUNCTION.GAME_DIALOG_BOOST_TOGGLE =>
                Localized.GameDialogBoost,
                REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE_THRESHOLD_TOGGLE =>
                Localized.MicNoiseGateThreshold,
                REMAPPABLE_BUTTON_FUNCTION.MIC_RETURN_TOGGLE =>
                Localized.MicMonitorVolume,
                REMAPPABLE_BUTTON_FUNCTION.WORKING_SPACE_SPATIALIZER_TOGGLE =>
                Localized.Audio3D,
                REMAPPABLE_BUTTON_FUNCTION.GAME_SPACE_SPATIALIZER_TOGLE =>
                Localized.GameSpatializer,
                REMAPPABLE_BUTTON_FUNCTION.SUPERHUMAN_HEARING_TOGGLE =>
                Localized.SuperhumanHearingVolume,
                REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_TOGGLE =>
                Localized.ChatBoost,
                _ => ""
            };
        /// <summary>
        /// Only GAME, MOVIE and MUSIC have names. Any other NX_MODE listed by the product appears
        /// as a blank picker entry.
        /// </summary>
        public static string FriendlyName(this NX_MODE function)
            => function switch
            {
                NX_MODE.GAME => Localized.Game,
                NX_MODE.MOVIE => Localized.Movie,
                NX_MODE.MUSIC => Localized.Music,
                _ => ""
            };
        /// <summary>
        /// OFF is shown with the Legacy text rather than a word for off. The two boost modes each
        /// have their own text.
        /// </summary>
        public static string FriendlyName(this SSH_MODE function)
            => function switch
            {
                SSH_MODE.OFF => Localized.Legacy,
                SSH_MODE.FOOTSTEPS => Localized.FootStepsBoost,
                SSH_MODE.GUN_SHOTS => Localized.GunShotsBoost,
                _ => ""
            };
        /// <summary>
        /// Three chat boost modes are named. A picker built from AllChatBoostModes shows blank
        /// entries for any others.
        /// </summary>
        public static string FriendlyName(this CHAT_BOOST_MODE function)
            => function switch
            {
                CHAT_BOOST_MODE.BOLD_CHAT => Localized.BoldChat,
                CHAT_BOOST_MODE.DYNAMIC_CHAT => Localized.DynamicChat,
                CHAT_BOOST_MODE.ACTIVE_CHAT => Localized.ActiveChat,
                _ => ""
            };
        /// <summary>
        /// A time is named by its minutes joined to the localized unit, giving "10 " followed by the
        /// minutes word; any other value shows blank.
        /// </summary>
        public static string FriendlyName(this AUTO_SHUTOFF_TIME function)
            => function switch
            {
                AUTO_SHUTOFF_TIME.MINUTES_10 => "10" + " " + Localized.Minutes,
                AUTO_SHUTOFF_TIME.ONE_HOUR => "60" + " " + Localized.Minutes,
                AUTO_SHUTOFF_TIME.DISABLED => Localized.Disabled,
                _ => ""
            };

        /// <summary>
        /// This text is not localized. The two fixed strings begin with a space so the result can
        /// follow other text directly, and every other run mode gives an empty string.
        /// </summary>
        public static string FriendlyName(this RUN_MODE mode)
            => mode switch
            {
                RUN_MODE.STAGING => " STAGING",
                RUN_MODE.DEVELOPMENT => " DEVELOPMENT",
                _ => ""
            };
    }
}
