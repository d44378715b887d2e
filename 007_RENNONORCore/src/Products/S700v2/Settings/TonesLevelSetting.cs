/*
 * Attenuation level setting for tones that adds only a hash code and typed equality operators over
 * the base comparison.
 */
namespace RENNONOR.Core.Products.S700v2.Settings
{
    public class TonesLevelSetting : AttenuationLevelSetting
    {
        public TonesLevelSetting(float normalizedLevel)
            : base(normalizedLevel)
        {
        }

        public TonesLevelSetting(byte serializedLevel)
            : base(serializedLevel)
        {
        }

        public override bool Equals(object another)
        {
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return SerializedLevel;
        }

        public static bool operator ==(TonesLevelSetting lhs, TonesLevelSetting rhs)
        {
            // With a null lhs the result is true only when rhs is also null, so null == null is
            // true and null == setting is false.
            return lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null);
        }

        public static bool operator !=(TonesLevelSetting lhs, TonesLevelSetting rhs)
        {
            return !(lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null));
        }
    }
}
