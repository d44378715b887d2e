namespace RENNONOR.Core.Products.S700v2.Listeners
{
    /// <summary>
    /// Callbacks for settings updates that only the Xbox variant of S700v2 products provides.
    /// </summary>
    public interface IS700v2XSettingsListener
    {
        /// <summary>
        /// Chat level is reported only by the Xbox variant.
        /// </summary>
        void OnChatLevelChanged(float level);
    }
}
