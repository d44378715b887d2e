namespace RENNONOR.Core.Products.Atlas
{
	/// <summary>
	/// These Atlas enums have no explicit values, so each takes its position from 0. Inserting or
	/// reordering members changes the bytes.
	/// </summary>
	public enum NX_MODE : byte
	{
		GAME,
		MOVIE,
		MUSIC,
		// AtlasProduct's names for the three modes above.
		SimHRTF = GAME,
		NxMode = MOVIE,
		HybridMode = MUSIC
	}

	public enum SSH_MODE : byte
	{
		LEGACY,
		FOOTSTEPS_BOOST, 
		GUNSHOTS_BOOST,
		// AtlasProduct's names for the three modes above.
		Stock = LEGACY,
		Movie = FOOTSTEPS_BOOST,
		Game = GUNSHOTS_BOOST,
		// The desktop's names for the three modes above.
		OFF = LEGACY,
		FOOTSTEPS = FOOTSTEPS_BOOST,
		GUN_SHOTS = GUNSHOTS_BOOST
	}

	public enum CHAT_BOOST_MODE : byte
	{
		BOLD,
		DYNAMIC,
		ACTIVE,
		// AtlasProduct's names for the three modes above.
		Stock = BOLD,
		Movies = DYNAMIC,
		Music = ACTIVE,
		// The desktop's names for the three modes above.
		BOLD_CHAT = BOLD,
		DYNAMIC_CHAT = DYNAMIC,
		ACTIVE_CHAT = ACTIVE
	}

	/// <summary>
	/// Each function's byte value is its position, so MASTER_MUTE_ENABLED_TOGGLE is 0 and
	/// CHAT_BOOST_ENABLED_TOGGLE is 9.
	/// </summary>
	public enum REMAPPABLE_BUTTON_FUNCTION : byte
	{
		MASTER_MUTE_ENABLED_TOGGLE,             // mic off
		GAME_BASS_BOOST_ENABLED_TOGGLE,         // bass boost on/off
		GAME_TREBLE_BOOST_ENABLED_TOGGLE,       // treble boost on/off
		GAME_DIALOG_BOOST_ENABLED_TOGGLE,       // eeq/dialogue boost on/off
		MIC_NOISE_GATE_ENABLED_TOGGLE,          // noise gate on/off
		MIC_MONITOR_ENABLED_TOGGLE,             // monitor on/off
		NX_ENABLED_TOGGLE,                      // NX on/off
		GAME_SPATIALIZER_ENABLED_TOGGLE,        // Dolby surround on/off
		SSH_ENABLED_TOGGLE,                     // SSH on/off
		CHAT_BOOST_ENABLED_TOGGLE,              // Chat boost on/off

		// Longbow functions; no byte is given for them, so they take 10 to 19.
		NONE,
		EQ_PROFILE,
		GAME_VOLUME,
		GAME_MUTE,
		GAME_GAIN,
		CHAT_VOLUME,
		CHAT_MUTE,
		MIC_MUTE,
		MIC_GAIN,
		NEXT_PROFILE,

		// The desktop's names for the ten functions at the top, in the same order.
		MASTER_VOLUME_TOGGLE = MASTER_MUTE_ENABLED_TOGGLE,
		GAME_BASS_BOOST_TOGGLE = GAME_BASS_BOOST_ENABLED_TOGGLE,
		GAME_TREBLE_BOOST_TOGGLE = GAME_TREBLE_BOOST_ENABLED_TOGGLE,
		GAME_DIALOG_BOOST_TOGGLE = GAME_DIALOG_BOOST_ENABLED_TOGGLE,
		MIC_NOISE_GATE_THRESHOLD_TOGGLE = MIC_NOISE_GATE_ENABLED_TOGGLE,
		MIC_RETURN_TOGGLE = MIC_MONITOR_ENABLED_TOGGLE,
		WORKING_SPACE_SPATIALIZER_TOGGLE = NX_ENABLED_TOGGLE,
		GAME_SPACE_SPATIALIZER_TOGLE = GAME_SPATIALIZER_ENABLED_TOGGLE,
		SUPERHUMAN_HEARING_TOGGLE = SSH_ENABLED_TOGGLE,
		CHAT_BOOST_TOGGLE = CHAT_BOOST_ENABLED_TOGGLE,
	}

	/// <summary>
	/// Directions start at 1, so 0 is not a valid direction.
	/// </summary>
	public enum REMAPPABLE_ENCODER_ROLL_DIRECTION : byte
	{
	UP = 0x01,			
	DOWN = 0x02,			
    }

	public enum REMAPPABLE_ENCODER_FUNCTION : byte
	{
	MASTER_VOLUME_LEVEL,	
	GAME_BASS_BOOST_LEVEL,	
	GAME_TREBLE_BOOST_LEVEL,
	GAME_DIALOG_BOOST_LEVEL,
	MIC_VOLUME_LEVEL,
	MIC_NOISE_GATE_THRESHOLD,
	GAME_CHAT_MIX,			
	SSH_VOLUME_LEVEL,		

	// Longbow functions; no byte is given for them, so they take 8 to 15.
	NONE,
	GAME_AUDIO_VOLUME,
	CHAT_AUDIO_VOLUME,
	MIC_MONITOR_VOLUME,
	MIC_INPUT_VOLUME,
	GAME_EQUALIZER,
	GAME_DYNAMIC_RANGE_COMPRESSION,
	SIDETONE_VOLUME,

	// The desktop's names for the eight functions at the top, in the same order.
	MASTER_VOLUME = MASTER_VOLUME_LEVEL,
	GAME_BASS_BOOST = GAME_BASS_BOOST_LEVEL,
	GAME_TREBLE_BOOST = GAME_TREBLE_BOOST_LEVEL,
	GAME_DIALOG_BOOST = GAME_DIALOG_BOOST_LEVEL,
	MIC_VOLUME = MIC_VOLUME_LEVEL,
	MIX_GAME_CHAT = GAME_CHAT_MIX,
	SUPERHUMAN_HEARING_VOLUME = SSH_VOLUME_LEVEL,
    }

	/// <summary>
	/// TEN_MINUTES is 0 and DISABLED is 1.
	/// </summary>
	public enum AUTO_SHUTOFF_TIME : byte
	{
		TEN_MINUTES,
		DISABLED,
		// Longbow's time; no byte is given for it, so it takes 2.
		ONE_HOUR,
		// The desktop's name for TEN_MINUTES.
		MINUTES_10 = TEN_MINUTES
	}
}
