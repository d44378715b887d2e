using System;
using Xamarin.Forms;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.S700v2.Settings
{
    /// <summary>
    /// The SHH level setting
    /// </summary>
    public class SHHLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }
        public virtual byte MaxLevel { get { return 100; } }

        public byte SerializedLevel { get; private set; }

        // This is stored in normalized float format that represents the current level as a value between 0.0f and 1.0f
        public float Level { get { return (float)SerializedLevel / MaxLevel; } private set { SerializedLevel = Convert.ToByte(value*MaxLevel); } }

        /// <param name="normalizedLevel">A floating-point number between 0.0f and 1.0f</param>
        public SHHLevelSetting(float normalizedLevel)
        {
            // The level is range-checked only by Convert.ToByte, which throws for values outside
            // 0–255 after scaling.
            Level = normalizedLevel;
        }

        /// <param name="serializedLevel"> A byte indicating the current level as a whole
        ///                                number between 0 and 100</param>
        public SHHLevelSetting(byte serializedLevel)
        {
            // Stored as given with no clamp to MinLevel..MaxLevel, so 150 is kept and Level then
            // reads 1.5.
            SerializedLevel = serializedLevel;
        }


        public override bool Equals(object another)
        {
            // Matches subclasses too, so two settings of different subtypes with the same byte
            // compare equal here.
            if (another is SHHLevelSetting another2)
            {
                return SerializedLevel == another2.SerializedLevel;
            }

            // Any other type falls back to reference equality.
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Equal settings share a byte, so this agrees with Equals.
            return SerializedLevel;
        }


        public override string ToString()
        {
            return $@"<{GetType().Name}>: Level: {Level}";
        }

        public static bool operator ==(SHHLevelSetting lhs, SHHLevelSetting rhs)
        {
            // Two nulls are equal; a null on the left equals only a null on the right.
            return lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null);
        }

        public static bool operator !=(SHHLevelSetting lhs, SHHLevelSetting rhs)
        {
            return !(lhs?.Equals(rhs) ?? ReferenceEquals(rhs, null));
        }

        //
        // IFloatAnalyticSetting Implementation
        //
        public string AnalyticLogValue => Level.ToString();

        public object AnalyticValue => Level;

        public bool BroadcastAnalyticValue => true;
    }
}
