/*
 * Stores an attenuation setting as whole decibels of cut in one byte and exposes it as a 0..1
 * level, converting through linear gain scaled between the subclass's dB limits. Both constructors
 * compute those linear limits first because Level depends on them.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public abstract class AttenuationLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        /// <summary>
        /// Subclasses must override both limits, because the constructors read them; a subclass
        /// that does not override them throws MissingMemberException when it is constructed.
        /// </summary>
        public virtual short MinDBLevel { get { throw new MissingMemberException("Override in subclass.");  } }
        public virtual short MaxDBLevel { get { throw new MissingMemberException("Override in subclass."); } }

        public float MinLinearLevel { get; set; }
        public float MaxLinearLevel { get; set; }

        public byte SerializedLevel { get; private set; }
        public float Level
        {
            get
            {
                // The byte holds attenuation as a positive dB count, which is why it is negated
                // here. With limits of -20 and 0 dB (linear 0.1 and 1), a byte of 6 gives linear
                // 0.501 and a level of (0.501 - 0.1) / 0.9, about 0.45.
                float linear = LinearFromDB(-(float)SerializedLevel);
                return Rescale(linear, MinLinearLevel, MaxLinearLevel, 0, 1);
            }
            private set
            {
                // With those same limits, 0.5 maps to linear 0.55, which is about -5.2 dB and is
                // stored as 5. That reads back as about 0.51, so a round trip loses precision.
                float linear = Rescale(value, 0, 1, MinLinearLevel, MaxLinearLevel);
                
                // If the negated dB falls outside 0..255 after rounding, as it does for a linear
                // value well above 1, Convert.ToByte throws OverflowException.
                byte db = Convert.ToByte(-DBFromLinear(linear));
                SerializedLevel = db;
            }
        }

        public AttenuationLevelSetting(float normalizedLevel)
        {
            CalcLinearLimits();
            Level = normalizedLevel;
        }

        public AttenuationLevelSetting(byte serializedLevel)
        {
            CalcLinearLimits();
            SerializedLevel = serializedLevel;
        }

        #region TASTELESS SKETCH ALERT
        private float LinearFromDB(float db)
        {
            return (float)Math.Pow(10, db / 20);
        }

        private float DBFromLinear(float linear)
        {
            return 20 * (float)Math.Log10(linear);
        }

        private float Rescale(float i, float l0, float h0, float l1, float h1)
        {
            return ((i - l0) / (h0 - l0)) * (h1 - l1) + l1;
        }

        private void CalcLinearLimits()
        {
            MinLinearLevel = LinearFromDB(MinDBLevel); 
            MaxLinearLevel = LinearFromDB(MaxDBLevel);
        }
        #endregion

        public override bool Equals(object another)
        {
            // Any two AttenuationLevelSetting instances, even of different subclasses, are equal
            // when their stored bytes match.
            if (another is AttenuationLevelSetting)
            {
                return SerializedLevel == ((AttenuationLevelSetting)another).SerializedLevel;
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

        /// <summary>
        /// Both operators handle null operands before calling Equals on lhs.
        /// </summary>
        public static bool operator ==(AttenuationLevelSetting lhs, AttenuationLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(AttenuationLevelSetting lhs, AttenuationLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }

        #region IAnalyticSetting
        public string AnalyticLogValue { get { return Level.ToString(); } }
        public object AnalyticValue { get { return Level; } }
        public bool BroadcastAnalyticValue { get { return true; } }
        #endregion
    }
}
