/*
 * Holds one auto-shutoff choice as a product setting and turns it into the byte sent to the
 * product: zero when disabled, otherwise the enum's number times 60. Equality, hashing and the ==
 * and != operators all compare Time only, so two settings with the same choice match and hash
 * alike.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class AutoShutoffTimeSetting : ProductSetting
    {
        public AUTO_SHUTOFF_TIME Time { get; set; }

        /// <summary>
        /// Example: a Time whose underlying value is 2 gives (byte)(2 * 60) = 120, while DISABLED
        /// gives 0 without the multiply.
        /// </summary>
        public byte SerializedTime
        {
            get
            {
                if (Time == AUTO_SHUTOFF_TIME.DISABLED)
                {
                    return 0;
                }
                else
                {
                    return (byte)((byte)Time * 60);
                }
            }
        }

        public AutoShutoffTimeSetting(AUTO_SHUTOFF_TIME time)
        {
            Time = time;
        }

        /// <summary>
        /// Objects of any other type, null included, go to ProductSetting's Equals.
        /// </summary>
        public override bool Equals(object another)
        {
            if (another is AutoShutoffTimeSetting)
            {
                return Time == ((AutoShutoffTimeSetting)another).Time;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            return (int)Time;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Time: {Time}";
        }

        public static bool operator ==(AutoShutoffTimeSetting lhs, AutoShutoffTimeSetting rhs)
        {
            // A null left side equals only another null.
            if (lhs is null)
            {
                return rhs is null;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(AutoShutoffTimeSetting lhs, AutoShutoffTimeSetting rhs)
        {
            if (lhs is null)
            {
                return !(rhs is null);
            }
            return !lhs.Equals(rhs);
        }
    }
}
