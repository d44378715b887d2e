/*
 * Callback contract for Longbow state: receiver connection, battery info, mic boom attachment and
 * the auto shutoff time.
 */
namespace RENNONOR.Core.Products.Atlas.Listeners
{
    public interface ILongbowSettingsListener
    {
		void OnRXConnectionStateChanged(bool connected);
		void OnBatteryInfoChanged(BatteryInfo info);

		void OnMicBoomAttachmentStateChanged(bool isAttached);

		void OnAutoShutoffTimeChanged(AUTO_SHUTOFF_TIME time);
	}
}
