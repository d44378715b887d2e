using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// Master volume level; MaxLevel is 1, so the serialized and normalized values are the same.
    /// </summary>
    internal class MasterVolumeLevelSetting : ProductSetting
    {
        /// <summary>
        /// Minimum bound for master volume level (normalized 0-1)
        /// </summary>
        public virtual float MinLevel => 0f;

        /// <summary>
        /// Maximum bound for master volume level (normalized 0-1)
        /// </summary>
        public virtual float MaxLevel => 1f;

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
                // Storing goes through a multiply by 1, so 0.7 is stored as 0.7.
                SerializedLevel = value * MaxLevel;
            }
        }

        public MasterVolumeLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        /// <summary>
        /// Used with the double volume read from the Windows audio manager.
        /// </summary>
        public MasterVolumeLevelSetting(double serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Level: {Level}";
        }

        public override bool Equals(object another)
        {
            if (another is MasterVolumeLevelSetting)
            {
                // Levels within 0.001 count as equal, but the hash rounds to 1/10000 and may
                // differ for equal values.
                return Core.Utilities.Utilities.Equal(SerializedLevel, ((MasterVolumeLevelSetting)another).SerializedLevel, 0.001);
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

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(MasterVolumeLevelSetting lhs, MasterVolumeLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MasterVolumeLevelSetting lhs, MasterVolumeLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
