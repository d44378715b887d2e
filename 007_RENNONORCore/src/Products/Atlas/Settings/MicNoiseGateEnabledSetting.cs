/*
 * Immutable setting for whether the mic noise gate is on, compared by value on that flag. Its ==
 * and != operators route through object.Equals, so null operands are handled before the override
 * runs.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MicNoiseGateEnabledSetting : ProductSetting
    {
        public bool Enabled { get; private set; }

        public MicNoiseGateEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            if (another is MicNoiseGateEnabledSetting)
            {
                // Equal only when both flags match; other types fall back to
                // ProductSetting.Equals.
                return Enabled == ((MicNoiseGateEnabledSetting)another).Enabled;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Hash is 1 or 0, in step with the flag Equals compares.
            return Enabled ? 1 : 0;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Enabled: {1}", this.GetType().Name, Enabled);
        }

        public static bool operator ==(MicNoiseGateEnabledSetting lhs, MicNoiseGateEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicNoiseGateEnabledSetting lhs, MicNoiseGateEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
