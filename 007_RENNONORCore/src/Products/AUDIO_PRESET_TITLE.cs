/*
 * Byte-backed preset titles; STANDARD is 0, which is the default.
 */
namespace RENNONOR.Core.Products
{
	public enum AUDIO_PRESET_TITLE : byte
	{
		STANDARD = 0,
		CUSTOM_EQ = 1
	}
}
