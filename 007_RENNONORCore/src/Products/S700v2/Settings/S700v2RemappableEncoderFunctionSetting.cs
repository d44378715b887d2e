/*
 * Records the function assigned to the S700v2 remappable encoder; the
 * S700V2_REMAPPABLE_ENCODER_FUNCTION value, set once in the constructor, is the only state and
 * drives equality, hashing, text and the analytics log value.
 */
using System;

using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class S700v2RemappableEncoderFunctionSetting : ProductSetting, Analytics.IAnalyticSetting {
        public S700V2_REMAPPABLE_ENCODER_FUNCTION Function { get; private set; }

        public S700v2RemappableEncoderFunctionSetting( S700V2_REMAPPABLE_ENCODER_FUNCTION function ) {
            Function = function;
        }

        #region Overrides

        /// <summary>
        /// This class and its subclasses compare by Function only; any other object, null included,
        /// is left to the base class Equals.
        /// </summary>
        public override bool Equals( object another ) {
            if( another is S700v2RemappableEncoderFunctionSetting ) {
                return Function == ((S700v2RemappableEncoderFunctionSetting)another).Function;
            }
            return base.Equals( another );
        }

        /// <summary>
        /// The byte cast of the enum keeps the hash consistent with Equals: equal functions give
        /// equal hashes.
        /// </summary>
        public override int GetHashCode() {
            return (byte)Function;
        }

        public override String ToString() {
            return String.Format( "<{0}>: Function: {1}", GetType().Name, Function );
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==( S700v2RemappableEncoderFunctionSetting lhs, S700v2RemappableEncoderFunctionSetting rhs ) {
            return object.Equals( lhs, rhs );
        }

        public static bool operator !=( S700v2RemappableEncoderFunctionSetting lhs, S700v2RemappableEncoderFunctionSetting rhs ) {
            return !object.Equals( lhs, rhs );
        }

        #endregion

        #region IAnalyticSettings members
        public string AnalyticLogValue {
            get {
                return Function.ToString();
            }
        }

        /// <summary>
        /// Virtual and true here; a subclass may override it to return false.
        /// </summary>
        public virtual bool BroadcastAnalyticValue {
            get {
                return true;
            }
        }
        #endregion
    }
}
