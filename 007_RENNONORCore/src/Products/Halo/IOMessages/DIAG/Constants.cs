namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
	public static class Constants
	{
		/// <summary>
		/// Fixed byte offsets used when building advanced EQ and tones messages.
		/// </summary>
		public const byte ADVANCED_EQ_INDEX_PADDING = 5;
		public const byte TONES_PADDING = 7;

		/// <summary>
		/// Custom EQ names occupy a 32-byte field.
		/// </summary>
		public const byte CUSTOM_EQ_NAME_LENGTH = 32;
		public enum EQ_MODE : byte
		{
			BASIC,
			NBAND,
			// Modes the desktop equalizer names; the protocol gives them no byte, so they take the
			// next free values (EQ_MODE_OFF is OFF).
			OFF,
			EQ_MODE_OFF = OFF,
			PRESETS
		}
		public enum AUDIO_PATH : byte
		{
			GAME,
			MIC,
			BLUETOOTH,
			CHAT,
			// The desktop equalizer's names for the same paths.
			AUDIO_PATH_GAME = GAME,
			AUDIO_PATH_MIC = MIC,
			AUDIO_PATH_BLUETOOTH = BLUETOOTH,
			// The mobile custom preset editors' names for the same paths.
			VOICE = MIC,
			BT_CHAT = BLUETOOTH,
		}

		public enum MAPPING_MODE : byte
		{
			CONSOLE,
			PC
		}

		/// <summary>
		/// Top-level command bytes. Each subcommand enum below applies only under its matching
		/// command.
		/// </summary>
		public enum COMMAND_ID  : byte 
		{
			READ_SYSTEM_INFO = 0x82,
			APP_COMMAND = 0xa1,
			SET_EFFECTS = 0xb8,
			RESET_COMMAND = 0x26
		}

		public enum READ_SYSTEM_INFO_SUBCOMMAND_ID  : byte 
		{
			FW_VERSION_HEARTBEAT = 0x11,
		}

		/// <summary>
		/// Subcommands sent under APP_COMMAND (0xa1).
		/// </summary>
		public enum APP_COMMAND_SUBCOMMAND_ID  : byte 
		{
			NONE  = 0x00,

			GET_DEVICE_SETTINGS = 0x20,
			SET_MIC_MUTE_ENABLED = 0x44,
			GET_NBAND_EQ_CONFIG = 0x70,
			GET_ACTIVE_NBAND_EQ_VALUES = 0x71,
			SET_ACTIVE_NBAND_EQ_VALUE = 0x72,
			SAVE_NBAND_EQ_PRESET = 0x73,
			SET_ACTIVE_NBAND_EQ_PRESET = 0x74,
			DELETE_NBAND_EQ_PRESET = 0x75,
			GET_SAVED_NBAND_EQ_PRESET = 0x76,
			SET_EQ_MODE = 0x77,
			SET_BASIC_EQ_PRESET = 0x78,
			SAVE_BASIC_EQ_PRESET = 0x79,
			SET_AUTOSHUTDOWN = 0x60,
			SET_REMAP_ENCODER_FUNCTION = 0x53,
			SET_REMAP_BUTTON_FUNCTION = 0x54,
			SET_ANC_ENABLE = 0x80,
			SET_ANC_LEVEL = 0x81,
			SET_MIC_SENSITIVITY_LEVEL = 0x82,
			SET_SHH_PRESET = 0x84,
			SET_TREBLE_BOOST_LEVEL = 0x85,
			SET_BASS_BOOST_LEVEL = 0x86,
			SET_IN_GAME_AUDIO_BOOST_LEVEL = 0x87,
			FACTORY_RESET = 0x88
		}

		/// <summary>
		/// Subcommands sent under SET_EFFECTS (0xb8). They are numbered 0x01–0x0a.
		/// </summary>
		public enum SET_EFFECTS_SUBCOMMAND_ID  : byte 
		{
			SET_SHH_ENABLED = 0x01,
			SET_CHAT_BOOST_ENABLED = 0x02,
			SET_NOISE_GATE_ENABLED = 0x03,
			SET_MIC_MONITOR_LEVEL = 0x04,
			SET_MIC_MONITOR_ENABLED = 0x05,
			SET_TONES_LEVEL = 0x06,
			SET_VOICE_PROMPTS_LEVEL = 0x07,
			SET_SHH_LEVEL = 0x08,
			SET_NOISE_GATE_THRESHOLD = 0x09,
			SET_GAME_CHAT_MIX_LEVEL = 0x0a
		}

		public enum REMAPPABLE_BUTTON_FUNCTION : byte
		{
			ANC_ENABLED_TOGGLE,
			MIC_NOISE_GATE_ENABLED_TOGGLE,
			GAME_PRESET_CYCLE,
			MULTI_FUNCTION,
			CHAT_BOOST_TOGGLE = 3,
			CHAT_BOOST_TOGGLE_FOR_PC = 4,

			// Function names of the HaloX/HaloP product lists; the protocol gives them no byte, so
			// they take the next free values (5 to 13).
			OFF,
			MIC_MUTE,
			NOISE_GATE_TOGGLE,
			CHATBOOST,
			CHANGE_MODE,
			DISABLED,
			ADAPTIVE_MIX,
			VOICE_MONITORING,
			VIRTUAL_SURROUND
		}

		/// <summary>
		/// Numbering starts at 1, so 0 is not a valid function.
		/// </summary>
		public enum REMAPPABLE_ENCODER_FUNCTION : byte
		{
			MIC_MONITOR_LEVEL = 1,
			ANC_LEVEL,
			BT_LEVEL,
			SHH_LEVEL,
			BASS_BOOST_LEVEL,
			TREBLE_BOOST_LEVEL,
			MIC_NOISE_GATE_LEVEL,
			MIC_SENSITIVITY_LEVEL,
			GAME_CHAT_MIX = 8,

			// Function names of the HaloX/HaloP product lists; the protocol gives them no byte, so
			// they take the next free values (9 to 24).
			OFF,
			VOLUME,
			MIC_MUTE,
			SIDE_TONE_VOLUME,
			CHATMIX_DIAL,
			DIRECTIONAL_BALANCE,
			NOISE_GATE_OFF,
			NOISE_GATE_LOW,
			NOISE_GATE_HIGH,
			DISABLED,
			ENC_GAIN_CTRL_1,
			ENC_GAIN_CTRL_2,
			ADAPTIVE_MIX,
			CHATBOOST_VOLUME,
			VOICE_MONITORING_VOLUME,
			VIRTUAL_SURROUND
		}

		public enum SHH_PRESET : byte
		{
			LEGACY,
			FOOTSTEPS,
			GUNSHOTS,
			// Presets HaloProduct lists (and the TB screen's title row); the protocol gives them no
			// byte, so they take the next free values (3 to 6).
			OFFICE,
			ESCAPE,
			SNITCH,
			OFF
		}

		/// <summary>
		/// Slots 0–3 are fixed presets and CUSTOM is 4. GAME_1 to GAME_10 take values 5 to 14.
		/// </summary>
		public enum GAME_BASIC_EQ  : byte 
		{
			SIGNATURE_SOUND,
			BASS_BOOST,
			BASS_AND_TREBLE_BOOST,
			VOCAL_BOOST,
			CUSTOM,
			GAME_1,
			GAME_2,
			GAME_3,
			GAME_4,
			GAME_5,
			GAME_6,
			GAME_7,
			GAME_8,
			GAME_9,
			GAME_10
		}

		/// <summary>
		/// CUSTOM is pinned to 4 so it shares index 4 with the custom/unsaved slot in the other
		/// basic EQ enums.
		/// </summary>
		public enum CHAT_BASIC_EQ  : byte 
		{
			SIGNATURE_SOUND,
			HOLDER,
			CUSTOM = 4
		}

		public enum BLUETOOTH_BASIC_EQ  : byte 
		{
			SIGNATURE_SOUND,
			BASS_BOOST,
			BASS_AND_TREBLE_BOOST,
			VOCAL_BOOST,
			UNSAVED,
			BLUETOOTH_1,
			BLUETOOTH_2,
			BLUETOOTH_3,
			BLUETOOTH_4,
			BLUETOOTH_5,
			BLUETOOTH_6,
			BLUETOOTH_7,
			BLUETOOTH_8,
			BLUETOOTH_9,
			BLUETOOTH_10
		}

		public enum MIC_BASIC_EQ  : byte 
		{
			SIGNATURE_SOUND,
			FULL,
			CLARITY,
			SMOOTH,
			UNSAVED,
			MIC_1,
			MIC_2,
			MIC_3,
			MIC_4,
			MIC_5,
			MIC_6,
			MIC_7,
			MIC_8,
			MIC_9,
			MIC_10,
			// The desktop's name for the unsaved (custom) mic slot 4.
			MEDIUM_EQ = UNSAVED
		}

		/// <summary>
		/// DISCONNECTED is 0, PC is 1 and CONSOLE is 2.
		/// </summary>
		public enum TX_STATE : byte
		{
			DISCONNECTED = 0,
			PC,
			CONSOLE,

			// States the callers name that the settings byte above does not define; they take the
			// next free values (3 to 13).
			TX1_IR_RADIATING,
			BIND,
			TX_STATE_POWERED_PC,
			POWERED_XBOX,
			POWERED_PLAYSTATION,
			XBOX,
			PS,
			PLAYSTATION,
			DONGLE_BT,
			BASE_BT,
			BASE_3DAUDIO_ONLY
		}
	}
}
