/*
 * Attenuation level setting for voice prompts, matching the tones setting except for an offset
 * hash.
 */
namespace RENNONOR.Core.Products.S700v2.Settings
{
    public class VoicePromptsLevelSetting : AttenuationLevelSetting
    {
        public VoicePromptsLevelSetting(float normalizedLevel)
            : base(normalizedLevel)
        {
        }

        public VoicePromptsLevelSetting(byte serializedLevel)
            : base(serializedLevel)
        {
        }

        public override bool Equals(object another)
        {
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // For example, a serialized level of 40 hashes to 540 here but to 40 in
            // TonesLevelSetting, so the two kinds at the same level get different hash codes.
            return SerializedLevel + 500; // 500 arbitrarily biases the hashcode from TonesLevelSetting
        }

        public static bool operator ==(VoicePromptsLevelSetting lhs, VoicePromptsLevelSetting rhs)
        {
            return lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null);
        }

        public static bool operator !=(VoicePromptsLevelSetting lhs, VoicePromptsLevelSetting rhs)
        {
            // Negates the same null-aware check as ==, so the two operators always give opposite
            // results.
            return !(lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null));
        }
    }
}
