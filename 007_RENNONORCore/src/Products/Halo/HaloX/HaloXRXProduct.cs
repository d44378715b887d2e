/*
 * Receiver variant of the Halo X product: it fixes its USB identifiers and names, and its
 * constructor creates the application and bootloader endpoints.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Halo.Endpoints.HaloX;

namespace RENNONOR.Core.Products.Halo.HaloX
{
    public class HaloXRXProduct : HaloXProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.HALOX_RX_PC_APP;
        public override USB_PID BootloaderIdentifier => USB_PID.HALOX_RX_PC_BOOTLOADER;
        public override string CodeName => "Halo X RX";
        public override string MarketingName => "Stealth™ Pro";
        public override string ConsoleName => "XBOX";

        public HaloXRXProduct()
        {
            Logger.T();
            ApplicationEndpoint = new HaloXRXApplicationEndpoint();
            BootloaderEndpoint = new HaloXRXBootloaderEndpoint();
            // Registration runs only after both endpoints are assigned.
            RegisterEndpointActionHandlers();

        }


    }
}
