using System;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Air.Settings
{
	/// <summary>
	/// Battery levels for both buds, each stored as a fraction from 0 to 1.
	/// </summary>
	public class BatteryLevelsSetting : ProductSetting, IAnalyticSetting
	{
		public const byte PERCENT_MAX = 100;
        //3.65V -> 10%
        //4.10V -> 100%
        //Those points are convenient to make the first line cross voltage axis at 3V
        public static float VoltageToPercentage(ushort millivolts)
        {
            // Below 3.0 V the result is 0, and from 4.1 V up it is 1.
            float voltageInt = millivolts / 1000.0f;

            // First segment: a line through 3.0 V → 0 and 3.65 V → 0.1, so 3.3 V gives about
            // 0.046.
            float m1 = 0.1f/0.65f;
            float b1 = -m1 * 3.0f;
            // Second segment: 2.0 per volt from 3.65 V → 0.1 up to 4.1 V → 1.0, so 3.9 V gives
            // 0.6.
            float m2 = 0.9f / (4.1f - 3.65f);
            float b2 = 0.1f - m2 * 3.65f;

            if (voltageInt < 3.0f)
            {
                return 0.0f;
            }
            else if(voltageInt < 3.65f)
            {
                return m1 * voltageInt + b1;
            }
            else if(voltageInt < 4.1f)
            {
                return m2 * voltageInt + b2;
            }
            return 1.0f;
        }

		public virtual byte MinPercent
		{
			get { return 0; }
		}

		public virtual byte MaxPercent
		{
			get { return PERCENT_MAX; }
		}

		public BatteryLevels Levels { get; private set; }
	    
		public BatteryLevelsSetting(ushort millivoltsLeft, ushort millivoltsRight)
        {
            this.Levels = new BatteryLevels(VoltageToPercentage(millivoltsLeft), VoltageToPercentage(millivoltsRight));
        }

		public BatteryLevelsSetting(byte serializedLeftLevel, byte serializedRightLevel)
		{
			// Serialized bytes are percentages; 50 becomes 0.5.
			this.Levels = new BatteryLevels((float)serializedLeftLevel / MaxPercent, (float)serializedRightLevel / MaxPercent);
		}

		public BatteryLevelsSetting(float normalizedLeftLevel, float normalizedRightLevel)
		{
            this.Levels = new BatteryLevels(normalizedLeftLevel, normalizedRightLevel);
		}

		public override bool Equals(object another)
		{
			var anotherSetting = another as BatteryLevelsSetting;
			if (anotherSetting is not null)
			{
				return this.Levels == anotherSetting.Levels;
			}
			else
			{
				return base.Equals(another);
			}
		}

		public override int GetHashCode()
		{
			//this is used for duplicated settings and for dictionary buckets
			//that's why we are aproximating the hashcode depending on the left level and extrapolating this to lots of values in a linear way
			//the exact hashcode is not used at a dictionary to find the key
			//because the dictionary will also use Equals to confirm its found key
			return (int)(Levels.LeftPercent * 100.0f);
		}

		public override String ToString()
		{
			return $"<{this.GetType().Name}>: Levels: {this.Levels}";
		}

		public static bool operator ==(BatteryLevelsSetting lhs, BatteryLevelsSetting rhs)
		{
			// Null operands are handled before Equals is called on lhs.
			return object.Equals(lhs, rhs);
		}

		public static bool operator !=(BatteryLevelsSetting lhs, BatteryLevelsSetting rhs)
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
			get { return this.Levels.ToString(); }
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
