namespace RENNONOR.Core.Products.Viper
{
    public enum LED_COLOR_TYPE : byte
    {
        /// <summary>
        /// DEFAULT = 0 uses the built-in color. CUSTOM = 1 uses a user-chosen color.
        /// </summary>
        DEFAULT = 0,
        CUSTOM = 1,
        // The built-in color, which is what DEFAULT means.
        BUILTIN = DEFAULT
    }
}
