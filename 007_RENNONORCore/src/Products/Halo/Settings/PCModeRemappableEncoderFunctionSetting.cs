using System;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the function for remappable rotary controls in PC mode.
	/// </summary>
	public class PCModeRemappableEncoderFunctionSetting : Products.Settings.ProductSetting, IAnalyticSetting
	{
		/// <summary>
		/// Read-only after construction, so the hash stays stable.
		/// </summary>
		public Constants.REMAPPABLE_ENCODER_FUNCTION Function { get; private set; }

		public PCModeRemappableEncoderFunctionSetting(Constants.REMAPPABLE_ENCODER_FUNCTION function)
		{
			Function = function;
		}

		/// <summary>
		/// Another instance compares by Function alone; any other type goes to the base comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as PCModeRemappableEncoderFunctionSetting;
			if ((object)setting != null)
				return Function == setting.Function;
			return base.Equals(another);
		}

		/// <summary>
		/// The hash is the enum's integer value.
		/// </summary>
		public override int GetHashCode() => (int)Function;

		public override string ToString()
		{
			return string.Format("<{0}>: Function: {1}",
				GetType().Name,
				Function);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(PCModeRemappableEncoderFunctionSetting lhs, PCModeRemappableEncoderFunctionSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(PCModeRemappableEncoderFunctionSetting lhs, PCModeRemappableEncoderFunctionSetting rhs) => !object.Equals(lhs, rhs);

		/// <summary>
		/// Logs the enum member name.
		/// </summary>
		public string AnalyticLogValue => Function.ToString();

		public virtual bool BroadcastAnalyticValue => true;
	}
}
