/*
 * Stores whether game dialog boost is on as a product setting, compared by value: Equals, the hash
 * and both operators look only at Enabled.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class GameDialogBoostEnabledSetting : ProductSetting
    {
        /// <summary>
        /// Set only by the constructor, so an instance never changes its hash while held in a
        /// HashSet.
        /// </summary>
        public bool Enabled { get; private set; }

        public GameDialogBoostEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            // Anything that is not a GameDialogBoostEnabledSetting, null included, falls through
            // to ProductSetting's Equals.
            if (another is GameDialogBoostEnabledSetting)
            {
                return Enabled == ((GameDialogBoostEnabledSetting)another).Enabled;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            return Enabled ? 1 : 0;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Enabled: {Enabled}";
        }

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(GameDialogBoostEnabledSetting lhs, GameDialogBoostEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameDialogBoostEnabledSetting lhs, GameDialogBoostEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
