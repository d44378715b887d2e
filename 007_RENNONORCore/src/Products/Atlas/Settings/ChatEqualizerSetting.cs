/*
 * Names a MaxxAudio equalizer setting for chat; all state and behaviour come from
 * MaxxAudioEqualizerSetting.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class ChatEqualizerSetting : MaxxAudioEqualizerSetting
    {
        /// <summary>
        /// Takes ten serialized band values, lowest band first as the parameter names run, and
        /// hands them to the base in the same order.
        /// </summary>
        public ChatEqualizerSetting(
            double serialized_31_5M,
            double serialized_63M,
            double serialized_125M,
            double serialized_250M,
            double serialized_500M,
            double serialized_1K,
            double serialized_2K,
            double serialized_4K,
            double serialized_8K,
            double serialized_16K) : base(serialized_31_5M, serialized_63M, serialized_125M, serialized_250M, serialized_500M, serialized_1K, serialized_2K, serialized_4K, serialized_8K, serialized_16K)
        {
        }

        public ChatEqualizerSetting(MaxxAudioEqualizer equalizer) : base(equalizer)
        {
        }
    }
}
