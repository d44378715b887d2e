/*
 * Byte ids for Atlas DIAG commands and for events reporting connection and battery, mic boom state
 * and remappable input.
 */
namespace RENNONOR.Core.Products.Atlas.IOMessages.DIAG
{
	public static class Constants
	{
		public enum COMMAND_ID : byte 
		{
			SET_MIC_MONITOR_ENABLED = 0xdd,
			SET_SHH_ENABLED = 0xdd
		}

		public enum EVENT_ID : byte
		{
			RX_CONNECTION_STATUS_BATTERY_LEVEL = 0xe6,		
			MIC_BOOM_ATTACHMENT_STATE = 0xe0,								 
			REMAPPABLE_BUTTON_PRESSED = 0xe1,
			REMAPPABLE_ENCODER_ROLLED = 0xe2										 
		}
	}
}
