/*
 * Base for product settings. It records whether a value came from a load, an apply or a poll, and
 * whether it needs verification, which defaults to true. Equality falls back to reference
 * equality, and null is never equal.
 */
using System;

namespace RENNONOR.Core.Products.Settings
{
    public abstract class ProductSetting
    {
        public ProductSetting () { }

        public override bool Equals (object another)
        {
            if (another == null) return false;

            return base.Equals (another);
        }

        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }

        public enum ORIGIN { LOAD, APPLY, POLL }

        public ORIGIN Origin { get; set; }

        public virtual bool NeedsVerification { get; set; } = true;
    }
}
