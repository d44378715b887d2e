using System;

namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    /// <summary>
    /// The S700v1 settings reply: one byte a field at the payload indexes below (frame index =
    /// payload index + 5), in the order of IS700v1SettingsListener, then the two presets. Flags
    /// are 0 or 1 (any non-zero byte reads as true); levels are the serialized device values (mic
    /// monitor and tones 0 to 10, voice prompts 0 to 7); the presets are the AUDIO_PRESET_MODE and
    /// SURROUND_PRESET_MODE bytes (the Xbox model reports no surround mode).
    /// </summary>
    public class GetSettingsIncomingMessage : Products.IOMessages.DIAG.GetSettingsIncomingMessage
    {
        public const int SHH_ENABLED_INDEX = 0;
        public const int MIC_MONITOR_LEVEL_INDEX = 1;
        public const int CHAT_BOOST_ENABLED_INDEX = 2;
        public const int ACTIVE_VOICE_CANCELLATION_ENABLED_INDEX = 3;
        public const int MIC_NOISE_GATE_ENABLED_INDEX = 4;
        public const int VOICE_PROMPTS_LEVEL_INDEX = 5;
        public const int TONES_LEVEL_INDEX = 6;
        public const int GAME_PRESET_MODE_INDEX = 7;
        public const int SURROUND_PRESET_MODE_INDEX = 8;

        public bool SHHEnabled => Payload[SHH_ENABLED_INDEX] != 0;
        public byte MicMonitorLevel => Payload[MIC_MONITOR_LEVEL_INDEX];
        public bool ChatBoostEnabled => Payload[CHAT_BOOST_ENABLED_INDEX] != 0;
        public bool ActiveVoiceCancellationEnabled => Payload[ACTIVE_VOICE_CANCELLATION_ENABLED_INDEX] != 0;
        public bool MicNoiseGateEnabled => Payload[MIC_NOISE_GATE_ENABLED_INDEX] != 0;
        public byte VoicePromptsLevel => Payload[VOICE_PROMPTS_LEVEL_INDEX];
        public byte TonesLevel => Payload[TONES_LEVEL_INDEX];
        public AUDIO_PRESET_MODE GamePresetMode => (AUDIO_PRESET_MODE)Payload[GAME_PRESET_MODE_INDEX];
        public SURROUND_PRESET_MODE SurroundPresetMode => (SURROUND_PRESET_MODE)Payload[SURROUND_PRESET_MODE_INDEX];
    }

    /// <summary>
    /// Asks for the S700v1 settings: command DEFAULT (0xA1, the generic GET_SETTINGS code),
    /// sub-command GET_SETTINGS (0x20), no payload.
    /// </summary>
    public class GetSettingsOutgoingMessage : Products.IOMessages.DIAG.GetSettingsOutgoingMessage
    {
        public override byte CommandID
        {
            get { return (byte)Constants.COMMAND_ID.DEFAULT; }
        }

        public override byte SubCommandID
        {
            get { return (byte)Constants.SUBCOMMAND_ID.GET_SETTINGS; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetSettingsIncomingMessage); }
        }
    }
}
