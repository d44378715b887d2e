/*
 * Callbacks for headset status: battery info, TX state, and master volume as a float.
 */
using RENNONOR.Core.Products;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.Interfaces.Halo
{
    public interface IHeadsetDescription
    {
        void OnBatteryInfoChanged(BatteryInfo info);
        void OnTXStateChanged(TX_STATE state);
        void OnMasterVolumeChanged(float level);
    }
}
