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
    }
}
