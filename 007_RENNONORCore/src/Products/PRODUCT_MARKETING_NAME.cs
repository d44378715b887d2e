/*
 * Display names for each product; many products share the same text, such as all four Halo
 * entries, so these names cannot identify a product. Most values carry the non-ASCII ™ sign, so an
 * equality test against text typed without it fails, and the source must be read in an encoding
 * that keeps the sign.
 */
namespace RENNONOR.Core.Products
{
	public static class PRODUCT_MARKETING_NAME
	{
		// S700
		public const string S700v1X_RX = "Stealth™ 700";
		public const string S700v1P_RX = "Stealth™ 700";

		// VIPER
		public const string VIPERX = "SuperAmp™";
		public const string VIPERP = "SuperAmp™";

		// S700v2
		public const string S700v2X_RX = "Stealth™ 700";
		public const string S700v2P_RX = "Stealth™ 700";

		//Gen2 Max
		public const string QUIK7MXP_RX = "Stealth™ 700";
		public const string QUIK7MPP_RX = "Stealth™ 700";

		// WARHEART
		public const string LONGBOW_TX = "Elite Atlas Aero";
		public const string LONGBOW_RX = "Elite Atlas Aero HS";
		public const string DAGGER = "Atlas Edge";

		// STANDALONE
		public const string AIR_PEARL = "Scout Air™";
		public const string SYN_BUDS = "SYN Buds™";
		public const string AIR_CHATTY = "Recon Air";

		// FLAGSHIP
		public const string FLAGSHIP_TX = "Syn Max Air";
		public const string FLAGSHIP_RX = "Syn Max Air HS";

		// Halo
		public const string HALOX_TX = "Stealth™ Pro";
		public const string HALOX_RX = "Stealth™ Pro";
		public const string HALOP_TX = "Stealth™ Pro";
		public const string HALOP_RX = "Stealth™ Pro";

		public const string GENERIC = "Generic";
	}
}
