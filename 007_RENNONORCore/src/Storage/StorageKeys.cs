/*
 * Gathers string constants used as keys: app settings, per-device success and failure connection
 * counters, rating and feedback counters, and macro entries.
 */
namespace RENNONOR.Core.Storage
{
    public class StorageKeys
    {
        /// <summary>
        /// These are const values, so the strings are copied into each compiled caller. Changing a
        /// value changes the key string itself, and anything already keyed by the old string stops
        /// matching.
        /// </summary>
        public const string IS_SHAKE_TO_LOG_ENABLED_KEY = "IsShakeToLogEnabled";
        public const string RUNMODE_KEY = "RunMode";
        public const string LOG_LEVEL_KEY = "LogLevel";
        public const string IS_DIAGNOSTICS_ENABLED = "IsDiagnosticsEnabled";
        public const string HEADSET_CODE_NAME_KEY = "HeadsetCodeNameString";
        public const string DONT_SHOW_E800_PREFERENCE_KEY = "DontShowE800AlertDialogAgain";

        // settings general
        public const string SUCCESS_S700V1_P_CONNECTIONS_KEY = "SUCCESS_S700V1_P_CONNECTIONS";
        /// <summary>
        /// Each SUCCESS_..._KEY has an UNSUCCESS_..._KEY partner for the same device group. Every
        /// value here is its constant's name without the "_KEY" suffix.
        /// </summary>
        public const string SUCCESS_S700V1_X_CONNECTIONS_KEY = "SUCCESS_S700V1_X_CONNECTIONS";
        public const string UNSUCCESS_S700V1_P_CONNECTIONS_KEY = "UNSUCCESS_S700V1_P_CONNECTIONS";
        public const string UNSUCCESS_S700V1_X_CONNECTIONS_KEY = "UNSUCCESS_S700V1_X_CONNECTIONS";
        public const string S700v2_GAME_CUSTOM_EQ_KEY = "S700v2GameCustomEQNames";
        public const string S7000V2_CUSTOM_PRESET_KEY = "S700v2CustomPreset";
        public const string SUCCESS_S700V2_P_CONNECTIONS_KEY = "SUCCESS_S700V2_P_CONNECTIONS";
        public const string SUCCESS_S700V2_X_CONNECTIONS_KEY = "SUCCESS_S700V2_X_CONNECTIONS";
        public const string UNSUCCESS_S700V2_P_CONNECTIONS_KEY = "UNSUCCESS_S700V2_P_CONNECTIONS";
        public const string UNSUCCESS_S700V2_X_CONNECTIONS_KEY = "UNSUCCESS_S700V2_X_CONNECTIONS";
        public const string VIPER_GAME_CUSTOM_EQ_KEY = "ViperGameCustomEQs";
        public const string VIPER_STREAM_CUSTOM_EQ_KEY = "ViperStreamCustomEQs";
        public const string VIPER_LED_COLORS_KEY = "ViperLEDColors";
        public const string SUCCESS_VIPER_P_CONNECTIONS_KEY = "SUCCESS_VIPER_P_CONNECTIONS";
        public const string SUCCESS_VIPER_X_CONNECTIONS_KEY = "SUCCESS_VIPER_X_CONNECTIONS";
        public const string UNSUCCESS_VIPER_P_CONNECTIONS_KEY = "UNSUCCESS_VIPER_P_CONNECTIONS";
        public const string UNSUCCESS_VIPER_X_CONNECTIONS_KEY = "UNSUCCESS_VIPER_X_CONNECTIONS";
        public const string SUCCESS_QUICK7_MXP_CONNECTIONS_KEY = "SUCCESS_QUICK7_MXP_CONNECTIONS";
        public const string SUCCESS_QUICK7_MPP_CONNECTIONS_KEY = "SUCCESS_QUICK7_MPP_CONNECTIONS";
        public const string UNSUCCESS_QUICK7_MXP_CONNECTIONS_KEY = "UNSUCCESS_QUICK7_MXP_CONNECTIONS";
        public const string UNSUCCESS_QUICK7_MPP_CONNECTIONS_KEY = "UNSUCCESS_QUICK7_MPP_CONNECTIONS";
        public const string SUCCESS_AIR_PEARL_CONNECTIONS_KEY = "SUCCESS_AIR_PEARL_CONNECTIONS";
        public const string UNSUCCESS_AIR_PEARL_CONNECTIONS_KEY = "UNSUCCESS_AIR_PEARL_CONNECTIONS";
        public const string SUCCESS_SYN_BUDS_CONNECTIONS_KEY = "SUCCESS_SYN_BUDS_CONNECTIONS";
        public const string UNSUCCESS_SYN_BUDS_CONNECTIONS_KEY = "UNSUCCESS_SYN_BUDS_CONNECTIONS";
        public const string SUCCESS_AIR_CHATTY_CONNECTIONS_KEY = "SUCCESS_AIR_CHATTY_CONNECTIONS";
        public const string UNSUCCESS_AIR_CHATTY_CONNECTIONS_KEY = "UNSUCCESS_AIR_CHATTY_CONNECTIONS";

        /// <summary>
        /// These four follow the same pattern: success and failure pairs for the X and P variants,
        /// with each value being the name minus "_KEY".
        /// </summary>
        public const string SUCCESS_HALO_X_CONNECTIONS_KEY = "SUCCESS_HALO_X_CONNECTIONS";
        public const string SUCCESS_HALO_P_CONNECTIONS_KEY = "SUCCESS_HALO_P_CONNECTIONS";
        public const string UNSUCCESS_HALO_X_CONNECTIONS_KEY = "UNSUCCESS_HALO_X_CONNECTIONS";
        public const string UNSUCCESS_HALO_P_CONNECTIONS_KEY = "UNSUCCESS_HALO_P_CONNECTIONS";
        /// <summary>
        /// In this group the values do not echo the constant names. For example,
        /// FEEDBACK_DATE_USER_RATED_APP_KEY holds "DATE_USER_HAS_RATED_THE_APP", so keys must be
        /// taken from the constants and not rebuilt from the names.
        /// </summary>
        public const string FEEDBACK_DATE_USER_RATED_APP_KEY = "DATE_USER_HAS_RATED_THE_APP";
        public const string RATE_DATE_USER_SENT_IMPROVE_FEEDBACK_KEY = "DATE_USER_HAS_SENT_IMPROVE_FEEDBACK";
        public const string RATE_TIMES_USER_OPENED_APP_KEY = "TIMES_USER_HAS_OPENED_THE_APP";
        public const string RATE_DATE_APP_WAS_INSTALLED__KEY = "DATE_APP_WAS_INSTALLED";
        public const string RATE_NUMBER_CUSTOMEQ_SAVES_KEY = "NUMBER_CUSTOM_EQ_WAS_SAVE";
        public const string FEEDBACK_NUMBER_POSPOSE_RATE_KEY = "NUMBER_USER_HAS_POSPOSE_TO_RATED_APP";
        public const string FEEDBACK_DATE_POSPOSE_RATE_KEY = "DATE_USER_POSPOSE_TO_RATED_APP";

        // macro keys
        public const string MASTER_MUTE_MACRO_KEY = "MASTER_MUTE_MACRO_KEY";
        /// <summary>
        /// In the macro group every value is exactly its constant's name, including the spelling.
        /// </summary>
        public const string THREED_AUDIO_MACRE_KEY = "THREED_AUDIO_MACRE_KEY";
        public const string CHAT_BOOST_MACRO_KEY = "CHAT_BOOST_MACRO_KEY";
        public const string GAME_BASS_BOOST_MACRO_KEY = "GAME_BASS_BOOST_MACRO_KEY";
        public const string GAME_TREBLE_BOOST_MACRO_KEY = "GAME_TREBLE_BOOST_MACRO_KEY";
        public const string GAME_DIALOG_LEVEL_MACRO_KEY = "GAME_DIALOG_LEVEL_MACRO_KEY";
        public const string GAME_SPETIALIZER_MACRO_KEY = "GAME_SPETIALIZER_MACRO_KEY";
        public const string MIC_MUTE_MACRO_KEY = "MIC_MUTE_MACRO_KEY";
        public const string NOISE_GATE_MACRO_KEY = "NOISE_GATE_MACRO_KEY";
        public const string SHH_MACRO_KEY = "SHH_MACRO_KEY";
        public const string MIC_MONITORING_MACRO_KEY = "MIC_MONITORING_MACRO_KEY";
        public const string ACTIVE_NOISE_CANCELLATION_MACRO_KEY = "ACTIVE_NOISE_CANCELLATION_MACRO_KEY";
    }
}
