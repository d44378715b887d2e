using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Information about the device battery such as charge level and charging state.
	/// </summary>
	public class BatteryInfoSetting : Products.Settings.ProductSetting, IAnalyticSetting
	{
		/// <summary>
		/// Min battery charge level.
		/// </summary>
		public virtual byte MinPercent => 0;

		/// <summary>
		/// Max battery charge level.
		/// </summary>
		public virtual byte MaxPercent => PERCENT_MAX;

		/// <summary>
		/// Serialized battery information.
		/// </summary>
		public BatteryInfo Info { get; private set; }

		/// <summary>
		/// The raw percent is divided by MaxPercent, so 75 becomes 0.75 full.
		/// </summary>
		public BatteryInfoSetting(byte serializedPercent, bool isCharging)
		{
			Info = new BatteryInfo(
				((float)serializedPercent) / MaxPercent,
				isCharging);
		}

		/// <summary>
		/// Only another battery setting is compared, by Info; anything else goes to the base
		/// comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			if (another is BatteryInfoSetting)
				return Info == ((BatteryInfoSetting)another).Info;
			return base.Equals(another);
		}

		/// <summary>
		/// Scales back to a whole percent, so 0.75 hashes to 75.
		/// </summary>
		public override int GetHashCode() => (int)(Info.PercentFull * 100);

		public override string ToString()
		{
			return string.Format("<{0}>: Info: {1}",
				GetType().Name,
				Info);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(BatteryInfoSetting lhs, BatteryInfoSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(BatteryInfoSetting lhs, BatteryInfoSetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => Info.ToString();

		public virtual bool BroadcastAnalyticValue => true;

		/// <summary>
		/// A full charge is reported as 100.
		/// </summary>
		public const byte PERCENT_MAX = 100;
	}

}
