/*
 * Represents whether a console is connected as a boolean setting whose equality, 1-or-0 hash, text
 * form and analytics values all derive from IsConnected.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class ConsoleConnectionSetting : ProductSetting, Analytics.IBoolAnalyticSetting {
        /// <summary>
        /// Unlike most settings here this has a public setter; since Equals and GetHashCode depend
        /// on it, change it only on instances not held in a hash-based collection such as a HashSet
        /// of settings.
        /// </summary>
        public bool IsConnected { get; set; }

        public ConsoleConnectionSetting( bool isConencted ) {
            IsConnected = isConencted;
        }

        #region Overrides

        /// <summary>
        /// Any instance of this class or a subclass compares by IsConnected alone; other objects,
        /// including null, are left to the base class Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is ConsoleConnectionSetting) {
                return IsConnected == ((ConsoleConnectionSetting) another).IsConnected;
            }
            return base.Equals(another);
        }

        public override int GetHashCode() {
            if (IsConnected)
                return 1;
            return 0;
        }

        public override String ToString() {
            return String.Format("<{0}>: IsConnected: {1}", GetType().Name, IsConnected);
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(ConsoleConnectionSetting lhs, ConsoleConnectionSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(ConsoleConnectionSetting lhs, ConsoleConnectionSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSetting members
        public string AnalyticLogValue {
            get {
                return IsConnected.ToString();
            }
        }
        #endregion

        #region IBoolAnalyticSetting members
        public object AnalyticValue {
            get {
                return IsConnected;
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
