/*
 * Carries the game bass boost on/off flag as a product setting; two instances match, hash alike
 * and pass == exactly when their Enabled values agree.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class GameBassBoostEnabledSetting : ProductSetting
    {
        public bool Enabled { get; private set; }

        /// <summary>
        /// Enabled has a private setter, so the value given here is fixed for the object's life and
        /// its hash never changes.
        /// </summary>
        public GameBassBoostEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            // Other types and null are passed to ProductSetting's Equals.
            if (another is GameBassBoostEnabledSetting)
            {
                return Enabled == ((GameBassBoostEnabledSetting)another).Enabled;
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
        public static bool operator ==(GameBassBoostEnabledSetting lhs, GameBassBoostEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameBassBoostEnabledSetting lhs, GameBassBoostEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
