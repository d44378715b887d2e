/*
 * Callbacks that show and hide a loading state while reconnecting.
 */
namespace RENNONOR.Core.Products.Listeners
{
    public interface IReconnectingSettingsListener
    {
        void ShowLoadingProcess();
        void HideLoadingProcess();
    }
}
