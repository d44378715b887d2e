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
        CHAT_LEVEL = 3
    }
}
