using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Products.S700v2.Endpoints
{
    /// <summary>
    /// The blue Quick7 MXP headset's DIAG endpoint: PIC32 (QUIK7MXP_RX_BLUE_APP) or Skyworks (QUIK7MXP_W_RX_BLUE_APP).
    /// </summary>
    public class Quik7MXPRXBlueApplicationEndpoint : Quik7MXPRXApplicationEndpoint
    {
        public Quik7MXPRXBlueApplicationEndpoint() : base("Blue", USB_PID.QUIK7MXP_RX_BLUE_APP, USB_PID.QUIK7MXP_W_RX_BLUE_APP)
        {
        }
    }
}
