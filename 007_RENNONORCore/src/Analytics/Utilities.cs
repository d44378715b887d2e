/*
 * Holds the property keys used to count successful and unsuccessful headset connections, paired
 * per model and per console variant. It also holds an extension method that maps each known
 * Product subtype to the Bluetooth name that device uses, falling back to "UNKNOWN".
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.HaloP;

namespace RENNONOR.Core.Analytics
{
    public static class Utilities
    {
        #region App sensor keys

        /// <summary>
        /// Key under which the headset code name is recorded.
        /// </summary>
        public const string HEADSET_CODE_NAME_KEY = "HeadsetCodeNameString";
        /// <summary>
        /// Keys come in SUCCESS/UNSUCCESS pairs for each model, with P and X marking the
        /// PlayStation and Xbox variants, matching the names in BLEName below.
        /// </summary>
        public const string SUCCESS_VIPER_P_CONNECTIONS_KEY = "SUCCESS_VIPER_P_CONNECTIONS";
        public const string SUCCESS_VIPER_X_CONNECTIONS_KEY = "SUCCESS_VIPER_X_CONNECTIONS";
        public const string SUCCESS_S700V1_P_CONNECTIONS_KEY = "SUCCESS_S700V1_P_CONNECTIONS";
        public const string SUCCESS_S700V1_X_CONNECTIONS_KEY = "SUCCESS_S700V1_X_CONNECTIONS";
        public const string SUCCESS_S700V2_P_CONNECTIONS_KEY = "SUCCESS_S700V2_P_CONNECTIONS";
        public const string SUCCESS_S700V2_X_CONNECTIONS_KEY = "SUCCESS_S700V2_X_CONNECTIONS";
        public const string UNSUCCESS_VIPER_P_CONNECTIONS_KEY = "UNSUCCESS_VIPER_P_CONNECTIONS";
        public const string UNSUCCESS_VIPER_X_CONNECTIONS_KEY = "UNSUCCESS_VIPER_X_CONNECTIONS";
        public const string UNSUCCESS_S700V1_P_CONNECTIONS_KEY = "UNSUCCESS_S700V1_P_CONNECTIONS";
        public const string UNSUCCESS_S700V1_X_CONNECTIONS_KEY = "UNSUCCESS_S700V1_X_CONNECTIONS";
        public const string UNSUCCESS_S700V2_P_CONNECTIONS_KEY = "UNSUCCESS_S700V2_P_CONNECTIONS";
        public const string UNSUCCESS_S700V2_X_CONNECTIONS_KEY = "UNSUCCESS_S700V2_X_CONNECTIONS";
        public const string SUCCESS_QUICK7_MXP_CONNECTIONS_KEY = "SUCCESS_QUICK7_MXP_CONNECTIONS";
        public const string UNSUCCESS_QUICK7_MXP_CONNECTIONS_KEY = "UNSUCCESS_QUICK7_MPX_CONNECTIONS";
        public const string SUCCESS_QUICK7_MPP_CONNECTIONS_KEY = "SUCCESS_QUICK7_MPP_CONNECTIONS";
        public const string UNSUCCESS_QUICK7_MPP_CONNECTIONS_KEY = "UNSUCCESS_QUICK7_MPP_CONNECTIONS";
        public const string SUCCESS_AIR_PEARL_CONNECTIONS_KEY = "SUCCESS_AIR_PEARL_CONNECTIONS";
        public const string UNSUCCESS_AIR_PEARL_CONNECTIONS_KEY = "UNSUCCESS_AIR_PEARL_CONNECTIONS";
        public const string SUCCESS_SYN_BUDS_CONNECTIONS_KEY = "SUCCESS_SYN_BUDS_CONNECTIONS";
        public const string UNSUCCESS_SYN_BUDS_CONNECTIONS_KEY = "UNSUCCESS_SYN_BUDS_CONNECTIONS";
        public const string SUCCESS_AIR_CHATTY_CONNECTIONS_KEY = "SUCCESS_AIR_CHATTY_CONNECTIONS";
        public const string UNSUCCESS_AIR_CHATTY_CONNECTIONS_KEY = "UNSUCCESS_AIR_CHATTY_CONNECTIONS";
        public const string SUCCESS_HALO_X_CONNECTIONS_KEY = "SUCCESS_HALO_X_CONNECTIONS";
        public const string UNSUCCESS_HALO_X_CONNECTIONS_KEY = "UNSUCCESS_HALO_X_CONNECTIONS";
        public const string SUCCESS_HALO_P_CONNECTIONS_KEY = "SUCCESS_HALO_P_CONNECTIONS";
        public const string UNSUCCESS_HALO_P_CONNECTIONS_KEY = "UNSUCCESS_HALO_P_CONNECTIONS";


        #endregion

        #region Bluetooth names

        /// <summary>
        /// The checks run top to bottom with is, so the first matching type wins, and a subclass of
        /// a listed type takes the name of the first check it passes. A null product, or one
        /// matching no listed type, returns "UNKNOWN".
        /// </summary>
        public static string BLEName(this Product product)
        {
            if (product is ViperPProduct) { return "Elite SuperAmp P"; }
            if (product is ViperXProduct) { return "Elite SuperAmp X"; }
            if (product is QuikMPPRXProduct) { return "700 Gen 2 MAX for PS BLE"; }
            // The black and blue Xbox receivers share one Bluetooth name, so the name alone cannot
            // tell them apart.
            if (product is Quik7MXPRXBlackProduct) { return "700 Gen 2 MAX for Xbox"; }
            if (product is Quik7MXPRXBlueProduct) { return "700 Gen 2 MAX for Xbox"; }
            if (product is S700v2PProduct) { return "Stealth 700 G2 Playstation"; }
            if (product is S700v2XProduct) { return "Stealth 700 G2 Xbox One"; }
            if (product is S700v1PProduct) { return "Stealth 700 PS4"; }
            if (product is S700v1XProduct) { return "Stealth 700 Xbox"; }
            if (product is SynBudsProduct) { return "SYN Buds"; }
            if (product is AirPearlProduct) { return "Scout Air"; }
            if (product is AirChattyProduct) { return "Recon Air"; }
            if (product is HaloXProduct) { return "Stealth Pro Xbox"; }
            if (product is HaloPProduct) { return "Stealth Pro PlayStation"; }

            return "UNKNOWN";
        }

        #endregion
    }
}
