using System;

namespace RENNONOR.Core.Products.Viper.IOMessages.DIAG
{
    /// <summary>
    /// The Viper settings reply to GET_SETTINGS (0xA1, sub-command 0x00): one byte a field, at the
    /// payload indexes below (frame index = payload index + 5). Flags are 0 or 1 (any non-zero byte
    /// reads as true), levels are the serialized device values, the mode fields carry the byte value
    /// of their enum, and a name key is 0 when no saved custom EQ or colour is active.
    /// Constants.cs names no offsets for this reply: the order is the one Viper GetSettingsTask reads
    /// the settings in, with the LED colour's name key last.
    /// </summary>
    public class GetSettingsIncomingMessage : Products.IOMessages.DIAG.GetSettingsIncomingMessage
    {
        public const int MIC_MONITOR_LEVEL_INDEX = 0;
        public const int TONES_LEVEL_INDEX = 1;
        public const int SHH_ENABLED_INDEX = 2;
        public const int GAME_CHAT_MIX_INDEX = 3;
        public const int VOICE_PROMPTS_LEVEL_INDEX = 4;
        public const int CHAT_BOOST_ENABLED_INDEX = 5;
        public const int MIC_NOISE_GATE_ENABLED_INDEX = 6;
        public const int STREAM_OUT_GAME_LEVEL_INDEX = 7;
        public const int STREAM_OUT_MIC_LEVEL_INDEX = 8;
        public const int MCU_MODE_INDEX = 9;
        public const int LED_MODE_INDEX = 10;
        public const int LED_BRIGHTNESS_INDEX = 11;
        public const int SURROUND_PRESET_MODE_INDEX = 12;
        public const int GAME_PRESET_MODE_INDEX = 13;
        public const int GAME_CUSTOM_EQ_NAME_KEY_INDEX = 14;
        public const int STREAM_PRESET_MODE_INDEX = 15;
        public const int STREAM_CUSTOM_EQ_NAME_KEY_INDEX = 16;
        public const int LED_COLOR_NAME_KEY_INDEX = 17;

        public byte MicMonitorSerializedLevel => Payload[MIC_MONITOR_LEVEL_INDEX];
        public byte TonesSerializedLevel => Payload[TONES_LEVEL_INDEX];
        public bool SHHEnabled => Payload[SHH_ENABLED_INDEX] != 0;
        public byte GameChatSerializedMix => Payload[GAME_CHAT_MIX_INDEX];
        public byte VoicePromptsSerializedLevel => Payload[VOICE_PROMPTS_LEVEL_INDEX];
        public bool ChatBoostEnabled => Payload[CHAT_BOOST_ENABLED_INDEX] != 0;
        public bool MicNoiseGateEnabled => Payload[MIC_NOISE_GATE_ENABLED_INDEX] != 0;
        public byte StreamOutGameSerializedLevel => Payload[STREAM_OUT_GAME_LEVEL_INDEX];
        public byte StreamOutMicSerializedLevel => Payload[STREAM_OUT_MIC_LEVEL_INDEX];
        public MCU_MODE MCUMode => (MCU_MODE)Payload[MCU_MODE_INDEX];
        public LED_MODE LEDMode => (LED_MODE)Payload[LED_MODE_INDEX];
        public byte LEDSerializedBrightness => Payload[LED_BRIGHTNESS_INDEX];
        public SURROUND_PRESET_MODE SurroundPresetMode => (SURROUND_PRESET_MODE)Payload[SURROUND_PRESET_MODE_INDEX];
        public AUDIO_PRESET_MODE GamePresetMode => (AUDIO_PRESET_MODE)Payload[GAME_PRESET_MODE_INDEX];
        public byte GameCustomEQNameKey => Payload[GAME_CUSTOM_EQ_NAME_KEY_INDEX];
        public AUDIO_PRESET_MODE StreamPresetMode => (AUDIO_PRESET_MODE)Payload[STREAM_PRESET_MODE_INDEX];
        public byte StreamCustomEQNameKey => Payload[STREAM_CUSTOM_EQ_NAME_KEY_INDEX];
        public byte LEDColorNameKey => Payload[LED_COLOR_NAME_KEY_INDEX];
    }

    /// <summary>
    /// Asks for the Viper settings: GET_SETTINGS (0xA1), sub-command GET_SETTINGS (0x00), an empty
    /// payload. The answer is a GetSettingsIncomingMessage.
    /// </summary>
    public class GetSettingsOutgoingMessage : Products.IOMessages.DIAG.GetSettingsOutgoingMessage
    {
        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_SETTINGS; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetSettingsIncomingMessage); }
        }
    }
}
