/*
 * Wraps one MCU_MODE value as a product setting and compares, hashes and logs it by that value
 * alone. The base class is written out in full because its namespace is not imported in this file.
 */
using System;

using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class MCUModeSetting : RENNONOR.Core.Products.Settings.ProductSetting, IAnalyticSetting
    {
        public MCU_MODE Mode { get; private set; }

        public MCUModeSetting(MCU_MODE mode)
        {
            Mode = mode;
        }

        /// <summary>
        /// Only another MCUModeSetting with the same Mode is equal. Any other object, including an
        /// LEDModeSetting, is passed to the base comparison.
        /// </summary>
        public override bool Equals(Object another)
        {
            if (another is MCUModeSetting)
            {
                return Mode == ((MCUModeSetting)another).Mode;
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
        /// Checks lhs for null itself, so null == null is true without calling a method on null.
        /// </summary>
        public static bool operator ==( MCUModeSetting lhs, MCUModeSetting rhs )
        {
            if (ReferenceEquals(lhs, null))
                return ReferenceEquals(rhs, null);
            return lhs.Equals(rhs);
        }

        public static bool operator !=( MCUModeSetting lhs, MCUModeSetting rhs )
        {
            return !(lhs == rhs);
        }

        public string AnalyticLogValue
        {
            get
            {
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
