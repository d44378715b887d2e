using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Air.Settings
{
    /// <summary>
    /// Mode reads and writes straight through to the wrapped AudioPreset, so a null preset throws
    /// on either access.
    /// </summary>
    public class AudioPresetSetting : ProductSetting, IAnalyticSetting
    {
        public AUDIO_PRESET_MODE Mode
        {
            get { return AudioPreset.Mode; }
            set { this.AudioPreset.Mode = value; }
        }

        public AudioPreset AudioPreset { get; set; }

        public AudioPresetSetting(AudioPreset preset)
        {
            this.AudioPreset = preset;
        }


        public override bool Equals(object another)
        {
            var otherAudioPresetSetting = another as AudioPresetSetting;
            // Unlike the other settings, a non-matching type here returns false instead of
            // deferring to base.Equals.
            if(otherAudioPresetSetting == null)
            {
                return false;
            }
            return AudioPreset.Equals(otherAudioPresetSetting.AudioPreset);
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapped preset, matching Equals.
            return AudioPreset != null ? AudioPreset.GetHashCode() : 0;
        }

        public override String ToString()
        {
            return $"<{this.GetType().Name}>: AudioPreset: {AudioPreset}";
        }

        #region IAnalyticSetting

        /// <summary>
        /// The string value to be logged in analytics.
        /// </summary>
        /// <value>The analytic log value.</value>
        public string AnalyticLogValue
        {
            // Only the mode is logged; the rest of the preset is left out of analytics.
            get { return Mode.ToString(); }
        }

        /// <summary>
        /// Analytic info is (usually) logged when and only when a Setting is transformed into InputData which results in a command being sent
        /// to the device. However, some settings are meant to be logged by themselves (not as part of any command) when they are read/loaded 
        /// from the application, and those are the settings for which this property should return true.
        /// E.g. ButtonFunctionsSetting
        /// </summary>
        /// <value><c>true</c> if [broadcast analytic value]; otherwise, <c>false</c>.</value>
        public virtual bool BroadcastAnalyticValue
        {
            get { return true; }
        }

        #endregion
    }
}
