namespace RENNONOR.Core.Products.Viper
{
    public enum LED_MODE : byte
    {
        /// <summary>
        /// The byte values are sent with SET_LED_MODE.
        /// </summary>
        NORMAL = 0,
        STEALTH = 1,
        AUDIO_METERING = 2,

        // The TB app's names for the modes above.
        AUDIO_METER = AUDIO_METERING,
        LED_MODE_NORMAL = NORMAL,
        LED_MODE_STEALTH = STEALTH,
        LED_MODE_AUDIOMTR = AUDIO_METERING
    }
}
