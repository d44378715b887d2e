/*
 * Noise gate threshold stored in serialized units, with a normalized 0 to 1 view mapped linearly
 * across the span from MinThreshold to MaxThreshold. The float constructor maps normalized input
 * into serialized units, and the double constructor stores its value directly.
 */
using System;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MicNoiseGateThresholdSetting : ProductSetting
    {
        /// <summary>
        /// The two bounds give a span of 110; that span drives both conversions, so overriding
        /// either bound shifts the whole mapping.
        /// </summary>
        public virtual float MinThreshold
        {
            get { return -140f; }
        }

        public virtual float MaxThreshold
        {
            get { return -30f; }            
        }

        public double SerializedThreshold { get; private set; }
        public float Threshold
        {
            get {
                // Works out 1 + (stored - MaxThreshold) / span, so -30 reads as 1, -140 as 0 and
                // -85 as 0.5; stored values outside the bounds read outside 0 to 1.
                float difference = Math.Abs(MinThreshold - MaxThreshold);
                return (float)(1.0 - -(SerializedThreshold - MaxThreshold) / difference); //Equations to understand this: Area = base * height; Height = Area / base
            }
            private set {
                // The span is taken with Math.Abs, so swapped bounds in a subclass still give a
                // positive width.
                float difference = Math.Abs(MinThreshold - MaxThreshold);
                // Normalized 0.5 gives -140 + 110 * 0.5 = -85. Values outside 0..1 are not clamped.
                SerializedThreshold = MinThreshold + difference * value;
            }
        }

        /// <summary>
        /// A float argument picks this normalized path; a double goes to the serialized constructor
        /// unchanged.
        /// </summary>
        public MicNoiseGateThresholdSetting(float normalizedThreshold)
        {
            Threshold = normalizedThreshold;
        }

        public MicNoiseGateThresholdSetting(double serializedThreshold)
        {
            SerializedThreshold = serializedThreshold;
        }

        public override bool Equals(object another)
        {
            // Equality is left to ProductSetting.Equals; the threshold value is not compared here.
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The stored value is scaled by 10000 and rounded by Convert.ToInt32, so -85 hashes to
            // -850000.
            return Convert.ToInt32(SerializedThreshold * 10000);
        }

        public override string ToString()
        {
            // The text shows the normalized Threshold, not the stored value.
            return string.Format("<{0}>: Threshold: {1}", this.GetType().Name, Threshold);
        }

        public static bool operator ==(MicNoiseGateThresholdSetting lhs, MicNoiseGateThresholdSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicNoiseGateThresholdSetting lhs, MicNoiseGateThresholdSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
