/*
 * Wraps a battery reading from the device as a comparable, loggable setting. The constructor turns
 * the raw byte percentage into a BatteryInfo holding a 0..1 fraction and the charging flag, and
 * equality, hashing, text and the analytics log value all go through that Info.
 */
using System;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class BatteryInfoSetting : Core.Products.Settings.ProductSetting, Analytics.IAnalyticSetting {
        public const byte PERCENT_MAX = 100;

        public virtual byte MinPercent {
            get {
                return 0;
            }
        }

        public virtual byte MaxPercent {
            get {
                return BatteryInfoSetting.PERCENT_MAX;
            }
        }

        public BatteryInfo Info { get; private set; }

        /// <summary>
        /// MaxPercent is virtual and is read here during construction, so a subclass override sets
        /// the scale; with the default 100, a byte of 50 gives 0.5 and 100 gives 1.0.
        /// </summary>
        public BatteryInfoSetting( byte serializedPercent, bool isCharging ) {
            Info = new BatteryInfo( serializedPercent / (float)MaxPercent, isCharging );
        }

        #region Overrides

        public override bool Equals(object another) {
            if (another is BatteryInfoSetting) {
                return Info == ((BatteryInfoSetting) another).Info;
            }
            return base.Equals(another);
        }

        /// <summary>
        /// Only the charge fraction feeds the hash, scaled by 100 and truncated to int, so readings
        /// that differ only in charging state share a hash code.
        /// </summary>
        public override int GetHashCode() {
            return (int)( Info.PercentFull * 100 );
        }

        public override String ToString() {
            return String.Format("<{0}>: Info: {1}", GetType().Name, Info);
        }

        #endregion

        #region Equals and Comparators

        public static bool operator ==(BatteryInfoSetting lhs, BatteryInfoSetting rhs) {
            // Null operands are handled here before Equals is called on lhs.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(BatteryInfoSetting lhs, BatteryInfoSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSetting members
        public String AnalyticLogValue {
            get {
                return Info.ToString();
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
