/*
 * Describes the Xbox variant of the Viper product: fixed identity values (USB product id, code
 * name, marketing name and console name), a green default LED color, and two endpoints,
 * application and bootloader, which the constructor creates with a reference back to this product.
 */
using System.Collections.Generic;

using RENNONOR.Products.Viper.Endpoints;
using RENNONOR.Products.Endpoints;

using RENNONOR.Utilities;
using RENNONOR.Utilities.Bluetooth;
using RENNONOR.Utilities.Bluetooth.PacketProcessor;
using RENNONOR.Utilities.Native;

namespace RENNONOR.Products.Viper
{
    public class ViperXProduct : ViperProduct
    {
        // Endpoints --------------------------------------------------

        public override LEDColor DefaultLEDColor => new LEDColor(0f, 1f, 0f, "Green", LED_COLOR_TYPE.NAMED);

        /// <summary>
        /// Main Application Endpoint.
        /// </summary>
        /// <value>The application endpoint.</value>
        public ViperXApplicationEndpoint ApplicationEndpoint { get; private set; }

        /// <summary>
        /// Bootloader Endpoint (OTA Updater)
        /// </summary>
        /// <value>The bootloader endpoint.</value>
        public ViperXBootloaderEndpoint BootloaderEndpoint { get; private set; }

        public override USB_PID ProductIdentifier { get => USB_PID.VIPERX_XBOX_APP; }

        public override string CodeName { get => "Viper X"; }
        public override string MarketingName { get => "Elite SuperAmp Xbox One"; }

        public override string ConsoleName { get => "XBOX"; }

        /// <summary>
        /// A new list is built on each read, so changing the returned list doesn't change the
        /// product; the application endpoint comes first, then the bootloader.
        /// </summary>
        public override List<ProductEndpoint> Endpoints => new List<ProductEndpoint>() { ApplicationEndpoint, BootloaderEndpoint };

        #region Constructors

        public ViperXProduct() : base()
        {
            Logger.T("ViperXProduct()");

            ApplicationEndpoint = new ViperXApplicationEndpoint(this);
            BootloaderEndpoint = new ViperXBootloaderEndpoint(this);
        }

        #endregion
    }
}
