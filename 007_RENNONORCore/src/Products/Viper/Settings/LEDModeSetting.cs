/*
 * Wraps a single LED_MODE value as a product setting. Equality, hashing and the analytics string
 * all come from that one enum value.
 */
using System;

using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class LEDModeSetting : ProductSetting, IAnalyticSetting
    {
        public LED_MODE Mode { get; private set; }

        public LEDModeSetting(LED_MODE mode)
        {
            Mode = mode;
        }

        public override bool Equals(Object another)
        {
            if (another is LEDModeSetting)
            {
                return Mode == ((LEDModeSetting)another).Mode;
            }
            else return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return (byte)Mode;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Mode: {Mode}";
        }

        /// <summary>
        /// Returns true for null on the left only if the right is also null. Otherwise Equals
        /// decides, and a null right side fails the type test and falls through to the base
        /// comparison.
        /// </summary>
        public static bool operator ==(LEDModeSetting lhs, LEDModeSetting rhs)
		{
			if (ReferenceEquals(lhs, null))
				return ReferenceEquals(rhs, null);
			return lhs.Equals(rhs);
		}

		public static bool operator !=(LEDModeSetting lhs, LEDModeSetting rhs)
		{
			return !(lhs == rhs);
		}

		public string AnalyticLogValue
        {
            get
            {
                // Logs the enum member name, or the number itself when the value has no named
                // member.
                return Mode.ToString();
            }
        }
		public virtual bool BroadcastAnalyticValue
		{
			get
			{
				return true;
			}
		}
	}
}
