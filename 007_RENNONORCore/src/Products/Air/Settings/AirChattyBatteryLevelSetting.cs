using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Air.Settings
{
    /// <summary>
    /// Battery level for a single AirChatty unit, held as a normalized fraction, where 1.0 is full.
    /// </summary>
    public class AirChattyBatteryLevelSetting : ProductSetting, IAnalyticSetting
    {
        public const byte PERCENT_MAX = 100;

        public virtual byte MinPercent
        {
            get { return 0; }
        }

        public virtual byte MaxPercent
        {
            get { return PERCENT_MAX; }
        }

        public AirChattyBatteryLevel Level { get; private set; }

        public AirChattyBatteryLevelSetting(ushort millivolts)
        {
            // Millivolts go through the same piecewise curve as the two-bud setting; for example,
            // 3800 mV gives about 0.40.
            this.Level = new AirChattyBatteryLevel(BatteryLevelsSetting.VoltageToPercentage(millivolts));
        }

        public AirChattyBatteryLevelSetting(float normalizedLevel)
        {
            this.Level = new AirChattyBatteryLevel(normalizedLevel);
        }

        public override bool Equals(object another)
        {
            var anotherSetting = another as AirChattyBatteryLevelSetting;
            if (anotherSetting is not null)
            {
                return this.Level == anotherSetting.Level;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            // The hash truncates the percent to an int, so equal levels give equal hashes while
            // close levels may share a bucket.
            return (int)(Level.Percent * 100.0f);
        }

        public override string ToString()
        {
            return $"<{this.GetType().Name}>: Level: {this.Level}";
        }

        public static bool operator ==(AirChattyBatteryLevelSetting lhs, AirChattyBatteryLevelSetting rhs)
        {
            // Null operands are handled before Equals is called on lhs.
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(AirChattyBatteryLevelSetting lhs, AirChattyBatteryLevelSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }

        #region IAnalyticSetting

        /// <summary>
        /// The string value to be logged in analytics.
        /// </summary>
        /// <value>The analytic log value.</value>
        public string AnalyticLogValue
        {
            get { return this.Level.ToString(); }
        }

        /// <summary>
        /// Analytic info is (usually) logged when and only when a Setting is transformed into InputData which results in a command being sent
        /// to the device. However, some settings are meant to be logged by themselves (not as part of any command) when they are read/loaded 
        /// from the application, and those are the settings for which this property should return true.
        /// E.g. ButtonFunctionsSetting
        /// </summary>
        /// <value><c>true</c> if [broadcast analytic value]; otherwise, <c>false</c>.</value>
        public virtual bool BroadcastAnalyticValue
        {
            get { return true; }
        }

        #endregion
    }
}
