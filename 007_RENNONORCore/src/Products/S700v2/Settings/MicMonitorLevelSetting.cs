/*
 * Sets the S700v2 mic monitor scale to 16 on top of the shared mic monitor level setting and adds
 * type-specific == and != operators; equality and hashing themselves are the base class's.
 */
using System;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class MicMonitorLevelSetting : Core.Products.Settings.MicMonitorLevelSetting {
        public override byte MaxLevel {
            get {
                return 16;
            }
        }

        public MicMonitorLevelSetting(float normalizedLevel) : base(normalizedLevel) { }
        public MicMonitorLevelSetting(byte serializedLevel) : base(serializedLevel) { }

        #region Overrides

        public override bool Equals(object another) {
            return base.Equals(another);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs) {
            // object.Equals calls the virtual Equals, so the result is the base class's
            // comparison, reached through the override above.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion
    }
}
