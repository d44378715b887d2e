namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// Value 3 is MULTI_FUNCTION here, where the S700V2 button enum has CHAT_BOOST_ENABLED_TOGGLE.
    /// </summary>
    public enum MPP_REMAPPABLE_BUTTON_FUNCTION : byte
    {
        SSH_ENABLED_TOGGLE = 0,
        GAME_PRESET_CYCLE = 1,
        MIC_NOISE_GATE_ENABLED_TOGGLE = 2,
        MULTI_FUNCTION = 3,

        // The TB app's MPP functions (its mode screen lists only these); they take the next free
        // values.
        REMAPPABLE_BACK_PADDLES = 4,
        ACCESS_CONTROLLER_SETTINGS = 5,
        TRIGGER_LEVER = 6,
        DPAD_TO_AD = 7,
    }

}
