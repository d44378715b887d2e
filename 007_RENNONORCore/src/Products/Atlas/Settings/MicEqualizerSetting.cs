/*
 * Microphone equalizer setting that reuses all of MaxxAudioEqualizerSetting's band conversion,
 * equality and hashing.
 */
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// The base Equals accepts any MaxxAudioEqualizerSetting, so a mic setting equals a plain
    /// equalizer setting with the same bands.
    /// </summary>
    class MicEqualizerSetting : MaxxAudioEqualizerSetting
    {
        /// <summary>
        /// Serialized band values are forwarded in order to the base, which normalizes each one.
        /// </summary>
        public MicEqualizerSetting(double serialized_31_5M, double serialized_63M, double serialized_125M, double serialized_250M, double serialized_500M, double serialized_1K, double serialized_2K, double serialized_4K, double serialized_8K, double serialized_16K)
            : base(serialized_31_5M, serialized_63M, serialized_125M, serialized_250M, serialized_500M, serialized_1K, serialized_2K, serialized_4K, serialized_8K, serialized_16K)
        {}

        /// <summary>
        /// The normalized equalizer is handed to the base unchanged.
        /// </summary>
        public MicEqualizerSetting(MaxxAudioEqualizer equalizer)
            : base(equalizer)
        {}
    }
}
