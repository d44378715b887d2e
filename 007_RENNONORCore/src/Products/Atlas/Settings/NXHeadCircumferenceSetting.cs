/*
 * Head circumference setting whose float view and serialized value are the same number with no
 * scaling. The bounds 35 and 75 are exposed but never enforced here. Equality compares the stored
 * values through Utilities.Equal with 0.001.
 */
using System;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class NXHeadCircumferenceSetting : ProductSetting
    {
        /// <summary>
        /// These constants feed MinCircumference and MaxCircumference; nothing in this class clamps
        /// to them.
        /// </summary>
        public const byte CIRCUMFERENCE_MIN = 35;
        public const byte CIRCUMFERENCE_MAX = 75;

        public virtual float MinCircumference
        {
            get { return CIRCUMFERENCE_MIN; }
        }

        public virtual float MaxCircumference
        {
            get { return CIRCUMFERENCE_MAX; }
        }

        public double SerializedCircumference { get; private set; }
        public float Circumference
        {
            // The float view only casts the stored double, so 50f and 50.0 passed to either
            // constructor give equal settings.
            get { return (float)SerializedCircumference; }
            private set { SerializedCircumference = value; }
        }

        /// <summary>
        /// A float argument takes this path and is stored unscaled; a double goes to the serialized
        /// constructor.
        /// </summary>
        public NXHeadCircumferenceSetting(float normalizedCircumference)
        {
            Circumference = normalizedCircumference;
        }

        public NXHeadCircumferenceSetting(double serializedCircumference)
        {
            SerializedCircumference = serializedCircumference;
        }

        public override bool Equals(object another)
        {
            if (another is NXHeadCircumferenceSetting)
            {
                return RENNONOR.Core.Utilities.Utilities.Equal(SerializedCircumference, ((NXHeadCircumferenceSetting)another).SerializedCircumference, 0.001);
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The stored value is scaled by 10000 and rounded by Convert.ToInt32, so 50 hashes to
            // 500000.
            return Convert.ToInt32(SerializedCircumference * 10000);
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Circumference: {1}", this.GetType().Name, Circumference);
        }

        public static bool operator ==(NXHeadCircumferenceSetting lhs, NXHeadCircumferenceSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(NXHeadCircumferenceSetting lhs, NXHeadCircumferenceSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
