namespace RENNONOR.Core.Products.Air.Endpoints
{
    /// <summary>
    /// A SYN Buds earbud: the AirPearl earbud under its own advertised name.
    /// </summary>
    public class SynBudsEndpoint : AirPearlEndpoint
    {
        protected override string BLEBasename => BLE_BASENAME.SYN_BUDS;

        protected override string GenericName => "SYN Buds Earbud";
    }
}
