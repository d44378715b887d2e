/*
 * Holds an on/off flag as a product setting that is compared by value and reported to analytics as
 * a bool. Two instances are equal when their Enabled flags match. The hash code is 1 or 0, so
 * equal instances share a hash. Both operators route through object.Equals.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Halo.Settings
{
    public class ANCEnabledSetting : ProductSetting, IBoolAnalyticSetting
    {
        #region Properties
        public bool Enabled { get; private set; }
        #endregion

        #region ProductSetting
        /// <summary>
        /// GetNBandSettingsTask finishes at once, with no readback, for settings that return false
        /// here.
        /// </summary>
        public override bool NeedsVerification => false;
        #endregion

        #region Constructor
        public ANCEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }
        #endregion

        #region Equals
        public override bool Equals(object another)
        {
            if (another is ANCEnabledSetting)
            {
                return Enabled == ((ANCEnabledSetting)another).Enabled;
            }

            // An argument of any other type falls back to base.Equals.
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return Enabled ? 1 : 0;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Enabled: {1}",
                GetType().Name,
                Enabled);
        }

        /// <summary>
        /// Null operands are handled before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(ANCEnabledSetting lhs, ANCEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(ANCEnabledSetting lhs, ANCEnabledSetting rhs)
        {
            return !(object.Equals(lhs, rhs));
        }
        #endregion

        #region Analytics
        /// <summary>
        /// Logs the bool as its text, "True" or "False", while AnalyticValue passes the bool
        /// itself.
        /// </summary>
        public string AnalyticLogValue => Enabled.ToString();
        public object AnalyticValue => Enabled;
        /// <summary>
        /// Virtual, so a subclass can stop the value from being broadcast.
        /// </summary>
        public virtual bool BroadcastAnalyticValue => true;
        #endregion
    }
}
