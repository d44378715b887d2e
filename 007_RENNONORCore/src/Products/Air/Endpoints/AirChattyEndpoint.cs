namespace RENNONOR.Core.Products.Air.Endpoints
{
    /// <summary>
    /// The single AirChatty unit: the same Audiowise services as an AirPearl earbud, under its own
    /// advertised name. It answers the OTA (VELROVIO) messages.
    /// </summary>
    public class AirChattyEndpoint : AirPearlEndpoint
    {
        protected override string BLEBasename => BLE_BASENAME.AIR_CHATTY;

        protected override string GenericName => "AirChatty";
    }
}
