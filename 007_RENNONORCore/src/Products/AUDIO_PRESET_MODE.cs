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
		CUSTOM_EQ = 4,
		// Viper presets (and a title-row placeholder) that the protocol gives no byte for; they
		// take the next free values.
		PURE = 5,
		MUSIC = 6,
		MOVIE = 7,
		GAME = 8,
		OFF = 9,

		// The mobile app's names for the presets at the top.
		SIGNATURE_SOUND_MODE = SIGNATURE_SOUND,
		BASS_BOOST_MODE = BASS_BOOST,
		BASS_TREBLE_MODE = BASS_AND_TREBLE_BOOST,
		VOCAL_MODE = VOCAL_BOOST,
		CUSTOM_EQ_MODE = CUSTOM_EQ
	}
}
