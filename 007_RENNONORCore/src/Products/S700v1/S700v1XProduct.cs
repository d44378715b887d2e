using RENNONOR.Core.Products.S700v1.Endpoints;

namespace RENNONOR.Core.Products.S700v1
{
    /// <summary>
    /// The Xbox model: the S700v1 settings without a surround mode.
    /// </summary>
    public class S700v1XProduct : S700v1Product
    {
        public override USB_PID ProductIdentifier => USB_PID.S700v1X_RX_APP;
        public override string CodeName => PRODUCT_CODE_NAME.S700v1X_RX;
        public override string MarketingName => PRODUCT_MARKETING_NAME.S700v1X_RX;
        public override string ConsoleName => PRODUCT_CONSOLE_NAME.S700v1X;

        public S700v1XProduct() : base()
        {
            Logger.T();

            ApplicationEndpoint = new S700v1XApplicationEndpoint();
            BootloaderEndpoint = new S700v1XBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }
    }
}
