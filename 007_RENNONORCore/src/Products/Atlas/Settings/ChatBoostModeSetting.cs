/*
 * Wraps one chat boost mode as a product setting; Mode is its only state, and Equals, GetHashCode
 * and both operators compare it by value.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class ChatBoostModeSetting : ProductSetting
    {
        /// <summary>
        /// The setter is public, so changing Mode after the setting is placed in a HashSet changes
        /// its hash and the set may no longer find it.
        /// </summary>
        public CHAT_BOOST_MODE Mode { get; set; }

        public ChatBoostModeSetting(CHAT_BOOST_MODE mode)
        {
            Mode = mode;
        }

        public override bool Equals(object another)
        {
            if (another is ChatBoostModeSetting)
            {
                return Mode == ((ChatBoostModeSetting)another).Mode;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            // The enum's underlying number is the hash, matching the Mode comparison in Equals.
            return (int)Mode;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Mode: {Mode}";
        }

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(ChatBoostModeSetting lhs, ChatBoostModeSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(ChatBoostModeSetting lhs, ChatBoostModeSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
