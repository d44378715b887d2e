/*
 * Holds a stream-out game level as a byte step from 0 to MaxLevel (16) and exposes it as a 0..1
 * float. The byte is what gets compared, hashed and kept, and the float is recomputed from it on
 * each read. Analytics receive that float as text and as a boxed value.
 */
using System;

using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class StreamOutGameLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }

        public virtual byte MaxLevel { get { return 16; } }

        public byte SerializedLevel { get; private set; }

        /// <summary>
        /// With 16 steps, 0.5 stores 8 and reads back exactly 0.5. An input of 0.3 gives 4.8, which
        /// rounds to 5 and reads back as 0.3125. Convert.ToByte rounds halves to even, so 0.53125
        /// gives 8.5 and stores 8.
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

        public StreamOutGameLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        public override int GetHashCode()
        {
            return SerializedLevel;
        }

        public StreamOutGameLevelSetting(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        /// <summary>
        /// Compares steps rather than floats, so two inputs that round to the same step, such as
        /// 0.3 and 0.31, are equal.
        /// </summary>
        public override bool Equals(Object another)
        {
            if (another is StreamOutGameLevelSetting)
            {
                return SerializedLevel == ((StreamOutGameLevelSetting)another).SerializedLevel;
            }
            else return base.Equals(another);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Level: {Level}";
        }

        public static bool operator ==(StreamOutGameLevelSetting lhs, StreamOutGameLevelSetting rhs)
        {
            if (ReferenceEquals(lhs, null))
                return ReferenceEquals(rhs, null);
            return lhs.Equals(rhs);
        }

        public static bool operator !=(StreamOutGameLevelSetting lhs, StreamOutGameLevelSetting rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Level.ToString formats with the current culture, so the decimal separator in the logged
        /// text depends on the machine.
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
