/*
 * Holds the chat index as the device's 0..31 byte and exposes it as a 0..1 fraction. One
 * constructor takes the fraction and quantizes it; the other stores the byte as is. Equality and
 * hashing use only the byte, while ToString and both analytics values report the fraction.
 */
using System;

namespace RENNONOR.Core.Products.S700v2.Settings {
    public class ChatIndexSetting : Core.Products.Settings.ProductSetting, Analytics.IFloatAnalyticSetting {
        public const byte INDEX_MAX = 31;

        public virtual byte MinIndex {
            get {
                return 0;
            }
        }

        public virtual byte MaxIndex {
            get {
                return ChatIndexSetting.INDEX_MAX;
            }
        }

        public byte SerializedIndex { get; private set; }

        /// <summary>
        /// Fraction = byte / MaxIndex in floating point: 31 reads as 1.0, 16 as about 0.516.
        /// </summary>
        public float Index {
            get {
                return SerializedIndex / (float)MaxIndex;
            }
            private set {
                // Convert.ToByte rounds to nearest with halves to even, so 0.5 gives 15.5 and then
                // 16, which reads back as about 0.516 rather than 0.5; a product that rounds
                // outside 0..255 throws OverflowException.
                SerializedIndex = Convert.ToByte(value * MaxIndex);
            }
        }

        /// <summary>
        /// MaxIndex is virtual and is read inside this constructor through the Index setter, so a
        /// subclass override sets the scale used for quantizing.
        /// </summary>
        public ChatIndexSetting(float normalizedIndex) {
            Index = normalizedIndex;
        }

        public ChatIndexSetting(byte serializedIndex) {
            SerializedIndex = serializedIndex;
        }

        #region Overrides

        public override bool Equals(object another) {
            if (another is ChatIndexSetting) {
                return SerializedIndex == ((ChatIndexSetting) another).SerializedIndex;
            }
            return base.Equals(another);
        }

        public override int GetHashCode() {
            return SerializedIndex;
        }

        public override String ToString() {
            return String.Format("<{0}>: Level: {1}", GetType().Name, Index);
        }

        #endregion

        #region Equals and Comparators

        public static bool operator ==(ChatIndexSetting lhs, ChatIndexSetting rhs) {
            // Null operands are handled here before Equals is called on lhs.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(ChatIndexSetting lhs, ChatIndexSetting rhs) {
            return !object.Equals(lhs, rhs);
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
