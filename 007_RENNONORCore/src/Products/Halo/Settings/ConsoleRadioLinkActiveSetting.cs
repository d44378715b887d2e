using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting describing whether the radio link is currently active.
	/// </summary>
	public class ConsoleRadioLinkActiveSetting : Products.Settings.ProductSetting, IBoolAnalyticSetting
	{
		/// <summary>
		/// Read-only after construction, so the hash stays stable.
		/// </summary>
		public bool Active { get; private set; }

		public ConsoleRadioLinkActiveSetting(bool active)
		{
			Active = active;
		}

		/// <summary>
		/// Another instance compares by Active; any other type goes to the base comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as ConsoleRadioLinkActiveSetting;
			if ((object)setting != null)
				return Active == setting.Active;
			return base.Equals(another);
		}

		/// <summary>
		/// Maps true to 1 and false to 0.
		/// </summary>
		public override int GetHashCode() => Active ? 1 : 0;

		public override string ToString()
		{
			return string.Format("<{0}>: Active: {1}",
				GetType().Name,
				Active);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(ConsoleRadioLinkActiveSetting lhs, ConsoleRadioLinkActiveSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(ConsoleRadioLinkActiveSetting lhs, ConsoleRadioLinkActiveSetting rhs) => !object.Equals(lhs, rhs);

        public string AnalyticLogValue => Active.ToString();

		/// <summary>
		/// The boxed bool is what analytics receives.
		/// </summary>
		public object AnalyticValue => Active;

		public virtual bool BroadcastAnalyticValue => true;
	}
}
