/*
 * Immutable setting for whether SHH is on, compared by value on its flag.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class SHHEnabledSetting : ProductSetting
    {
        public bool Enabled { get; private set; }

        public SHHEnabledSetting(bool enabled)
        {
            // The flag is fixed at construction because the setter is private.
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            if (another is SHHEnabledSetting)
            {
                // Equal only when both flags match; other types fall back to
                // ProductSetting.Equals.
                return Enabled == ((SHHEnabledSetting)another).Enabled;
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

        /// <summary>
        /// Both operators go through object.Equals, so null operands are handled.
        /// </summary>
        public static bool operator ==(SHHEnabledSetting lhs, SHHEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(SHHEnabledSetting lhs, SHHEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
