namespace RENNONOR.Core.Products
{
	/// <summary>
	/// Stored as a byte; values must stay fixed.
	/// </summary>
	public enum AUDIO_PRESET_MODE : byte
	{
		SIGNATURE_SOUND = 0,
		BASS_BOOST = 1,
		BASS_AND_TREBLE_BOOST = 2,
		VOCAL_BOOST = 3,
		CUSTOM_EQ = 4
	}
}
