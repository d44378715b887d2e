namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// Value 3 toggles chat boost, where the MPP button enum has MULTI_FUNCTION.
    /// </summary>
    public enum S700V2_REMAPPABLE_BUTTON_FUNCTION : byte
    {
        SSH_ENABLED_TOGGLE = 0,
        GAME_PRESET_CYCLE = 1,
        MIC_NOISE_GATE_ENABLED_TOGGLE = 2,
        CHAT_BOOST_ENABLED_TOGGLE = 3,
    }
}
