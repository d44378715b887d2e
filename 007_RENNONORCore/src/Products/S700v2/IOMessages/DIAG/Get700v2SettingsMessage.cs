using System;

namespace RENNONOR.Core.Products.S700v2.IOMessages.DIAG
{
    /// <summary>
    /// The S700v2 settings reply to GET_SETTINGS: one byte a field at the payload indexes below
    /// (frame index = payload index + 5), in the order Get700v2DIAGSettingsTask reads them. Flags
    /// are 0 or 1 (any non-zero byte reads as true); levels and indexes are the serialized device
    /// values (game/chat index and master volume 0 to 31, SHH level 0 to 100, mic monitor level 0
    /// to 16, tones and voice prompts dB of attenuation); the custom EQ bands are the serialized
    /// GamePresetSetting bands of stored custom slot 1.
    /// </summary>
    public class Get700v2SettingsIncomingMessage : Products.IOMessages.DIAG.GetSettingsIncomingMessage
    {
        public const int BATTERY_PERCENT_INDEX = 0;
        public const int BATTERY_CHARGING_INDEX = 1;
        public const int CONSOLE_CONNECTED_INDEX = 2;
        public const int GAME_INDEX_INDEX = 3;
        public const int CHAT_INDEX_INDEX = 4;
        public const int MASTER_VOLUME_INDEX = 5;
        public const int SHH_ENABLED_INDEX = 6;
        public const int SHH_LEVEL_INDEX = 7;
        public const int MIC_MONITOR_ENABLED_INDEX = 8;
        public const int MIC_MONITOR_LEVEL_INDEX = 9;
        public const int CHAT_BOOST_ENABLED_INDEX = 10;
        public const int REMAPPABLE_ENCODER_FUNCTION_INDEX = 11;
        public const int REMAPPABLE_BUTTON_FUNCTION_INDEX = 12;
        public const int MIC_NOISE_GATE_ENABLED_INDEX = 13;
        public const int VOICE_PROMPTS_LEVEL_INDEX = 14;
        public const int TONES_LEVEL_INDEX = 15;
        public const int GAME_PRESET_MODE_INDEX = 16;
        public const int NUM_GAME_CUSTOM_EQS_INDEX = 17;
        public const int GAME_CUSTOM_EQ1_LOW_INDEX = 18;
        public const int GAME_CUSTOM_EQ1_MID_INDEX = 19;
        public const int GAME_CUSTOM_EQ1_HIGH_INDEX = 20;

        /// <summary>
        /// Firmware older than the remap feature leaves the remap bytes unset (0xFF).
        /// </summary>
        public const byte REMAP_NOT_SUPPORTED = 0xFF;

        public byte BatteryPercent => Payload[BATTERY_PERCENT_INDEX];
        public bool IsBatteryCharging => Payload[BATTERY_CHARGING_INDEX] != 0;
        public bool IsConsoleConnected => Payload[CONSOLE_CONNECTED_INDEX] != 0;
        public ushort GameIndex => Payload[GAME_INDEX_INDEX];
        public ushort ChatIndex => Payload[CHAT_INDEX_INDEX];
        public ushort MasterVolume => Payload[MASTER_VOLUME_INDEX];
        public bool SHHEnabled => Payload[SHH_ENABLED_INDEX] != 0;
        public byte SHHLevel => Payload[SHH_LEVEL_INDEX];
        public bool MicMonitorEnabled => Payload[MIC_MONITOR_ENABLED_INDEX] != 0;
        public byte MicMonitorLevel => Payload[MIC_MONITOR_LEVEL_INDEX];
        public bool ChatBoostEnabled => Payload[CHAT_BOOST_ENABLED_INDEX] != 0;

        /// <summary>
        /// Throws InvalidOperationException on firmware that does not report a remap.
        /// </summary>
        public S700V2_REMAPPABLE_ENCODER_FUNCTION RemappableEncoderFunction => (S700V2_REMAPPABLE_ENCODER_FUNCTION)Remap(REMAPPABLE_ENCODER_FUNCTION_INDEX);

        /// <summary>
        /// Throws InvalidOperationException on firmware that does not report a remap.
        /// </summary>
        public S700V2_REMAPPABLE_BUTTON_FUNCTION RemappableButtonFunction => (S700V2_REMAPPABLE_BUTTON_FUNCTION)Remap(REMAPPABLE_BUTTON_FUNCTION_INDEX);

        public bool MicNoiseGateEnabled => Payload[MIC_NOISE_GATE_ENABLED_INDEX] != 0;
        public byte VoicePromptsLevel => Payload[VOICE_PROMPTS_LEVEL_INDEX];
        public byte TonesLevel => Payload[TONES_LEVEL_INDEX];
        public GAME_PRESET_MODE GamePresetMode => (GAME_PRESET_MODE)Payload[GAME_PRESET_MODE_INDEX];
        public byte NumGameCustomEQs => Payload[NUM_GAME_CUSTOM_EQS_INDEX];
        public byte GameCustomEQ1Low => Payload[GAME_CUSTOM_EQ1_LOW_INDEX];
        public byte GameCustomEQ1Mid => Payload[GAME_CUSTOM_EQ1_MID_INDEX];
        public byte GameCustomEQ1High => Payload[GAME_CUSTOM_EQ1_HIGH_INDEX];

        byte Remap(int index)
        {
            byte value = Payload[index];
            if (value == REMAP_NOT_SUPPORTED)
            {
                throw new InvalidOperationException("The firmware does not report remappable functions.");
            }
            return value;
        }
    }

    /// <summary>
    /// Asks for the S700v2 settings: GET_SETTINGS (0xA1), sub-command GET_SETTINGS (0x20), no
    /// payload. The answer is a Get700v2SettingsIncomingMessage.
    /// </summary>
    public class Get700v2SettingsOutgoingMessage : Products.IOMessages.DIAG.GetSettingsOutgoingMessage
    {
        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.GET_SETTINGS; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_SETTINGS; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(Get700v2SettingsIncomingMessage); }
        }
    }
}
