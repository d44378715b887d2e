/*
 * Keeps the game treble boost on/off flag as a product setting; equality and hashing use Enabled
 * only, so a true setting equals any other true one.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class GameTrebleBoostEnabledSetting : ProductSetting
    {
        public bool Enabled { get; private set; }

        /// <summary>
        /// The flag is fixed here, and Enabled cannot be reassigned from outside.
        /// </summary>
        public GameTrebleBoostEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            // Only this type or a subclass reaches the Enabled comparison; everything else goes to
            // ProductSetting's Equals.
            if (another is GameTrebleBoostEnabledSetting)
            {
                return Enabled == ((GameTrebleBoostEnabledSetting)another).Enabled;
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
        public static bool operator ==(GameTrebleBoostEnabledSetting lhs, GameTrebleBoostEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameTrebleBoostEnabledSetting lhs, GameTrebleBoostEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
