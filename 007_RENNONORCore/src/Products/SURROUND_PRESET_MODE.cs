/*
 * Surround presets as bytes, from GAME at 0 through STEREO at 3.
 */
namespace RENNONOR.Core.Products
{
	public enum SURROUND_PRESET_MODE : byte
	{
		GAME = 0,
		MOVIE = 1,
		MUSIC = 2,
		STEREO = 3,
	}
}
