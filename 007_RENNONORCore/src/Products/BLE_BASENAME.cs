/*
 * Name strings for each product, kept under the same name as the BLE_BASENAME configuration key,
 * with separate Xbox and PlayStation entries for several product lines. GENERIC has the same text
 * as the GENERIC constants in the code-name and marketing-name classes. Because they are const,
 * each value is copied into the assemblies compiled against it.
 */
namespace RENNONOR.Core.Products {
    public static class BLE_BASENAME {
        // S700
        public const string S700v1X = "Stealth 700 Xbox";
        public const string S700v1P = "Stealth 700 PS4";

        // S700v2
        public const string S700v2X = "Stealth 700 G2 Xbox One";
        public const string S700v2P = "Stealth 700 G2 Playstation";

        //Gen2 Max
        public const string QUIK7MXP = "700 Gen 2 MAX for Xbox";
        public const string QUIK7MPP = "700 Gen 2 MAX for PS BLE"; // cannot use "PS Gen 2 MAX" since it is blank (no printable characters)

        // VIPER
        public const string VIPERX = "Elite SuperAmp X";
        public const string VIPERP = "Elite SuperAmp P";

        // STANDALONE
        public const string AIR_PEARL = "Scout Air";
        public const string SYN_BUDS = "SYN Buds";
        public const string AIR_CHATTY = "Recon Air";

        // Halo
        public const string HALOX = "Stealth Pro Xbox";
        public const string HALOP = "Stealth Pro PlayStation";

        public const string GENERIC = "Generic";
        public const string ELITE_800 = "SelriMex Elite 800";
    }
}
