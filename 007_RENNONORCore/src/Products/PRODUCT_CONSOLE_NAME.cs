/*
 * Console label for each product. The values repeat as XBOX or PlayStation, so a label names the
 * console family but cannot identify a product; NOT_APPLICABLE is the only other value.
 */
namespace RENNONOR.Core.Products
{
    public static class PRODUCT_CONSOLE_NAME
    {
        // S700
        public const string S700v1X = "XBOX";
        public const string S700v1P = "PlayStation";

        // VIPER
        public const string VIPERX = "XBOX";
        public const string VIPERP = "PlayStation";

        // S700v2
        public const string S700v2X = "XBOX";
        public const string S700v2P = "PlayStation";

        //Gen2 Max
        public const string QUIK7MXP = "XBOX";
        public const string QUIK7MPP = "PlayStation";

        // Halo
        public const string HALOX = "XBOX";
        public const string HALOP = "PlayStation";

        public const string NOT_APPLICABLE = "N/A";
    }
}
