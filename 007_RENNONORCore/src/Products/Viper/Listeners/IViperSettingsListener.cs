namespace RENNONOR.Core.Products.Viper.Listeners
{
    /// <summary>
    /// This interface defines all the callbacks available for Viper products.
    /// Implement this interface in case you are a listener of this kind of product 
    /// specific (callbacks) updates.
    /// </summary>
    public interface IViperSettingsListener
    {
        /// <summary>
        /// Game/chat mix is reported as one float.
        /// </summary>
        void OnGameChatMixChanged(float mix);

        void OnMicMonitorLevelChanged(float level);

        void OnSHHEnabledChanged(bool enabled);

        void OnChatBoostEnabledChanged(bool enabled);

        void OnVoicePromptsLevelChanged(float level);

        void OnTonesLevelChanged(float level);

        void OnMicNoiseGateEnabledChanged(bool enabled);

        void OnStreamOutGameLevelChanged(float level);

        void OnStreamOutMicLevelChanged(float level);

        /// <summary>
        /// The MCU mode identifies both the variant and the platform.
        /// </summary>
        void OnMCUModeChanged(MCU_MODE mode);

        /// <summary>
        /// LED brightness is a float, set with the same command code as LED color and mode.
        /// </summary>
        void OnLEDBrightnessChanged(float brightness);
    }
}
