/*
 * Halo identifier strings and the band index byte of the ten-band equalizer.
 */
namespace RENNONOR.Core.Products.Halo
{
	/// <summary>
	/// TX and RX names come in pairs for each product; the HALO_X_ and HALO_P_ forms end in ".v",
	/// unlike the HALOX_ and HALOP_ forms.
	/// </summary>
	public static class HALO_CONSTANTS
	{
		public const string VTB = "VTB";
		public const string PA07 = "PA07";

		public const string HALOX_TX = "HALOX_TX";
		public const string HALOX_RX = "HALOX_RX";

		public const string HALOP_TX = "HALOP_TX";
		public const string HALOP_RX = "HALOP_RX";

		public const string HALO_X_TX = "HALO_X_TX.v";
		public const string HALO_X_RX = "HALO_X_RX.v";

		public const string HALO_P_TX = "HALO_P_TX.v";
		public const string HALO_P_RX = "HALO_P_RX.v";
	}

	public enum NBands : byte {			 
		Band31_5Hz = 0x00,		
		Band63Hz = 0x01,		  
		Band125Hz = 0x02,		 
		Band250Hz = 0x03,		 
		Band500Hz = 0x04,		 
		Band1kHz = 0x05,			
		Band2kHz = 0x06,			
		Band4kHz = 0x07,			
		Band8kHz = 0x08,			
		Band16kHz = 0x09,		  
	}		
}
