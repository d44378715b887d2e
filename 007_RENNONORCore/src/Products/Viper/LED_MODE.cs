namespace RENNONOR.Core.Products.Viper
{
    public enum LED_MODE : byte
    {
        /// <summary>
        /// The byte values are sent with SET_LED_MODE.
        /// </summary>
        NORMAL = 0,
        STEALTH = 1,
        AUDIO_METERING = 2
    }
}
