using Newtonsoft.Json;
using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    /// <summary>
    /// Base for anything that is directly a mode of the audio engine (game/stream).
    /// It has an audio preset.
    /// </summary>
    public abstract class AudioPresetSetting : ProductSetting, IAnalyticSetting
    {
        /// <summary>
        /// Min value for a EQ band.
        /// </summary>
        public virtual Byte MinEQBand
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Max value for a EQ band.
        /// </summary>
        public virtual Byte MaxEQBand
        {
            get
            {
                return 64;
            }
        }

        /// <summary>
        /// Equalized high frequency as byte value.
        /// </summary>
        public Byte SerializedCustomEQHigh
        {
            get
            {
                // A band value is scaled by MaxEQBand and rounded. For example, 0.5 × 64 gives 32.
                // Convert.ToByte throws OverflowException when the result is outside 0–255, for
                // instance with a band above about 3.98 at 64.
                return System.Convert.ToByte(AudioPreset.CustomEQ.High * MaxEQBand);
            }
        }

        /// <summary>
        /// Equalized Mid frequency as byte value.
        /// </summary>
        public Byte SerializedCustomEQMid
        {
            get
            {

                return System.Convert.ToByte(AudioPreset.CustomEQ.Mid * MaxEQBand);
            }
        }

        /// <summary>
        /// Equalized low frequency as byte value.
        /// </summary>
        public Byte SerializedCustomEQLow
        {
            get
            {

                return System.Convert.ToByte(AudioPreset.CustomEQ.Low * MaxEQBand);
            }
        }

        /// <summary>
        /// Game audio preset mode.
        /// </summary>
        public AUDIO_PRESET_MODE Mode
        {
            get
            {
                return AudioPreset.Mode;
            }

            set
            {
                AudioPreset.Mode = value;
            }
        }

        /// <summary>
        /// Object defining an audio preset mode.
        /// </summary>
        public AudioPreset AudioPreset { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AudioPresetSetting(AudioPreset preset)
        {
            AudioPreset = preset;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AudioPresetSetting(CustomEQ eq)
        {
            AudioPreset = new AudioPreset(eq);
        }

        /// <summary>
        /// Two settings with different modes are unequal unless custom EQ is involved. If either
        /// side is CUSTOM_EQ, both have to reference the same CustomEQ object with the same name.
        /// Reference equality applies unless CustomEQ overloads ==.
        /// </summary>
        public override Boolean Equals(System.Object another)
        {
            AudioPresetSetting anotherAudioPresetSetting = another as AudioPresetSetting;

            if (anotherAudioPresetSetting == null)
            {
                return false;
            }

                // If either of the modes are ==  custom_EQ, return reference to custom eq comparison to make sure name aligns with mode.
            if (Mode == AUDIO_PRESET_MODE.CUSTOM_EQ || anotherAudioPresetSetting.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                // If either CustomEQ is null here, reading .Name throws.
                return (AudioPreset.CustomEQ == anotherAudioPresetSetting.AudioPreset.CustomEQ)
                    && (AudioPreset.CustomEQ.Name == anotherAudioPresetSetting.AudioPreset.CustomEQ.Name);
            }

            // Neither are custom preset setting so compare the modes and return result.
            return AudioPreset.Mode == anotherAudioPresetSetting.AudioPreset.Mode;
        }

        /// <summary>
        /// The hash follows the preset's mode, so settings that Equals matches hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return AudioPreset != null ? (int)AudioPreset.Mode : 0;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: AudioPreset: {AudioPreset}";
        }

        #region IAnalyticSetting
        public string AnalyticLogValue
        {
            get
            {
                // Analytics logs only the mode, so two different custom EQs show up as the same
                // value.
                return Mode.ToString();
            }
        }

        public virtual Boolean BroadcastAnalyticValue
        {
            get
            {
                return true;
            }
        }
        #endregion IAnalyticSetting
    }
}
