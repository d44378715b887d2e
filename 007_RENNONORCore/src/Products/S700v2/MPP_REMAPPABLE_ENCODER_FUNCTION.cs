namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// Same as the S700V2 encoder enum without CHAT_LEVEL.
    /// </summary>
    public enum MPP_REMAPPABLE_ENCODER_FUNCTION : byte
    {
        MIC_MONITOR_LEVEL = 0,
        SSH_LEVEL = 1,
        BT_LEVEL = 2,

        // The TB app's MPP functions (its wheel screen lists only these); they take the next free
        // values.
        PlaybackVolume = 3,
        SENDTuning = 4,
        ChatVolume = 5,
    }
}
