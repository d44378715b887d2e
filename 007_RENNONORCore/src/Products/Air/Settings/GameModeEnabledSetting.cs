using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Air.Settings
{
    /// <summary>
    /// A <see cref="IProductSetting"/> type that indicates whether or not GAME MODE is enabled.
    /// </summary>
    public class GameModeEnabledSetting : ProductSetting, IAnalyticSetting
    {
        /// <summary>
        /// Flag that indicates whether or not GAME MODE is enabled.
        /// </summary>
        /// <value>[true] GAME MODE is enabled; [false] GAME MODE is disabled.</value>
        public bool Enabled { get; private set; }


        /// <summary>
        /// Construct with arguments.
        /// </summary>
        /// <param name="enabled"> Flag that indicates whether or not GAME MODE is enabled. </param>
        public GameModeEnabledSetting(bool enabled) : base()
        {
            Enabled = enabled;
        }


        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="another">
        /// The object to compare with the current instance.
        /// </param>
        /// <returns>
        /// <c>
        /// true
        /// </c>
        /// if <paramref name="another"/> and this instance represent the
        /// same value; otherwise,
        /// <c>
        /// false
        /// </c>
        /// .
        /// </returns>
        public override bool Equals(object another)
        {
            // Any GameModeEnabledSetting is compared by Enabled alone; every other object,
            // including null, falls through to the base comparison.
            if (another is GameModeEnabledSetting)
            {
                GameModeEnabledSetting gameModeEnabledSetting = (GameModeEnabledSetting)another;
                return (Enabled == gameModeEnabledSetting.Enabled);
            }
            else
            {
                return base.Equals(another);
            }

        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Only two hash values exist, 1 and 0, which keeps equal instances (same Enabled)
            // hashing alike as Equals requires.
            return (Enabled ? 1 : 0);
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            return $"<{GetType().Name}>: Enabled: {Enabled}";
        }

        /// <summary>
        /// Identifies whether the <see cref="GameModeEnabledSetting"/> objects are equal.
        /// </summary>
        /// <param name="lhs"> The <see cref="GameModeEnabledSetting"/> left of the operator. </param>
        /// <param name="rhs"> The <see cref="GameModeEnabledSetting"/> right of the operator. </param>
        /// <returns><True if the <paramref name="lhs" /> is equal to the <paramref name="rhs"/>.</returns>
        public static bool operator ==(GameModeEnabledSetting lhs, GameModeEnabledSetting rhs)
        {
            // A null left operand equals only a null right operand; otherwise the operator calls
            // Equals on lhs, and a null right operand goes to the base comparison.
            if (ReferenceEquals(lhs, null))
            {
                return ReferenceEquals(rhs, null);
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Identifies whether the <see cref="GameModeEnabledSetting"/> objects are not equal.
        /// </summary>
        /// <param name="lhs"> The <see cref="GameModeEnabledSetting"/> left of the operator. </param>
        /// <param name="rhs"> The <see cref="GameModeEnabledSetting"/> right of the operator. </param>
        /// <returns><True if the <paramref name="lhs" /> is not equal to the <paramref name="rhs"/>.</returns>
        public static bool operator !=(GameModeEnabledSetting lhs, GameModeEnabledSetting rhs)
        {
            // Defined as the exact negation of ==, so the two operators can never both be true for
            // the same pair.
            return !(lhs == rhs);
        }

        /// <summary>
        /// The value of <see cref="Enabled"/> formatted for logging in analytics transactions.
        /// </summary>
        /// <value>Value described above.</value>
        public string AnalyticLogValue => Enabled.ToString();


        /// <summary>
        /// Value indicating whether this type of <see cref="IAnalyticSetting"/> should be recorded in the log file and broadcast as a notification.
        /// </summary>
        /// <value>[true] record in log file and broadcast; [false] don't.</value>
        /// <remarks>Applies only to top-level Setting ViewModels such as the one for <see cref="GeneralModeSettingsViewModel"/>.</remarks>
        /// <seealso cref="Analytics.IAnalyticSetting"/>
        public virtual bool BroadcastAnalyticValue => true;
    }
}
