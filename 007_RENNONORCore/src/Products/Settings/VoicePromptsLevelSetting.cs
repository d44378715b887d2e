/*
 * Represents the voice prompt level as a step count scaled against MaxLevel, which is 7 here, with
 * a normalized float view for callers and analytics. Comparison and hashing use the stored step,
 * so a float only matters once it has been rounded to a step. A level set from a float can
 * therefore read back slightly different.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class VoicePromptsLevelSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }

        public virtual byte MaxLevel { get { return 7; } }

        public byte SerializedLevel { get; private set; }

        public float Level
        {
            get
            {
                // Divides by MaxLevel, so a stored 4 reads as 4/7, about 0.571.
                return Convert.ToSingle (this.SerializedLevel) /
                       Convert.ToSingle (this.MaxLevel);
            }

            private set
            {
                // Convert.ToByte rounds halves to even: 0.5 times 7 is 3.5, which stores 4 and
                // reads back as about 0.571 rather than 0.5. Products outside 0..255 throw
                // OverflowException.
                this.SerializedLevel = Convert.ToByte (value * this.MaxLevel);
            }
        }

        public VoicePromptsLevelSetting (float normalizedLevel)
        {
            this.Level = normalizedLevel;
        }

        public VoicePromptsLevelSetting (byte serializedLevel)
        {
            // Stores the raw step count unchanged, with no scaling.
            this.SerializedLevel = serializedLevel;
        }


        public override bool Equals (object another)
        {
            if (another is VoicePromptsLevelSetting)
            {
                return this.SerializedLevel == ((VoicePromptsLevelSetting)another).SerializedLevel;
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

        public static bool operator ==(VoicePromptsLevelSetting lhs, VoicePromptsLevelSetting rhs)
        {
            // A null left side yields true only when the right side is null too.
            if (ReferenceEquals (lhs, null)) return ReferenceEquals (rhs, null);

            return lhs.Equals (rhs);
        }

        public static bool operator !=(VoicePromptsLevelSetting lhs, VoicePromptsLevelSetting rhs)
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
