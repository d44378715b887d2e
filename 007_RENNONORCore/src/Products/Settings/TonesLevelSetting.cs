/*
 * Represents a tone level stored as a whole step count scaled against MaxLevel, which is 10 here,
 * while exposing a normalized float to callers and analytics. The float constructor scales into
 * steps, and the byte constructor stores steps directly. Equality and hashing use the stored
 * steps, so two float inputs that round to the same step are equal.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class TonesLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }

        public virtual byte MaxLevel { get { return 10; } }

        public byte SerializedLevel { get; private set; }

        public float Level
        {
            get
            {
                // Normalizes steps by MaxLevel: a stored 5 reads back as 0.5, and 10 reads back as
                // 1.0.
                return Convert.ToSingle (this.SerializedLevel) /
                       Convert.ToSingle (this.MaxLevel);
            }

            // Convert.ToByte rounds to the nearest step, with halves going to even, and throws
            // OverflowException when the product falls outside 0..255. For example, 0.34 gives 3.4
            // and stores 3.
            private set { this.SerializedLevel = Convert.ToByte (value * this.MaxLevel); }
        }

        public TonesLevelSetting (float normalizedLevel)
        {
            this.Level = normalizedLevel;
        }

        public TonesLevelSetting (byte serializedLevel)
        {
            // Stores the raw step count as given, with no scaling.
            this.SerializedLevel = serializedLevel;
        }

        public override bool Equals (object another)
        {
            if (another is TonesLevelSetting)
            {
                return this.SerializedLevel == ((TonesLevelSetting)another).SerializedLevel;
            }

            return base.Equals (another);
        }

        public override int GetHashCode ()
        {
            return this.SerializedLevel;
        }

        public override string ToString ()
        {
            return string.Format ("<{0}>: Level: {1}", this.GetType ().Name, this.Level);
        }

        public static bool operator ==(TonesLevelSetting lhs, TonesLevelSetting rhs)
        {
            if (ReferenceEquals (lhs, null)) return ReferenceEquals (rhs, null);

            return lhs.Equals (rhs);
        }

        public static bool operator !=(TonesLevelSetting lhs, TonesLevelSetting rhs)
        {
            return !(lhs == rhs);
        }

        #region IAnalyticSetting implementation

        public string AnalyticLogValue
        {
            get { return this.Level.ToString (); }
        }

        public object AnalyticValue
        {
            get { return this.Level; }
        }

        #endregion

        #region IBroadcastableAnalyticSetting implementation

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
