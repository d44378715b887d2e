namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// PRIMARY is 0 and SECONDARY takes 1 implicitly.
    /// </summary>
    public enum AIRPEARL_SIDE
    {
        PRIMARY = 0,
        SECONDARY
    }

    /// <summary>
    /// Selects between the two GATT service groups in Constants: OTA for firmware update and CS for
    /// the other one.
    /// </summary>
    public enum AW_CHANNEL
    {
        OTA = 0,
        CS
    }

    public static class Constants
    {
        /// <summary>
        /// All six UUIDs share the same suffix and differ only in the first group. The service and
        /// its TX and RX characteristics must be used as a set.
        /// </summary>
        public const string AW_BLE_CS_GATT_SERVICE_UUID_STR = "4157B00B-D129-AEB5-859B-D547E30FFCB1";
        public const string AW_BLE_CS_GATT_TX_CHAR_UUID_STR = "4157B611-D129-AEB5-859B-D547E30FFCB1";
        public const string AW_BLE_CS_GATT_RX_CHAR_UUID_STR = "4157B612-D129-AEB5-859B-D547E30FFCB1";
        /// <summary>
        /// With the standard 3-byte ATT header, a 247-byte MTU leaves 244 bytes of payload per
        /// write.
        /// </summary>
        public const int AW_BLE_CS_GATT_PREFERRED_MTU = 247;

        // Firmware OTA Specific
        public const string AW_BLE_OTA_GATT_SERVICE_UUID_STR = "4157A00A-D129-AEB5-859B-D547E30FFCB1";
        public const string AW_BLE_OTA_GATT_TX_CHAR_UUID_STR = "4157B511-D129-AEB5-859B-D547E30FFCB1";
        public const string AW_BLE_OTA_GATT_RX_CHAR_UUID_STR = "4157B512-D129-AEB5-859B-D547E30FFCB1";
        /// <summary>
        /// With the 3-byte ATT header, a 185-byte MTU leaves 182 bytes of payload.
        /// </summary>
        public const int AW_BLE_OTA_GATT_PREFERRED_MTU = 185;
    }

    public static class AW_IODEVICE_CONFIGURATION_KEY
    {
        /// <summary>
        /// The stored key text is "AW_EARBUD_SIDE", not the constant name.
        /// </summary>
        public const string AIRPEARL_SIDE = "AW_EARBUD_SIDE";
    }

    /// <summary>
    /// Values run from 0 to 4 in declaration order, so reordering changes the bytes sent.
    /// </summary>
    public enum TAP_ACTION : byte
    {
        SINGLE_TAP = 0,
        DOUBLE_TAP,
        TRIPLE_TAP,
        HOLD_2_SECONDS,
        DOUBLE_TAP_THEN_LONG_HOLD,

        // The mobile app's labels for the last two actions, in the same order.
        HOLD_TAP_X_SECONDS = HOLD_2_SECONDS,
        SHORT_TAPS = DOUBLE_TAP_THEN_LONG_HOLD,

        // The names the mobile app's tap remapping uses, in the same order.
        SINGLE = SINGLE_TAP,
        DOUBLE = DOUBLE_TAP,
        TRIPPLE = TRIPLE_TAP,
        HOLD_2_SEC = HOLD_2_SECONDS,
        DBL_PRESS_LNG_HOLD = DOUBLE_TAP_THEN_LONG_HOLD,
    }

    /// <summary>
    /// 0 means no function is assigned. The other values follow declaration order.
    /// </summary>
    public enum BUTTON_FUNCTION : byte
    {
        NONE = 0,
        PLAY_PAUSE,
        PREVIOUS_TRACK,
        NEXT_TRACK,
        VOICE_RECOGNITION,
        VOLUME_UP,
        VOLUME_DOWN,
        TOGGLE_GAMING_MODE,
        TOGGLE_ANC,
        TOGGLE_HEAR_THROUGH,
        CONTROL_AMBIENT_SOUND,
        TOGGLE_VOICE_ACTIVATION,
        TOGGLE_SURROUND,

        // Functions no slot may hold (ButtonFunctions.AllDisallowedFunctions); no byte is given
        // for them, so they take the next values (13 to 19).
        SAMPLE_EQ,
        SAMPLE_AUDIO_SETTING,
        SAMPLE_ANC,
        SAMPLE_ASSISTIVE_HEARING,
        MAX_VOLUME,
        MIN_VOLUME,
        LANGUAGE_CHANGE,

        // The mobile app's names for the five allowed functions.
        SKIP_BACK = PREVIOUS_TRACK,
        SKIP_FORWARD = NEXT_TRACK,
        SMART_ASSISTANT = VOICE_RECOGNITION,
        GAME_MODE = TOGGLE_GAMING_MODE
    }
}
