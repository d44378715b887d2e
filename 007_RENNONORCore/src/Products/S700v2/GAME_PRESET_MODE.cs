namespace RENNONOR.Core.Products.S700v2
{
    /// <summary>
    /// The byte values are sent as stored. NONE = 5 lies outside the selectable presets 0 to 4.
    /// </summary>
    public enum GAME_PRESET_MODE : byte
    {
        SIGNATURE_SOUND = 0,
        BASS_BOOST = 1,
        BASS_AND_TREBLE_BOOST = 2,
        VOCAL_BOOST = 3,
        CUSTOM = 4,
        NONE = 5,
        // Presets the products and screens name that the protocol gives no byte for; they take
        // the next free values.
        FPS = 6,
        RTS = 7,
        MOBA = 8,
        CUSTOM_DEFAULT = 9
    }
}
