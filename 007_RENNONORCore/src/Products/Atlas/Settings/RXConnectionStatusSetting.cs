/*
 * Immutable setting recording whether the RX side is connected, compared by value on that single
 * flag.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class RXConnectionStatusSetting : ProductSetting
    {
        public bool IsRXConnected { get; private set; }

        public RXConnectionStatusSetting(bool isConnected)
        {
            // The flag passed in is stored unchanged.
            IsRXConnected = isConnected;
        }

        public override bool Equals(object another)
        {
            if (another is RXConnectionStatusSetting)
            {
                // Equal only when both flags match; other types fall back to
                // ProductSetting.Equals.
                return IsRXConnected == ((RXConnectionStatusSetting)another).IsRXConnected;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Convert.ToInt32 gives 1 for connected and 0 otherwise, which keeps the hash
            // consistent with Equals.
            return Convert.ToInt32(IsRXConnected);
        }

        public override string ToString()
        {
            return string.Format("<{0}>: IsRXConnected: {1}", this.GetType().Name, IsRXConnected);
        }

        /// <summary>
        /// Both operators go through object.Equals, so null operands are handled.
        /// </summary>
        public static bool operator ==(RXConnectionStatusSetting lhs, RXConnectionStatusSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(RXConnectionStatusSetting lhs, RXConnectionStatusSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
