/*
 * Internal code names for each product, split into TX and RX sides for paired products and into
 * Black and Blue receivers for one product line. Every value here is distinct, unlike the
 * marketing names, where several products share the same text, so these strings can tell products
 * apart.
 */
namespace RENNONOR.Core.Products {
    public static class PRODUCT_CODE_NAME {
        // S700
        public const string S700v1X_RX = "Reight/700v1X";
        public const string S700v1P_RX = "Raptor/700v1P";

        // VIPER
        public const string VIPERX = "ViperX";
        public const string VIPERP = "ViperP";

        // S700v2
        public const string S700v2X_RX = "700v2X";
        public const string S700v2P_RX = "700v2P";

        //Gen2 Max
        public const string QUIK77MXP_RX_BLACK = "Quik7 MXP RX Black";
        public const string QUIK77MXP_RX_BLUE = "Quik7 MXP RX Blue";
        public const string QUIK77MPP_RX = "Quik7 MPP RX";

        // WARHEART
        public const string LONGBOW_TX = "Longbow TX";
        public const string LONGBOW_RX = "Longbow RX";
        public const string DAGGER = "Dagger";

        // STANDALONE
        public const string AIR_PEARL = "Air Pearl";
        /// <summary>
        /// SYN_BUDS matches BLE_BASENAME.SYN_BUDS exactly, while the code names and BLE names of
        /// the other products differ.
        /// </summary>
        public const string SYN_BUDS = "SYN Buds";
        public const string AIR_CHATTY = "Air Chatty";

        // FLAGSHIP
        public const string FLAGSHIP_TX = "Flagship TX";
        public const string FLAGSHIP_RX = "Flagship RX";

        // Halo
        public const string HALOX_TX = "Halo X TX";
        public const string HALOX_RX = "Halo X RX";
        public const string HALOP_TX = "Halo P TX";
        public const string HALOP_RX = "Halo P RX";

        /// <summary>
        /// Same text as the GENERIC constants in BLE_BASENAME and PRODUCT_MARKETING_NAME.
        /// </summary>
        public const string GENERIC = "Generic";
    }
}
