namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// Values 0 to 2 match MPP_REMAPPABLE_ENCODER_FUNCTION. CHAT_LEVEL = 3 exists only here.
    /// </summary>
    public enum S700V2_REMAPPABLE_ENCODER_FUNCTION : byte
    {
        MIC_MONITOR_LEVEL = 0,
        SSH_LEVEL = 1,
        BT_LEVEL = 2,
        CHAT_LEVEL = 3,

        // Functions the products and screens name that the protocol gives no byte for; they take
        // the next free values.
        MASTER_VOLUME = 4,
        MIC_VOLUME = 5,
        CHAT_BOOST_LEVEL = 6,
        PlaybackVolume = 7,
        SENDTuning = 8,
        ChatVolume = 9,

        // The TB app's names for the functions above.
        SUPERHUMAN_HEARING_VOLUME = SSH_LEVEL,
        BLUETOOTH_VOLUME = BT_LEVEL,
        CHAT_VOLUME = CHAT_LEVEL
    }
}
