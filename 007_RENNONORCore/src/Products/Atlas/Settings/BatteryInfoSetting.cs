using System.Diagnostics.Contracts;
using System.Linq;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;
using Newtonsoft.Json;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// Battery level setting; a raw byte from the device is scaled by MaxPercent into a fraction.
    /// </summary>
    public class BatteryInfoSetting : ProductSetting, IAnalyticSetting
    {
        /// <summary>
        /// Maximum serialized battery level read from the product
        /// </summary>
        public const float PERCENT_MAX = 0x05;

        /// <summary>
        /// Minimum bound for the serialized battery level
        /// </summary>
        public virtual float MinPercent => 0.00f;

        /// <summary>
        /// Maximum bound for the serialized battery level
        /// </summary>
        public virtual float MaxPercent => PERCENT_MAX;

        /// <summary>
        /// The percent battery full information of the product
        /// </summary>
        public BatteryInfo Info { get; private set; }

        /// <summary>
        /// Constructor to set the battery info based on the serialized battery level
        /// </summary>
        public BatteryInfoSetting(byte serializedPercent)
        {
            // With MaxPercent at 5, a raw 3 gives 0.6 and a raw 5 gives 1.0; the value is not
            // clamped, so raw values above 5 exceed 1.
            Info = new BatteryInfo(serializedPercent / MaxPercent, false);
        }

        /// <summary>
        /// Constructor to set the battery info based on a given percentage of battery full threshold
        /// </summary>
        public BatteryInfoSetting(float percentFull)
        {
            // This constructor takes the fraction directly, with no scaling.
            Info = new BatteryInfo(percentFull, false);
        }

        public override bool Equals(object another)
        {
            if (another is BatteryInfoSetting)
            {
                // Equality goes through BatteryInfo's own == operator.
                return Info == ((BatteryInfoSetting)another).Info;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            // Scales the fraction by 0x64 (100), so 0.6 hashes to 60.
            return (int)(Info.PercentFull * 0x64);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Info: {Info}";
        }

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(BatteryInfoSetting lhs, BatteryInfoSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(BatteryInfoSetting lhs, BatteryInfoSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }

        #region Analytics Implementation

        public string AnalyticLogValue
        {
            get => Info.ToString();
        }

        public virtual bool BroadcastAnalyticValue
        {
            get => true;
        }
        #endregion
    }
}
