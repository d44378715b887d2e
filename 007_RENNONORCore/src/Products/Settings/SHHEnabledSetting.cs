/*
 * Holds an on/off flag as a product setting whose equality and hash depend only on the flag. Two
 * instances with the same Enabled value compare equal through Equals, == and hash lookups. For
 * analytics, the flag is exposed both as a string for logs and as a boxed bool, and it is always
 * broadcast.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Settings
{
    public class SHHEnabledSetting : ProductSetting, IBoolAnalyticSetting
    {
        public bool Enabled { get; private set; }

        public SHHEnabledSetting (bool enabled)
        {
            this.Enabled = enabled;
        }

        public override bool Equals (object another)
        {
            // Another type, or null, goes to the base, which returns false for null and otherwise
            // compares references.
            if (another is SHHEnabledSetting)
            {
                return this.Enabled == ((SHHEnabledSetting)another).Enabled;
            }

            return base.Equals (another);
        }

        public override int GetHashCode ()
        {
            return this.Enabled ? 1 : 0;
        }

        public override string ToString ()
        {
            return string.Format ("<{0}>: Enabled: {1}", this.GetType ().Name, this.Enabled);
        }

        public static bool operator ==(SHHEnabledSetting lhs, SHHEnabledSetting rhs)
        {
            // ReferenceEquals keeps this operator from calling itself. Two nulls are equal, and a
            // null left side never reaches Equals.
            if (ReferenceEquals (lhs, null)) return ReferenceEquals (rhs, null);

            return lhs.Equals (rhs);
        }

        public static bool operator !=(SHHEnabledSetting lhs, SHHEnabledSetting rhs)
        {
            return !(lhs == rhs);
        }

        #region IAnalyticSetting implementation

        public string AnalyticLogValue
        {
            get { return this.Enabled.ToString (); }
        }

        public object AnalyticValue
        {
            get { return this.Enabled; }
        }

        public virtual bool BroadcastAnalyticValue
        {
            get { return true; }
        }

        #endregion
    }
}
