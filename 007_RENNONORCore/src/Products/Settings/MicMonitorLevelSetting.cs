/*
 * Holds a mic monitor level as a byte step from 0 to MaxLevel, 10 by default, and exposes it as a
 * 0..1 fraction. The setters are protected, which lets subclasses change the value after
 * construction.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class MicMonitorLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }
        /// <summary>
        /// Overriding MaxLevel changes both the scaling and the stored range, because the getter
        /// and the setter both divide or multiply by it.
        /// </summary>
        public virtual byte MaxLevel { get { return 10; } }

        public byte SerializedLevel { get; protected set; }
        public float Level
        {
            get
            {
                return (float)SerializedLevel / MaxLevel;
            }
            protected set
            {
                // Rounding is half to even: 0.25 gives 2.5, is stored as 2 and reads back as 0.2,
                // while 0.75 is stored as 8. A result outside 0..255 throws OverflowException.
                SerializedLevel = Convert.ToByte(value * MaxLevel);
            }
        }

        public MicMonitorLevelSetting(float normalizedLevel)
        {
            Level = normalizedLevel;
        }

        public MicMonitorLevelSetting(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }

        public override bool Equals(object another)
        {
            // Compares by the stored step only, so a subclass instance holding the same byte
            // counts as equal.
            if (another is MicMonitorLevelSetting)
            {
                return SerializedLevel == ((MicMonitorLevelSetting)another).SerializedLevel;
            }

            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return SerializedLevel;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Level: {1}", GetType().Name, Level);
        }

        public static bool operator ==(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs)
        {
            // Null operands are handled by the static object.Equals before Equals is called on lhs.
            return Equals(lhs, rhs);
        }

        public static bool operator !=(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs)
        {
            return !Equals(lhs, rhs);
        }

        #region IAnalyticSetting
        public string AnalyticLogValue { get { return Level.ToString(); } }
        public object AnalyticValue { get { return Level; } }
        public bool BroadcastAnalyticValue { get { return true; } }
        #endregion
    }
}
