using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// Treble boost level, stored as a serialized 0-100 value and exposed as a 0-1 fraction.
    /// </summary>
    internal class GameTrebleBoostLevelSetting : ProductSetting
    {
        /// <summary>
        /// Minimum bound for the serialized treble boost level
        /// </summary>
        public virtual float MinLevel => 0;

        /// <summary>
        /// Maximum bound for the serialized treble boost level
        /// </summary>
        public virtual float MaxLevel => 100f;

        /// <summary>
        /// The serialized settings level
        /// </summary>
        public double SerializedLevel { get; private set; }

        /// <summary>
        /// The settings normailzed level (0-1)
        /// </summary>
        public float Level
        {
            get
            {
                return (float)SerializedLevel / MaxLevel;
            }

            private set
            {
                // A normalized 0.8 is stored as 80.
                SerializedLevel = value * MaxLevel;
            }
        }

        public GameTrebleBoostLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        /// <summary>
        /// A double argument is taken as already serialized on the 0-100 scale.
        /// </summary>
        public GameTrebleBoostLevelSetting(double serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        public override bool Equals(object another)
        {
            if (another is GameTrebleBoostLevelSetting)
            {
                // Levels within 0.001 count as equal, but the hash rounds to 1/10000 and may
                // differ for equal values.
                return Core.Utilities.Utilities.Equal(SerializedLevel, ((GameTrebleBoostLevelSetting)another).SerializedLevel, 0.001);
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            return System.Convert.ToInt32(SerializedLevel * 10000);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Level: {Level}";
        }

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(GameTrebleBoostLevelSetting lhs, GameTrebleBoostLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameTrebleBoostLevelSetting lhs, GameTrebleBoostLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
