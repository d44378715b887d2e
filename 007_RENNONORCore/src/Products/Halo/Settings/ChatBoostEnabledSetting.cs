/*
 * Carries the ChatBoost on/off flag; two instances are equal when their flags match, the hash is 1
 * or 0, and the flag goes to analytics both as text and as a boxed bool.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define whether ChatBoost is active or not.
	/// </summary>
	public class ChatBoostEnabledSetting : Products.Settings.ProductSetting, IBoolAnalyticSetting
	{
		public bool Enabled { get; private set; }

		public ChatBoostEnabledSetting(bool enabled)
		{
			Enabled = enabled;
		}

		public override bool Equals(object another)
		{
			if (another == null) return false;
			var setting = another as ChatBoostEnabledSetting;
			if ((object)setting != null)
				return Enabled == setting.Enabled;
			// Arguments that are not a ChatBoostEnabledSetting fall back to the base
			// ProductSetting comparison.
			return base.Equals(another);
		}

		public override int GetHashCode() => Enabled ? 1 : 0;

		public override string ToString()
		{
			return string.Format("<{0}>: Enabled: {1}",
				GetType().Name,
				Enabled);
		}

		public static bool operator ==(ChatBoostEnabledSetting lhs, ChatBoostEnabledSetting rhs)
		{
			// Two nulls compare equal, and a null left side equals nothing else.
			if (((object)lhs) == null) return ((object)rhs == null);
			return lhs.Equals(rhs);
		}

		public static bool operator !=(ChatBoostEnabledSetting lhs, ChatBoostEnabledSetting rhs) => !(lhs == rhs);

		public string AnalyticLogValue => Enabled.ToString();

		public object AnalyticValue => Enabled;

		public virtual bool BroadcastAnalyticValue => true;

	}

}
