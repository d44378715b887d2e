using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define whether the microphone can be used to capture input.
	///
	/// Note: this is a read-only setting.
	/// </summary>
	public class MicMuteEnabledSetting : Products.Settings.ProductSetting, IBoolAnalyticSetting
	{
		/// <summary>
		/// Always false, so this read-only value is never verified.
		/// </summary>
		public override bool NeedsVerification => false;

		public bool Enabled { get; private set; }

		public MicMuteEnabledSetting(bool enabled)
		{
			Enabled = enabled;
		}

		/// <summary>
		/// Another instance compares by Enabled; any other type goes to the base comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as MicMuteEnabledSetting;
			if ((object)setting != null)
				return Enabled == setting.Enabled;
			return base.Equals(another);
		}

		/// <summary>
		/// Maps true to 1 and false to 0.
		/// </summary>
		public override int GetHashCode() => Enabled ? 1 : 0;

		public override string ToString()
		{
			return string.Format("<{0}>: Enabled: {1}",
				GetType().Name,
				Enabled);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(MicMuteEnabledSetting lhs, MicMuteEnabledSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(MicMuteEnabledSetting lhs, MicMuteEnabledSetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => Enabled.ToString();

		/// <summary>
		/// The boxed bool is what analytics receives.
		/// </summary>
		public object AnalyticValue => Enabled;

		public virtual bool BroadcastAnalyticValue => true;
	}
}
