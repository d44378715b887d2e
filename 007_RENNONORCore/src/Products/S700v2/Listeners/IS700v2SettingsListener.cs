namespace RENNONOR.Core.Products.S700v2.Listeners
{
    /// <summary>
    /// This interface defines all the callbacks available for S700v2 products.
    /// Implement this interface in case you are a listener of this kind of product
    /// specific (callbacks) updates.
    /// </summary>
    public interface IS700v2SettingsListener
    {
        /// <summary>
        /// Callbacks specific to S700v2 products. There is a single remappable encoder and button,
        /// with no split by mode.
        /// </summary>
        void OnBatteryInfoChanged(BatteryInfo info);
        /// <summary>
        /// Reports the console connection as a plain bool, not a TX state.
        /// </summary>
        void OnConsoleConnectionChanged(bool isConnected);
        void OnGameLevelChanged(float level);
        void OnSHHEnabledChanged(bool enabled);
        void OnSHHLevelChanged(float level);
        void OnMicMonitorEnabledChanged(bool enabled);
        void OnMicMonitorLevelChanged(float level);
        void OnChatBoostEnabledChanged(bool enabled);
        /// <summary>
        /// Uses the S700V2 enums, which add chat functions that the MPP enums lack.
        /// </summary>
        void OnRemappableEncoderFunctionChanged(S700V2_REMAPPABLE_ENCODER_FUNCTION func);
        void OnRemappableButtonFunctionChanged(S700V2_REMAPPABLE_BUTTON_FUNCTION func);
        void OnMicNoiseGateEnabledChanged(bool enabled);
        void OnVoicePromptsLevelChanged(float level);
        void OnTonesLevelChanged(float level);
        /// <summary>
        /// GAME_PRESET_MODE.NONE can be reported alongside the real presets.
        /// </summary>
        void OnGamePresetChanged(GAME_PRESET_MODE preset);
    }
}
