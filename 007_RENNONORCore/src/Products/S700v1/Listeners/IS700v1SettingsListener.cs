namespace RENNONOR.Core.Products.S700v1.Listeners
{
    /// <summary>
    /// Dedicated callback interface for settings updates related to
    /// S700v1 specific settings.
    /// </summary>
    public interface IS700v1SettingsListener
    {
        /// <summary>
        /// Callbacks specific to S700v1 settings. Each one carries the new value reported for that
        /// setting.
        /// </summary>
        void OnSHHEnabledChanged(bool enabled);
        void OnMicMonitorLevelChanged(float level);
        void OnChatBoostEnabledChanged(bool enabled);
        /// <summary>
        /// Active voice cancellation appears only in this listener among the S700 interfaces shown.
        /// </summary>
        void OnActiveVoiceCancellationEnabledChanged(bool enabled);
        void OnMicNoiseGateEnabledChanged(bool enabled);
        void OnVoicePromptsLevelChanged(float level);
        void OnTonesLevelChanged(float level);
    }
}
