/*
 * Callback contract for Halo headset settings. The static using lets parameters name the DIAG
 * protocol enums (EQ_MODE, the basic presets, the remap functions, TX_STATE) without
 * qualification. EQ mode and basic preset are each reported per path for game, mic and Bluetooth.
 * Levels arrive as floats and toggles as bools.
 */
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Listeners
{
    /// <summary>
    /// This interface defines all the callbacks available for HALO products.
    /// Implement this interface in case you are a listener of this kind of product.
    /// </summary>
    public interface IHaloSettingsListener
    {
        void OnGameEQModeChanged(EQ_MODE mode);
        void OnMicEQModeChanged(EQ_MODE mode);
        void OnBluetoothEQModeChanged(EQ_MODE mode);
        /// <summary>
        /// Each path has its own preset enum because their members differ; for example,
        /// MIC_BASIC_EQ has FULL where GAME_BASIC_EQ has BASS_BOOST.
        /// </summary>
        void OnGameBasicEQChanged(GAME_BASIC_EQ preset);
        void OnMicBasicEQChanged(MIC_BASIC_EQ preset);
        void OnBluetoothBasicEQChanged(BLUETOOTH_BASIC_EQ preset);

        void OnGameVolumeChanged(float level);

        void OnBatteryInfoChanged(BatteryInfo info);

        // Superhuman Hearing
        void OnMicMuteEnabledChanged(bool enabled);
        void OnSHHEnabledChanged(bool enabled);
        void OnSHHLevelChanged(float level);

        void OnMicMonitorLevelChanged(float level);

        void OnMicMonitorEnabledChanged(bool enabled);

        void OnTonesLevelChanged(float level);

        void OnVoicePromptsLevelChanged(float level);

        void OnMasterVolumeChanged(float level);

        void OnConsoleRadioLinkActiveChanged(bool active);

        // My Audio Controls
        void OnMicNoiseGateEnabledChanged(bool enabled);

        // Power Mode
        void OnAutoShutoffTimeChanged(byte time);

        // Extra Controls
        void OnConsoleModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function);
        /// <summary>
        /// Remapping is reported with one method per TX mode and per control kind; the console
        /// encoder callback sits just above.
        /// </summary>
        void OnPCModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function);
        void OnConsoleModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function);
        void OnPCModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function);

        /// <summary>
        /// Reports the transmitter state as a TX_STATE, the same type the narrower remap listeners
        /// pass with each function change.
        /// </summary>
        void OnTXStateChanged(TX_STATE state);

        void OnANCEnabledChanged(bool enabled);

        void OnANCLevelChanged(float level);

        void OnMicSensitivityLevelChanged(float level);

        void OnMicNoiseGateThresholdChanged(float threshold);

        void OnSHHPresetChanged(SHH_PRESET preset);

        void OnTrebleBoostLevelChanged(float level);
        void OnBassBoostLevelChanged(float level);
        void OnDialogBoostLevelChanged(float level);
    }
}
