using System;

namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// The Halo settings reply to APP_COMMAND / GET_DEVICE_SETTINGS: one byte a field, at the
    /// payload indexes below (frame index = payload index + 5). Flags are 0 or 1 (any non-zero
    /// byte reads as true), levels are the serialized device values, and the enum fields carry
    /// the byte value of their Halo Constants enum.
    /// Constants.cs names no offsets for this reply: the order is the one the settings are read
    /// in (Halo GetSettingsTask and its older copy), with the game/chat mix level, which the
    /// older copy does not read, last.
    /// </summary>
    public class GetSettingsIncomingMessage : Products.IOMessages.DIAG.GetSettingsIncomingMessage
    {
        public const int GAME_VOLUME_INDEX = 0;
        public const int CHAT_BOOST_VOLUME_INDEX = 1;
        public const int BATTERY_PERCENTAGE_INDEX = 2;
        public const int BATTERY_CHARGING_INDEX = 3;
        public const int MIC_MUTE_ENABLED_INDEX = 4;
        public const int CHAT_BOOST_ENABLED_INDEX = 5;
        public const int SHH_ENABLED_INDEX = 6;
        public const int SHH_LEVEL_INDEX = 7;
        public const int MIC_MONITOR_LEVEL_INDEX = 8;
        public const int MIC_MONITOR_ENABLED_INDEX = 9;
        public const int TONES_LEVEL_INDEX = 10;
        public const int VOICE_PROMPTS_LEVEL_INDEX = 11;
        public const int MASTER_VOLUME_INDEX = 12;
        public const int CONSOLE_RADIO_LINK_ACTIVE_INDEX = 13;
        public const int MIC_NOISE_GATE_ENABLED_INDEX = 14;
        public const int AUTO_SHUTOFF_TIME_INDEX = 15;
        public const int REMAPPED_CONSOLE_MODE_ENCODER_FUNCTION_INDEX = 16;
        public const int REMAPPED_PC_MODE_ENCODER_FUNCTION_INDEX = 17;
        public const int REMAPPED_CONSOLE_MODE_BUTTON_FUNCTION_INDEX = 18;
        public const int REMAPPED_PC_MODE_BUTTON_FUNCTION_INDEX = 19;
        public const int TX_STATE_INDEX = 20;
        public const int ANC_ENABLED_INDEX = 21;
        public const int ANC_LEVEL_INDEX = 22;
        public const int MIC_SENSITIVITY_LEVEL_INDEX = 23;
        public const int MIC_NOISE_GATE_THRESHOLD_INDEX = 24;
        public const int SHH_PRESET_INDEX = 25;
        public const int TREBLE_BOOST_LEVEL_INDEX = 26;
        public const int BASS_BOOST_LEVEL_INDEX = 27;
        public const int DIALOG_BOOST_LEVEL_INDEX = 28;
        public const int GAME_EQ_MODE_INDEX = 29;
        public const int GAME_BASIC_PRESET_INDEX = 30;
        public const int MIC_EQ_MODE_INDEX = 31;
        public const int MIC_BASIC_PRESET_INDEX = 32;
        public const int BLUETOOTH_EQ_MODE_INDEX = 33;
        public const int BLUETOOTH_BASIC_PRESET_INDEX = 34;
        public const int GAME_CHAT_MIX_LEVEL_INDEX = 35;

        public byte GameVolume => Payload[GAME_VOLUME_INDEX];
        public byte ChatBoostVolume => Payload[CHAT_BOOST_VOLUME_INDEX];
        public byte BatteryPercentage => Payload[BATTERY_PERCENTAGE_INDEX];
        public bool BatteryCharging => Payload[BATTERY_CHARGING_INDEX] != 0;
        public bool MicMuteEnabled => Payload[MIC_MUTE_ENABLED_INDEX] != 0;
        public bool ChatBoostEnabled => Payload[CHAT_BOOST_ENABLED_INDEX] != 0;
        public bool SHHEnabled => Payload[SHH_ENABLED_INDEX] != 0;
        public byte SHHLevel => Payload[SHH_LEVEL_INDEX];
        public byte MicMonitorLevel => Payload[MIC_MONITOR_LEVEL_INDEX];
        public bool MicMonitorEnabled => Payload[MIC_MONITOR_ENABLED_INDEX] != 0;
        public byte TonesLevel => Payload[TONES_LEVEL_INDEX];
        public byte VoicePromptsLevel => Payload[VOICE_PROMPTS_LEVEL_INDEX];
        public byte MasterVolume => Payload[MASTER_VOLUME_INDEX];
        public bool ConsoleRadioLinkActive => Payload[CONSOLE_RADIO_LINK_ACTIVE_INDEX] != 0;
        public bool MicNoiseGateEnabled => Payload[MIC_NOISE_GATE_ENABLED_INDEX] != 0;
        /// <summary>
        /// Minutes.
        /// </summary>
        public byte AutoShutoffTime => Payload[AUTO_SHUTOFF_TIME_INDEX];
        public Constants.REMAPPABLE_ENCODER_FUNCTION RemappedConsoleModeEncoderFunction => (Constants.REMAPPABLE_ENCODER_FUNCTION)Payload[REMAPPED_CONSOLE_MODE_ENCODER_FUNCTION_INDEX];
        public Constants.REMAPPABLE_ENCODER_FUNCTION RemappedPCModeEncoderFunction => (Constants.REMAPPABLE_ENCODER_FUNCTION)Payload[REMAPPED_PC_MODE_ENCODER_FUNCTION_INDEX];
        public Constants.REMAPPABLE_BUTTON_FUNCTION RemappedConsoleModeButtonFunction => (Constants.REMAPPABLE_BUTTON_FUNCTION)Payload[REMAPPED_CONSOLE_MODE_BUTTON_FUNCTION_INDEX];
        public Constants.REMAPPABLE_BUTTON_FUNCTION RemappedPCModeButtonFunction => (Constants.REMAPPABLE_BUTTON_FUNCTION)Payload[REMAPPED_PC_MODE_BUTTON_FUNCTION_INDEX];
        public Constants.TX_STATE TXState => (Constants.TX_STATE)Payload[TX_STATE_INDEX];
        public bool ANCEnabled => Payload[ANC_ENABLED_INDEX] != 0;
        public byte ANCLevel => Payload[ANC_LEVEL_INDEX];
        public byte MicSensitivityLevel => Payload[MIC_SENSITIVITY_LEVEL_INDEX];
        public byte MicNoiseGateThreshold => Payload[MIC_NOISE_GATE_THRESHOLD_INDEX];
        public Constants.SHH_PRESET SHHPreset => (Constants.SHH_PRESET)Payload[SHH_PRESET_INDEX];
        public byte TrebleBoostLevel => Payload[TREBLE_BOOST_LEVEL_INDEX];
        public byte BassBoostLevel => Payload[BASS_BOOST_LEVEL_INDEX];
        public byte DialogBoostLevel => Payload[DIALOG_BOOST_LEVEL_INDEX];
        public Constants.EQ_MODE GameEQMode => (Constants.EQ_MODE)Payload[GAME_EQ_MODE_INDEX];
        public Constants.GAME_BASIC_EQ GameBasicPreset => (Constants.GAME_BASIC_EQ)Payload[GAME_BASIC_PRESET_INDEX];
        public Constants.EQ_MODE MicEQMode => (Constants.EQ_MODE)Payload[MIC_EQ_MODE_INDEX];
        public Constants.MIC_BASIC_EQ MicBasicPreset => (Constants.MIC_BASIC_EQ)Payload[MIC_BASIC_PRESET_INDEX];
        public Constants.EQ_MODE BluetoothEQMode => (Constants.EQ_MODE)Payload[BLUETOOTH_EQ_MODE_INDEX];
        public Constants.BLUETOOTH_BASIC_EQ BluetoothBasicPreset => (Constants.BLUETOOTH_BASIC_EQ)Payload[BLUETOOTH_BASIC_PRESET_INDEX];
        public byte GameChatMixLevel => Payload[GAME_CHAT_MIX_LEVEL_INDEX];
    }

    /// <summary>
    /// Asks for the Halo settings: APP_COMMAND (0xA1, the generic GET_SETTINGS code), sub-command
    /// GET_DEVICE_SETTINGS (0x20), payload[0] = 1 for the full snapshot that GetSettingsTask
    /// reads, 0 for the light readback GetSettingsVerificationTask takes while the receiver is
    /// not answering (it keeps only the console radio link flag). Either way the answer is a
    /// GetSettingsIncomingMessage.
    /// </summary>
    public class GetSettingsOutgoingMessage : Products.IOMessages.DIAG.GetSettingsOutgoingMessage
    {
        public bool Full { get; set; }

        public override byte SubCommandID
        {
            get { return (byte)Constants.APP_COMMAND_SUBCOMMAND_ID.GET_DEVICE_SETTINGS; }
        }

        public override Type ResponseMessageType
        {
            get { return typeof(GetSettingsIncomingMessage); }
        }

        public override byte[] Payload
        {
            get
            {
                byte[] payload = base.Payload;
                payload[0] = (byte)(Full ? 0x01 : 0x00);
                return payload;
            }
        }

        public GetSettingsOutgoingMessage(bool full)
        {
            Full = full;
        }
    }
}
