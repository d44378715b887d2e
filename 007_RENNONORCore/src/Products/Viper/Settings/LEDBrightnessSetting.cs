/*
 * Holds an LED brightness as a byte step from MinLevel to MaxLevel (0..15) and exposes it as a
 * 0..1 float. The stored byte is the source of truth, so equality, hashing and the float view are
 * all derived from it. Analytics receive the float both as text and as a boxed value.
 */
using System;

using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class LEDBrightnessSetting : ProductSetting, IFloatAnalyticSetting
    {
        public virtual byte MinLevel { get { return 0; } }

        public virtual byte MaxLevel { get { return 15; } }

        public byte SerializedBrightness { get; private set; }

        /// <summary>
        /// The getter divides the stored step by MaxLevel, so a step of 8 reads as 8/15 ≈ 0.533.
        /// The setter multiplies by MaxLevel, and Convert.ToByte rounds halves to even, so 0.5
        /// gives 7.5, which stores 8. A product outside about -0.5..255.5 throws OverflowException.
        /// </summary>
        public float Brightness
        {
            get
            {
                return (SerializedBrightness / (float)MaxLevel);
            }

            private set
            {
                SerializedBrightness = Convert.ToByte( value * MaxLevel );
            }
        }

        public LEDBrightnessSetting(float normalizedBrightness)
        {
            Brightness = normalizedBrightness;
        }

        public LEDBrightnessSetting(byte serializedBrightness)
        {
            SerializedBrightness = serializedBrightness;
        }

        /// <summary>
        /// Steps are compared, not floats, so inputs that round to the same step are equal: 0.5 and
        /// 0.52 both store 8.
        /// </summary>
        public override bool Equals(Object another)
        {
            if (another is LEDBrightnessSetting)
            {
                return SerializedBrightness == ((LEDBrightnessSetting)another).SerializedBrightness;
            }
            else return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return SerializedBrightness;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Brightness: {Brightness}";
        }

        /// <summary>
        /// A null left side is handled here, so comparing against null never calls Equals on a null
        /// reference.
        /// </summary>
        public static bool operator ==(LEDBrightnessSetting lhs, LEDBrightnessSetting rhs)
        {
            if (ReferenceEquals(lhs, null))
                return ReferenceEquals(rhs, null);
            return lhs.Equals(rhs);
        }

        public static bool operator !=(LEDBrightnessSetting lhs, LEDBrightnessSetting rhs)
        {
            return !(lhs == rhs);
        }

        public string AnalyticLogValue
        {
            get
            {
                return Brightness.ToString();
            }
        }
		public object AnalyticValue
		{
			get
			{
				return Brightness;
			}
		}

		public bool BroadcastAnalyticValue
        {
            get
            {
                return true;
            }
        }
	}
}
