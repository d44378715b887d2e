/*
 * Callback contract through which an implementer receives each new AirChattyBatteryLevel.
 */
namespace RENNONOR.Core.Products.Air.Listeners
{
    public interface IAirChattySettingsListener
    {
        void OnBatteryLevelUpdated(AirChattyBatteryLevel level);
    }
}
