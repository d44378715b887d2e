/*
 * Wraps the function assigned to the remappable button, with one class for PC mode and one for
 * console mode. Each holds a single MPP_REMAPPABLE_BUTTON_FUNCTION, fixed at construction, which
 * alone drives equality, hashing, text and the analytics log value. Because they are separate
 * types, a PC-mode and a console-mode setting with the same function never pass each other's type
 * test and are compared by the base class instead.
 */
using System;

using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class MPPPCModeRemappableButtonFunctionSetting : ProductSetting, Analytics.IAnalyticSetting {
        public MPP_REMAPPABLE_BUTTON_FUNCTION Function { get; private set; }

        public MPPPCModeRemappableButtonFunctionSetting(MPP_REMAPPABLE_BUTTON_FUNCTION funtion) {
            Function = funtion;
        }

        #region Overrides

        /// <summary>
        /// The is test accepts this class and any subclass, so those compare by Function alone;
        /// everything else, including null, goes to the base class Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is MPPPCModeRemappableButtonFunctionSetting) {
                return Function == ((MPPPCModeRemappableButtonFunctionSetting)another).Function;
            }
            return base.Equals(another);
        }

        /// <summary>
        /// The hash is the enum value cast to byte, so equal functions always hash alike, as Equals
        /// requires.
        /// </summary>
        public override int GetHashCode() {
            return (byte)Function;
        }

        public override String ToString() {
            return String.Format("<{0}>: Function: {1}", GetType().Name, Function);
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MPPPCModeRemappableButtonFunctionSetting lhs, MPPPCModeRemappableButtonFunctionSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MPPPCModeRemappableButtonFunctionSetting lhs, MPPPCModeRemappableButtonFunctionSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSettings members
        /// <summary>
        /// Enum.ToString gives the member name, or the number when the value has no named member.
        /// </summary>
        public string AnalyticLogValue {
            get {
                return Function.ToString();
            }
        }

        public virtual bool BroadcastAnalyticValue {
            get {
                return true;
            }
        }
        #endregion

    }

    /// <summary>
    /// Same shape as the PC-mode class; the separate type is what keeps the two modes' settings
    /// apart in the typed equality check.
    /// </summary>
    public class MPPConsoleModeRemappableButtonFunctionSetting : ProductSetting, Analytics.IAnalyticSetting {
        public MPP_REMAPPABLE_BUTTON_FUNCTION Function { get; private set; }

        public MPPConsoleModeRemappableButtonFunctionSetting(MPP_REMAPPABLE_BUTTON_FUNCTION funtion) {
            Function = funtion;
        }

        #region Overrides

        /// <summary>
        /// Matches only instances of this class or its subclasses; a PC-mode setting falls through
        /// to the base class Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is MPPConsoleModeRemappableButtonFunctionSetting) {
                return Function == ((MPPConsoleModeRemappableButtonFunctionSetting)another).Function;
            }
            return base.Equals(another);
        }

        public override int GetHashCode() {
            return (byte)Function;
        }

        public override String ToString() {
            return String.Format("<{0}>: Function: {1}", GetType().Name, Function);
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MPPConsoleModeRemappableButtonFunctionSetting lhs, MPPConsoleModeRemappableButtonFunctionSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MPPConsoleModeRemappableButtonFunctionSetting lhs, MPPConsoleModeRemappableButtonFunctionSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSettings members
        public string AnalyticLogValue {
            get {
                return Function.ToString();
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
