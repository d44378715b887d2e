/*
 * Inter-aural arc setting whose float view and serialized value are the same number with no
 * scaling. The bounds 15 and 40 are exposed but never enforced here. Equality compares the stored
 * values through Utilities.Equal with 0.001.
 */
using System;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class NXHeadInterAuralArcSetting : ProductSetting
    {
        /// <summary>
        /// These constants feed MinArc and MaxArc; nothing here clamps to them.
        /// </summary>
        public const byte ARC_MIN = 15;
        public const byte ARC_MAX = 40;

        public virtual float MinArc
        {
            get { return ARC_MIN; }
        }

        public virtual float MaxArc
        {
            get { return ARC_MAX; }
        }

        public double SerializedArc { get; private set; }
        public float Arc
        {
            // The float view only casts the stored double, so 20f and 20.0 give equal settings.
            get { return (float)SerializedArc; }
            private set { SerializedArc = value; }
        }

        /// <summary>
        /// A float argument takes this path and is stored unscaled; a double takes the serialized
        /// constructor.
        /// </summary>
        public NXHeadInterAuralArcSetting(float normalizedArc)
        {
            Arc = normalizedArc;
        }

        public NXHeadInterAuralArcSetting(double serializedArc)
        {
            SerializedArc = serializedArc;
        }

        public override bool Equals(object another)
        {
            if (another is NXHeadInterAuralArcSetting)
            {
                return RENNONOR.Core.Utilities.Utilities.Equal(SerializedArc, ((NXHeadInterAuralArcSetting)another).SerializedArc, 0.001);
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The stored value is scaled by 10000 and rounded by Convert.ToInt32, so 20 hashes to
            // 200000.
            return Convert.ToInt32(SerializedArc * 10000);
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Arc: {1}", this.GetType().Name, Arc);
        }

        public static bool operator ==(NXHeadInterAuralArcSetting lhs, NXHeadInterAuralArcSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(NXHeadInterAuralArcSetting lhs, NXHeadInterAuralArcSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
