/*
 * Immutable setting recording whether the mic boom is attached, compared by value on that single
 * flag.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MicBoomAttachmentStateSetting : ProductSetting
    {
        public bool IsAttached { get; private set; }

        public MicBoomAttachmentStateSetting(bool isConnected)
        {
            // The flag passed in is stored unchanged as IsAttached.
            IsAttached = isConnected;
        }

        public override bool Equals(object another)
        {
            if (another is MicBoomAttachmentStateSetting)
            {
                // Equal only when both flags match; other types fall back to
                // ProductSetting.Equals.
                return IsAttached == ((MicBoomAttachmentStateSetting)another).IsAttached;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Convert.ToInt32 gives 1 for attached and 0 otherwise, which keeps the hash
            // consistent with the flag Equals compares.
            return Convert.ToInt32(IsAttached);
        }

        public override string ToString()
        {
            return string.Format("<{0}>: IsAttached: {1}", this.GetType().Name, IsAttached);
        }

        /// <summary>
        /// Both operators go through object.Equals, so null operands are handled.
        /// </summary>
        public static bool operator ==(MicBoomAttachmentStateSetting lhs, MicBoomAttachmentStateSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicBoomAttachmentStateSetting lhs, MicBoomAttachmentStateSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
