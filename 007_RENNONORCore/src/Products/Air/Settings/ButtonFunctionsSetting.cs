using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Air.Settings
{
	/// <summary>
	/// Holds the action for each press gesture on both buds and is broadcast to analytics when it
	/// is loaded.
	/// </summary>
	public class ButtonFunctionsSetting : ProductSetting, IAnalyticSetting
	{
		public ButtonFunctions Functions { get; private set; }

		public ButtonFunctionsSetting(ButtonFunctions functions)
		{
			this.Functions = functions;
		}

		public ButtonFunctionsSetting(BUTTON_FUNCTION leftSinglePress, 
			BUTTON_FUNCTION leftDoublePress, 
			BUTTON_FUNCTION leftTripplePress, 
			BUTTON_FUNCTION leftHold2Seconds,
			BUTTON_FUNCTION leftDoublePressThenLongHold, 
			BUTTON_FUNCTION rightSinglePress, 
			BUTTON_FUNCTION rightDoublePress, 
			BUTTON_FUNCTION rightTripplePress, 
			BUTTON_FUNCTION rightHold2Seconds,
            BUTTON_FUNCTION rightDoublePressThenLongHold)
		{
			this.Functions = new ButtonFunctions
			{
				LeftSinglePress = leftSinglePress,
				LeftDoublePress = leftDoublePress,
				LeftTripplePress = leftTripplePress,
				LeftHold2Seconds = leftHold2Seconds,
                LeftDoublePressThenLongHold = leftDoublePressThenLongHold,

				RightSinglePress = rightSinglePress,
				RightDoublePress = rightDoublePress,
				RightTripplePress = rightTripplePress,
				RightHold2Seconds = rightHold2Seconds,
                RightDoublePressThenLongHold = rightDoublePressThenLongHold
			};
		}

		public override bool Equals(object another)
		{
			var anotherSetting = another as ButtonFunctionsSetting;
			if (anotherSetting is not null)
			{
				// Compares with the == of ButtonFunctions, whose meaning depends on that type.
				return this.Functions == anotherSetting.Functions;
			}
			else
			{
				return base.Equals(another);
			}
		}

		public override int GetHashCode()
		{
			// The hash comes from the wrapped ButtonFunctions, which must agree with the == used
			// in Equals.
			return Functions.GetHashCode();
		}

		public override String ToString()
		{
			return $"<{this.GetType().Name}>: Functions: {this.Functions}";
		}

		public static bool operator ==(ButtonFunctionsSetting lhs, ButtonFunctionsSetting rhs)
		{
			// Null operands are handled before Equals is called on lhs.
			return object.Equals(lhs, rhs);
		}

		public static bool operator !=(ButtonFunctionsSetting lhs, ButtonFunctionsSetting rhs)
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
			// Logs the whole ToString output, including the type name prefix.
			get { return this.ToString(); }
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
