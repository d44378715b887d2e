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

        // Functions the products and screens name that the protocol gives no byte for; they take
        // the next free values.
        NONE = 4,
        MIC_MONITOR_ENABLED_TOGGLE = 5,
        REMAPPABLE_BACK_PADDLES = 6,
        ACCESS_CONTROLLER_SETTINGS = 7,
        TRIGGER_LEVER = 8,
        DPAD_TO_AD = 9,

        // The TB app's names for the functions above.
        SUPERHUMAN_HEARING = SSH_ENABLED_TOGGLE,
        GAME_PRESET = GAME_PRESET_CYCLE,
        MIC_NOISE_GATE = MIC_NOISE_GATE_ENABLED_TOGGLE,
        CHAT_BOOST = CHAT_BOOST_ENABLED_TOGGLE,
    }
}
