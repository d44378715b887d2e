/*
 * Immutable setting for whether the mic is muted, compared by value on its flag. Its == and !=
 * operators go through object.Equals, which handles null operands before calling the override.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MicMuteEnabledSetting : ProductSetting
    {
        public bool Enabled { get; private set; }

        public MicMuteEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            if (another is MicMuteEnabledSetting)
            {
                // Equal only when both flags match; other types fall back to
                // ProductSetting.Equals.
                return Enabled == ((MicMuteEnabledSetting)another).Enabled;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Hash is 1 or 0, in step with the single flag Equals compares.
            return Enabled ? 1 : 0;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Enabled: {1}", this.GetType().Name, Enabled);
        }

        public static bool operator ==(MicMuteEnabledSetting lhs, MicMuteEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicMuteEnabledSetting lhs, MicMuteEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
