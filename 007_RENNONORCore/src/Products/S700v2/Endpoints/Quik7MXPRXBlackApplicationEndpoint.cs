using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Products.S700v2.Endpoints
{
    /// <summary>
    /// The black Quick7 MXP headset's DIAG endpoint: PIC32 (QUIK7MXP_RX_BLACK_APP) or Skyworks (QUIK7MXP_W_RX_BLACK_APP).
    /// </summary>
    public class Quik7MXPRXBlackApplicationEndpoint : Quik7MXPRXApplicationEndpoint
    {
        public Quik7MXPRXBlackApplicationEndpoint() : base("Black", USB_PID.QUIK7MXP_RX_BLACK_APP, USB_PID.QUIK7MXP_W_RX_BLACK_APP)
        {
        }
    }
}
