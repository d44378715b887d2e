/*
 * Holds an NX mode and compares settings by value on it. Mode has a public setter, so it can
 * change after construction.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class NXModeSetting : ProductSetting
    {
        public NX_MODE Mode { get; set; }

        public NXModeSetting(NX_MODE mode)
        {
            Mode = mode;
        }

        public override bool Equals(object another)
        {
            if (another is NXModeSetting)
            {
                // Equal only when both modes match; other types fall back to
                // ProductSetting.Equals.
                return Mode == ((NXModeSetting)another).Mode;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The hash is the mode narrowed to a byte; changing Mode on an instance stored in a
            // hashed collection changes its hash.
            return (byte)Mode;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Mode: {1}", this.GetType().Name, Mode);
        }

        public static bool operator ==(NXModeSetting lhs, NXModeSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(NXModeSetting lhs, NXModeSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
