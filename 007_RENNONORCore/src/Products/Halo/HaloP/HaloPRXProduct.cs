/*
 * Concrete receiver-side variant of the HaloP product. It reports fixed USB product and bootloader
 * identifiers and names, and exposes OtherEndpoint as a plain settable property. Its constructor
 * creates the application and bootloader endpoints.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Halo.Endpoints.HaloP;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.HaloP {
    public class HaloPRXProduct : HaloPProduct {

        public override ProductEndpoint OtherEndpoint {
            get; set;
        }


        public override USB_PID ProductIdentifier {
            get { return USB_PID.HALOP_RX_APP; }
        }


        public override USB_PID BootloaderIdentifier {
            get { return USB_PID.HALOP_RX_BOOTLOADER; }
        }


        public override string CodeName {
            get { return "Halo P RX"; }
        }


        public override string MarketingName {
            get { return "Stealth™ Pro"; }
        }


        public override string ConsoleName {
            get { return "PlayStation"; }
        }


        public HaloPRXProduct() {
            Logger.T();

            // Both endpoints are assigned before RegisterEndpointActionHandlers is called, so the
            // registration runs with them in place.
            ApplicationEndpoint = new HaloPRXApplicationEndpoint();
            BootloaderEndpoint = new HaloPRXBootloaderEndpoint();
            this.RegisterEndpointActionHandlers();
        }
    }
}
