using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Listeners
{
    /// <summary>
    /// This interface defines all the callbacks available for HALO_X products.
    /// Implement this interface in case you are a listener of this kind of product.
    /// </summary>
    public interface IHaloXSettingsListener
    {
        /// <summary>
        /// Chat boost has both a volume and an enabled flag, and each is reported on its own.
        /// </summary>
        void OnChatBoostVolumeChanged(float level);
        void OnChatBoostEnabledChanged(bool enabled);

        /// <summary>
        /// Reports the game/chat mix as a single float level.
        /// </summary>
        void OnGameChatMixLevelChanged(float level);
    }
}
