using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the time the system has to wait once no active wires
	/// are connected until the device powers off.
	/// </summary>
	public class AutoShutoffTimeSetting : Products.Settings.ProductSetting, IByteAnalyticSetting
	{
		/// <summary>
		/// Minutes to wait before powering off, stored as a byte, so 0 to 255.
		/// </summary>
		public byte Time { get; set; }

		public AutoShutoffTimeSetting(byte minutes)
		{
			Time = minutes;
		}

		/// <summary>
		/// Equal when the minutes are (the read-back of an applied time verifies it).
		/// </summary>
		public override bool Equals(object another) => another is AutoShutoffTimeSetting setting && setting.Time == Time;

		/// <summary>
		/// The hash is the minute count itself, so 15 minutes hashes to 15.
		/// </summary>
		public override int GetHashCode() => Time;

		public override string ToString()
		{
			return string.Format("<{0}>: Time: {1}",
				GetType().Name,
				Time);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(AutoShutoffTimeSetting lhs, AutoShutoffTimeSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(AutoShutoffTimeSetting lhs, AutoShutoffTimeSetting rhs) => !object.Equals(lhs, rhs);

		// IAnalyticSetting

		public string AnalyticLogValue => Time.ToString();

		/// <summary>
		/// Analytics gets the raw minute byte, not a scaled value.
		/// </summary>
		public object AnalyticValue => Time;

		public virtual bool BroadcastAnalyticValue => true;

	}

}
