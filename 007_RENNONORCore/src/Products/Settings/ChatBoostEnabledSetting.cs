/*
 * Wraps one chat boost on/off flag as an immutable product setting that compares, hashes and
 * reports to analytics by that flag alone.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class ChatBoostEnabledSetting : ProductSetting, IBoolAnalyticSetting
    {
        public bool Enabled { get; private set; }

        public ChatBoostEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            // Only another ChatBoostEnabledSetting is compared by its flag; any other object goes
            // to the base class Equals.
            if (another is ChatBoostEnabledSetting)
            {
                return Enabled == ((ChatBoostEnabledSetting)another).Enabled;
            }

            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Returning 0 or 1 gives equal flags equal hashes, which keeps the hash consistent
            // with Equals.
            if (!Enabled) { return 0; }
            return 1;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Enabled: {1}", GetType().Name, Enabled);
        }

        public static bool operator ==(ChatBoostEnabledSetting lhs, ChatBoostEnabledSetting rhs)
        {
            // Null operands are handled before Equals is called on lhs.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(ChatBoostEnabledSetting lhs, ChatBoostEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }

        #region IAnalyticSetting
        /// <summary>
        /// Boolean.ToString produces "True" or "False", and that text is what gets logged.
        /// </summary>
        public string AnalyticLogValue { get { return Enabled.ToString(); } }
        public object AnalyticValue { get { return Enabled; } }
        /// <summary>
        /// This property is virtual here, unlike in the level settings, so a subclass can override
        /// whether the value is broadcast.
        /// </summary>
        public virtual bool BroadcastAnalyticValue { get { return true; } }
        #endregion
    }
}
