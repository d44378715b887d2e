using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// Bass boost level, stored as a serialized 0-100 value and exposed as a 0-1 fraction.
    /// </summary>
    internal class GameBassBoostLevelSetting : ProductSetting
    {
        /// <summary>
        /// Minimum bound for the serialized bass boost level
        /// </summary>
        public virtual float MinLevel => 0;

        /// <summary>
        /// Maximum bound for the serialized bass boost level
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
                // A normalized 0.5 is stored as 50.
                SerializedLevel = value * MaxLevel;
            }
        }

        public GameBassBoostLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        /// <summary>
        /// Use a double for device values and a float for normalized ones; a float argument selects
        /// the other constructor.
        /// </summary>
        public GameBassBoostLevelSetting(double serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        public override bool Equals(object another)
        {
            if (another is GameBassBoostLevelSetting)
            {
                // Levels within 0.001 count as equal, but the hash below rounds to 1/10000, so
                // equal values may hash differently.
                return Core.Utilities.Utilities.Equal(SerializedLevel, ((GameBassBoostLevelSetting)another).SerializedLevel, 0.001);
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
        public static bool operator ==(GameBassBoostLevelSetting lhs, GameBassBoostLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameBassBoostLevelSetting lhs, GameBassBoostLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
