/*
 * Holds a stream-out mic level as a byte step from 0 to MaxLevel (16) and exposes it as a 0..1
 * float. Equality and hashing use the byte, while the float and both analytics values are derived
 * from it on demand.
 */
using System;

using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class StreamOutMicLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }

        public virtual byte MaxLevel { get { return 16; } }

        public byte SerializedLevel { get; private set; }

        /// <summary>
        /// Reading divides the step by 16, so a step of 4 reads 0.25. Writing multiplies by 16 and
        /// rounds halves to even, so 0.25 stores 4 but 0.78125 gives 12.5 and stores 12. A product
        /// outside the byte range makes Convert.ToByte throw OverflowException.
        /// </summary>
        public float Level
        {
            get
            {
                return (SerializedLevel / (float)MaxLevel);
            }

            private set
            {
                SerializedLevel = Convert.ToByte(value * MaxLevel);
            }
        }

        public StreamOutMicLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        public StreamOutMicLevelSetting(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        /// <summary>
        /// Equal steps mean equal settings, even when the floats passed in differed before
        /// rounding. Objects of any other type go to the base comparison.
        /// </summary>
        public override bool Equals(Object another)
        {
            if (another is StreamOutMicLevelSetting)
            {
                return SerializedLevel == ((StreamOutMicLevelSetting)another).SerializedLevel;
            }
            else return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return SerializedLevel;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Level: {Level}";
        }

        /// <summary>
        /// Null on the left is equal only to null on the right; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(StreamOutMicLevelSetting lhs, StreamOutMicLevelSetting rhs)
        {
            if (ReferenceEquals(lhs, null))
                return ReferenceEquals(rhs, null);
            return lhs.Equals(rhs);
        }

        public static bool operator !=(StreamOutMicLevelSetting lhs, StreamOutMicLevelSetting rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The logged text uses current-culture float formatting, so its decimal separator can
        /// differ between machines.
        /// </summary>
        public string AnalyticLogValue
        {
            get
            {
                return Level.ToString();
            }
        }
        public object AnalyticValue
        {
            get
            {
                return Level;
            }
        }

        public bool BroadcastAnalyticValue
        {
            get
            {
                return true;
            }
        }
    }
}
