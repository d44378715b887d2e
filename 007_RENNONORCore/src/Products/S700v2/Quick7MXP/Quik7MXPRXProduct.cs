/*
 * Abstract base for the Quik7 MXP RX variants that fixes their marketing and console names and
 * holds a hardware type.
 */
namespace RENNONOR.Core.Products.S700v2.Quick7MXP
{
    public abstract class Quik7MXPRXProduct : S700v2XProduct
    {
        public override string MarketingName => "Stealth™ 700";

        public override string ConsoleName => "XBOX";

        protected virtual QUICK7_HARDWARE HardwareType { get; set; }
    }
}
