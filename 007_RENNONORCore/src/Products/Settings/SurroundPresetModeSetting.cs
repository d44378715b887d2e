/*
 * Holds a surround preset mode as a product setting that compares, hashes and prints by the mode
 * alone. Settings built from the same mode are therefore interchangeable in comparisons and hash
 * lookups. For analytics it supplies the mode's name as the log value and is always broadcast.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class SurroundPresetModeSetting : ProductSetting, IAnalyticSetting
    {
        public SURROUND_PRESET_MODE Mode { get; private set; }

        public SurroundPresetModeSetting (SURROUND_PRESET_MODE mode)
        {
            this.Mode = mode;
        }

        public override bool Equals (object another)
        {
            if (another is SurroundPresetModeSetting)
            {
                return this.Mode == ((SurroundPresetModeSetting)another).Mode;
            }

            return base.Equals (another);
        }

        public override int GetHashCode ()
        {
            // Uses the mode's value cast to byte, so settings with equal modes get equal hashes,
            // matching Equals.
            return (byte)this.Mode;
        }

        public override string ToString ()
        {
            return string.Format ("<{0}>: Preset: {1}", this.GetType ().Name, this.Mode);
        }

        public static bool operator ==(SurroundPresetModeSetting lhs, SurroundPresetModeSetting rhs)
        {
            // Two nulls are equal, and a null left side is never dereferenced.
            if (ReferenceEquals (lhs, null)) return ReferenceEquals (rhs, null);

            return lhs.Equals (rhs);
        }

        public static bool operator !=(SurroundPresetModeSetting lhs, SurroundPresetModeSetting rhs)
        {
            return !(lhs == rhs);
        }

        #region IAnalyticSetting implementation

        public string AnalyticLogValue
        {
            get { return this.Mode.ToString (); }
        }

        public virtual bool BroadcastAnalyticValue
        {
            get { return true; }
        }

        #endregion
    }
}
