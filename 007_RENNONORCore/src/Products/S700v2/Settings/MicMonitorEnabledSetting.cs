/*
 * Represents the on/off state of mic monitoring as a setting fixed at construction; Enabled alone
 * decides equality, the 1-or-0 hash, the text form and both analytics values.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings
{
    public class MicMonitorEnabledSetting : ProductSetting, Analytics.IBoolAnalyticSetting
    {
        public bool Enabled { get; private set; }

        public MicMonitorEnabledSetting(bool enabled) {
            Enabled = enabled;
        }

        #region Overrides

        /// <summary>
        /// Instances of this class or a subclass compare by Enabled only, so any two enabled ones
        /// are equal; other objects and null go to the base Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is MicMonitorEnabledSetting) {
                return Enabled == ((MicMonitorEnabledSetting)another).Enabled;
            }
            return base.Equals(another);
        }

        /// <summary>
        /// Two buckets only, one per Enabled value, so equal settings always share a hash.
        /// </summary>
        public override int GetHashCode() {
            if (Enabled)
                return 1;
            return 0;
        }

        public override String ToString() {
            return String.Format( "<{0}>: Enabled: {1}", GetType().Name, Enabled );
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MicMonitorEnabledSetting lhs, MicMonitorEnabledSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicMonitorEnabledSetting lhs, MicMonitorEnabledSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion
        #region IAnalyticSettings members
        public string AnalyticLogValue {
            get {
                return Enabled.ToString();
            }
        }
        #endregion

        #region IBoolAnalyticSetting members
        /// <summary>
        /// Enabled boxed as bool, while AnalyticLogValue gives its text form, True or False.
        /// </summary>
        public object AnalyticValue {
            get {
                return Enabled;
            }
        }

        public virtual bool BroadcastAnalyticValue {
            get {
                return true;
            }
        }
        #endregion

    }
}
