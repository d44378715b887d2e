/*
 * Holds master volume as the device's raw ushort step and derives a 0..1 level from it against
 * MaxLevel, 31 unless a subclass overrides it. Equality and hashing use the raw step; ToString,
 * the log value and the float analytics value use the derived level.
 */
using System;

namespace RENNONOR.Core.Products.S700v2.Settings
{
    public class MasterVolumeSetting : Core.Products.Settings.ProductSetting, Analytics.IFloatAnalyticSetting
    {
        public const ushort LEVEL_MAX = 31;

        public virtual ushort MinLevel {
            get {
                return 0;
            }
        }

        public virtual ushort MaxLevel {
            get {
                return MasterVolumeSetting.LEVEL_MAX;
            }
        }

        public ushort SerializedLevel { get; private set; }

        /// <summary>
        /// The divide is done in floating point, so step 31 gives 1.0 and step 10 about 0.323;
        /// integer division would collapse every step below 31 to 0.
        /// </summary>
        public float Level {
            get {
                return SerializedLevel / (float)MaxLevel;
            }
        }

        /// <summary>
        /// The step is stored as given, with no clamping to MinLevel..MaxLevel.
        /// </summary>
        public MasterVolumeSetting(ushort serializedLevel) {
            SerializedLevel = serializedLevel;
        }

        #region Overrides

        public override bool Equals(object another) {
            if (another is MasterVolumeSetting) {
                return SerializedLevel == ((MasterVolumeSetting)another).SerializedLevel;
            }
            return base.Equals(another);
        }

        public override int GetHashCode() {
            return SerializedLevel;
        }

        public override String ToString() {
            return String.Format("<{0}>: Level: {1}", GetType().Name, Level);
        }

        #endregion

        #region Equals and Comparators

        /// <summary>
        /// Null operands are handled here before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MasterVolumeSetting lhs, MasterVolumeSetting rhs) {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MasterVolumeSetting lhs, MasterVolumeSetting rhs) {
            return !object.Equals(lhs, rhs);
        }

        #endregion

        #region IAnalyticSetting members
        public String AnalyticLogValue {
            get {
                return Level.ToString();
            }
        }
        #endregion

        #region IFloatAnalyticSetting members
        public object AnalyticValue
        {
            get
            {
                // Returns a boxed float, so consumers of AnalyticValue must unbox it as float;
                // unboxing as double or ushort throws InvalidCastException.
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
        #endregion
    }
}
