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
		MUSIC
	}

	public enum SSH_MODE : byte
	{
		LEGACY,
		FOOTSTEPS_BOOST, 
		GUNSHOTS_BOOST
	}

	public enum CHAT_BOOST_MODE : byte
	{
		BOLD,
		DYNAMIC,
		ACTIVE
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
    }

	/// <summary>
	/// TEN_MINUTES is 0 and DISABLED is 1.
	/// </summary>
	public enum AUTO_SHUTOFF_TIME : byte
	{
		TEN_MINUTES,
		DISABLED	
	}
}
