/*
 * Identifies the ViperX variant through fixed property values and, on construction, installs its
 * own application and bootloader endpoints before it registers endpoint action handlers.
 */
namespace RENNONOR.Core.Products.Viper
{
    public class ViperXProduct : ViperProduct
    {
        #region Product required
        public override LEDColor DefaultLEDColor
        {
            get
            {
                // A new LEDColor is built on every read, so callers never share one instance.
                return new LEDColor(0f, 1f, 0f, "Green", LED_COLOR_TYPE.BUILTIN);
            }
        }

        public override USB_PID ProductIdentifier
        {
            get
            {
                return USB_PID.VIPERX_XBOX_APP;
            }
        }

        public override string CodeName
        {
            get
            {
                return "ViperX";
            }
        }

        public override string MarketingName
        {
            get
            {
                return "SuperAmp™";
            }
        }

        public override string ConsoleName
        {
            get
            {
                return "XBOX";
            }
        }

        #endregion

        #region Constructor
        public ViperXProduct()
        {
            Logger.T();

            ApplicationEndpoint = new RENNONOR.Core.Products.Viper.Endpoints.ViperXApplicationEndpoint();
            BootloaderEndpoint = new RENNONOR.Core.Products.Viper.Endpoints.ViperXBootloaderEndpoint();

            // Keep this call after both endpoint assignments; it is the last step of construction
            // and runs with the ViperX endpoints already in place.
            RegisterEndpointActionHandlers();
        }
        #endregion
    }
}
