/*
 * Holds the game index as a raw ushort from the device, scaled to a 0..1 fraction against
 * MaxIndex, 31 unless a subclass overrides it. Only the raw value drives equality and hashing; the
 * fraction is what ToString and the analytics members report. There is no fraction constructor, so
 * the value only ever enters in serialized form.
 */
using System;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class GameIndexSetting : Core.Products.Settings.ProductSetting, Analytics.IFloatAnalyticSetting {
        public const ushort INDEX_MAX = 31;

        public virtual ushort MinIndex {
            get {
                return 0;
            }
        }

        public virtual ushort MaxIndex {
            get {
                return GameIndexSetting.INDEX_MAX;
            }
        }

        public ushort SerializedIndex { get; private set; }

        /// <summary>
        /// Divides by the virtual MaxIndex in floating point: 31 gives 1.0 and 15 about 0.484; the
        /// raw value itself is stored as given.
        /// </summary>
        public float Index {
            get {
                return SerializedIndex / (float)MaxIndex;
            }
        }

        public GameIndexSetting( ushort serializedIndex ) {
            SerializedIndex = serializedIndex;
        }

        #region Overrides

        /// <summary>
        /// Compares raw values only, so two settings built from the same ushort are equal even when
        /// a subclass scales them with a different MaxIndex.
        /// </summary>
        public override bool Equals( object another ) {
            if( another is GameIndexSetting ) {
                return SerializedIndex == ((GameIndexSetting)another).SerializedIndex;
            }
            return base.Equals( another );
        }

        /// <summary>
        /// The ushort widens to int without loss, so distinct raw indexes get distinct hash codes.
        /// </summary>
        public override int GetHashCode() {
            return SerializedIndex;
        }

        public override String ToString() {
            return String.Format( "<{0}>: Level: {1}", GetType().Name, Index );
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==( GameIndexSetting lhs, GameIndexSetting rhs ) {
            return object.Equals( lhs, rhs );
        }

        public static bool operator !=( GameIndexSetting lhs, GameIndexSetting rhs ) {
            return !object.Equals( lhs, rhs );
        }

        #endregion

        #region IAnalyticSetting members
        public String AnalyticLogValue {
            get {
                return Index.ToString();
            }
        }
        #endregion

        #region IFloatAnalyticSetting members
        public object AnalyticValue {
            get {
                return Index;
            }
        }

        public bool BroadcastAnalyticValue {
            get {
                return true;
            }
        }
        #endregion

    }
}
