/*
 * Mic monitoring level kept in serialized form, with a normalized view found by dividing by
 * MaxLevel. The float constructor scales its input up, and the double constructor stores its value
 * as is. Equality compares serialized values through Utilities.Equal with 0.001.
 */
using System;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MicMonitoringLevelSetting : ProductSetting
    {
        /// <summary>
        /// Only MaxLevel takes part in the conversion below; MinLevel is not read by this class.
        /// </summary>
        public virtual float MinLevel
        {
            get { return 0f; }
        }

        public virtual float MaxLevel
        {
            get { return 1f; }
        }

        public double SerializedLevel { get; private set; }
        public float Level
        {
            // With MaxLevel at 1 both directions are identity; if a subclass returned 100, a
            // stored 50 would read back as 0.5. Neither direction clamps.
            get { return (float)SerializedLevel / (float)MaxLevel; }
            private set { SerializedLevel = value * (float)MaxLevel; }
        }

        /// <summary>
        /// Overload choice depends on the argument type: 0.5f takes this normalized path, while 0.5
        /// as a double is stored directly as serialized.
        /// </summary>
        public MicMonitoringLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        public MicMonitoringLevelSetting(double serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        public override bool Equals(object another)
        {
            if (another is MicMonitoringLevelSetting)
            {
                return RENNONOR.Core.Utilities.Utilities.Equal(SerializedLevel, ((MicMonitoringLevelSetting)another).SerializedLevel, 0.001);
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The serialized value is scaled by 10000 and rounded by Convert.ToInt32, so 0.25
            // hashes to 2500.
            return Convert.ToInt32(SerializedLevel * 10000);
        }

        public override string ToString()
        {
            // The text shows the normalized Level, not the stored serialized value.
            return string.Format("<{0}>: Level: {1}", this.GetType().Name, Level);
        }

        public static bool operator ==(MicMonitoringLevelSetting lhs, MicMonitoringLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicMonitoringLevelSetting lhs, MicMonitoringLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
