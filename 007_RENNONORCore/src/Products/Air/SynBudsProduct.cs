/*
 * An Air Pearl variant that reports SYN Buds identifiers and names and, on construction, puts a
 * SynBudsEndpoint in both endpoint slots before registering endpoint action handlers.
 */
namespace RENNONOR.Core.Products.Air
{
    public class SynBudsProduct : AirPearlProduct
    {
        public override USB_PID ProductIdentifier => USB_PID.SYN_BUDS;
        public override string CodeName => "SYN Buds";
        public override string MarketingName => "SYN Buds™";
        public override string ConsoleName => "N/A";

        public SynBudsProduct()
        {
            Logger.T();
            Endpoint1 = new Endpoints.SynBudsEndpoint();
            Endpoint2 = new Endpoints.SynBudsEndpoint();
            RegisterEndpointActionHandlers();
        }
    }
}
