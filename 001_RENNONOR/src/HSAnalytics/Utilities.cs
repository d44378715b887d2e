/*
 * Holds the string keys used to count successful and unsuccessful connections for each headset
 * family and its P or X variant, plus a key for the headset code name. It also adds an extension
 * method that maps a Product to a display name.
 */
using System;
using RENNONOR.Products;
using RENNONOR.Products.S700v2;
using RENNONOR.Products.S700v1;
using RENNONOR.Products.Viper;

namespace RENNONOR.HSAnalytics
{
    public static class Utilities
    {
        public const string HEADSET_CODE_NAME_KEY = "HeadsetCodeNameString";

        /// <summary>
        /// There are six success keys, one for each family and variant pair, and the unsuccessful
        /// keys below follow the same pattern.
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

        /// <summary>
        /// The type checks run in order and the first match wins, so a subtype of a listed type
        /// gets the name of the first listed type it matches. Because this is an extension method,
        /// a null product does not throw; every is test fails and it returns "UNKNOWN", as does any
        /// unlisted type.
        /// </summary>
        public static String BLEName(this Product product)
        {
            if (product is ViperPProduct)
            {
                return "Elite SuperAmp P";
            }
            else if (product is ViperXProduct)
            {
                return "Elite SuperAmp X";
            }
            else if (product is S700v2PProduct)
            {
                return "Stealth 700 G2 Playstation";
            }
            else if (product is S700v2XProduct)
            {
                return "Stealth 700 G2 Xbox One";
            }
            else if (product is S700v1PProduct)
            {
                return "Stealth 700 PS4";
            }
            else if (product is S700v1XProduct)
            {
                return "Stealth 700 Xbox";
            }
            return "UNKNOWN";
        }
    }
}
