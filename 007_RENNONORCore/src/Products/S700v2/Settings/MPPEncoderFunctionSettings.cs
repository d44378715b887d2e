/*
 * Wraps the function assigned to the remappable encoder, in separate PC-mode and console-mode
 * classes. Each holds one MPP_REMAPPABLE_ENCODER_FUNCTION set at construction, and that value
 * alone drives equality, hashing, text and the analytics log value. The two classes never pass
 * each other's type test, so a PC-mode and a console-mode setting with the same function are
 * compared by the base class rather than by Function.
 */
using System;

using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class MPPPCModeRemappableEncoderFunctionSetting : ProductSetting, Analytics.IAnalyticSetting {
        public MPP_REMAPPABLE_ENCODER_FUNCTION Function { get; private set; }

        public MPPPCModeRemappableEncoderFunctionSetting(MPP_REMAPPABLE_ENCODER_FUNCTION function) {
            Function = function;
        }

        #region Overrides

        /// <summary>
        /// This class and any subclass pass the is test and compare by Function only; other
        /// objects, including null, go to the base class Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is MPPPCModeRemappableEncoderFunctionSetting) {
                return Function == ((MPPPCModeRemappableEncoderFunctionSetting)another).Function;
            }
            return base.Equals(another);
        }

        /// <summary>
        /// Casting the enum to byte gives equal functions equal hashes, which is all Equals needs.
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
        public static bool operator ==(MPPPCModeRemappableEncoderFunctionSetting lhs, MPPPCModeRemappableEncoderFunctionSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MPPPCModeRemappableEncoderFunctionSetting lhs, MPPPCModeRemappableEncoderFunctionSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSettings members
        /// <summary>
        /// Enum.ToString logs the member name, or the bare number for a value without a named
        /// member.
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
    /// Mirrors the PC-mode class; only the distinct type separates the console-mode setting from it
    /// in the typed Equals branch.
    /// </summary>
    public class MPPConsoleModeRemappableEncoderFunctionSetting : ProductSetting, Analytics.IAnalyticSetting {
        public MPP_REMAPPABLE_ENCODER_FUNCTION Function { get; private set; }

        public MPPConsoleModeRemappableEncoderFunctionSetting(MPP_REMAPPABLE_ENCODER_FUNCTION function) {
            Function = function;
        }

        #region Overrides

        /// <summary>
        /// A PC-mode encoder setting fails this test and is handed to the base class Equals.
        /// </summary>
        public override bool Equals(object another) {
            if (another is MPPConsoleModeRemappableEncoderFunctionSetting) {
                return Function == ((MPPConsoleModeRemappableEncoderFunctionSetting)another).Function;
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
        public static bool operator ==(MPPConsoleModeRemappableEncoderFunctionSetting lhs, MPPConsoleModeRemappableEncoderFunctionSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MPPConsoleModeRemappableEncoderFunctionSetting lhs, MPPConsoleModeRemappableEncoderFunctionSetting rhs) {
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
