/*
 * Holds a game/chat mix as a byte out of MaxMix, 100 by default, and exposes it as a 0..1
 * fraction. Equality, hashing and analytics all use the byte.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class GameChatMixSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinMix { get { return 0; } }
        public virtual byte MaxMix { get { return 100; } }

        public byte SerializedMix { get; private set; }
        public float Mix
        {
            get
            {
                // The byte is not clamped, so a stored 150 reads back as 1.5.
                return (float)SerializedMix / MaxMix;
            }
            private set
            {
                // Convert.ToByte rounds half to even, so 0.125 becomes 12.5, is stored as 12 and
                // reads back as 0.12. A product below 0 or above 255 after rounding throws
                // OverflowException.
                SerializedMix = Convert.ToByte(value * MaxMix);
            }
        }

        public GameChatMixSetting(float normalizedMix)
        {
            Mix = normalizedMix;
        }

        /// <summary>
        /// Stores the raw byte as given, with no range check, for values that are already in stored
        /// form.
        /// </summary>
        public GameChatMixSetting(byte serializedMix)
        {
            SerializedMix = serializedMix;
        }

        public override bool Equals(object another)
        {
            if (another is GameChatMixSetting)
            {
                return SerializedMix == ((GameChatMixSetting)another).SerializedMix;
            }

            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return SerializedMix;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Mix: {1}", GetType().Name, Mix);
        }

        public static bool operator ==(GameChatMixSetting lhs, GameChatMixSetting rhs)
        {
            // Null operands are handled before Equals is called on lhs.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameChatMixSetting lhs, GameChatMixSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }

        #region IAnalyticSetting
        /// <summary>
        /// float.ToString uses the current culture, so the logged decimal separator can vary
        /// between machines.
        /// </summary>
        public string AnalyticLogValue { get { return Mix.ToString(); } }
        public object AnalyticValue { get { return Mix; } }
        public bool BroadcastAnalyticValue { get { return true; } }
        #endregion
    }
}
