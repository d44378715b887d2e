using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to globally define the basic EQ to use.
	/// </summary>
	public class GameBasicEQSetting : Products.Settings.ProductSetting, IAnalyticSetting
	{
		/// <summary>
		/// Preset EQ.
		/// </summary>
		public Constants.GAME_BASIC_EQ EQ { get; set; }

		/// <summary>
		///  Output level of the treble boost biquad.
		/// </summary>
		public float TrebleBoosLevel { get; set; }

		/// <summary>
		/// Output level of the bass biquad.
		/// </summary>
		public float BassBoostLevel { get; set; }

		/// <summary>
		/// Output level of the dialog biquad.
		/// </summary>
		public float DialogBoostLevel { get; set; }

		/// <summary>
		///  Mode to define how the audio path EQ settings are handled.
		/// </summary>
		public Constants.EQ_MODE EQMode { get; set; }

        /// <summary>
        /// Only the preset is set here; the boost levels and EQMode keep their defaults until
        /// assigned.
        /// </summary>
        public GameBasicEQSetting(Constants.GAME_BASIC_EQ eq)
		{
			EQ = eq;
		}

		/// <summary>
		/// Only the preset is compared; the boost levels and EQMode do not affect equality.
		/// </summary>
		public override bool Equals(object another)
		{
            var setting = another as GameBasicEQSetting;
            if ((object)setting != null)
			    return EQ == setting.EQ;
			return base.Equals(another);
		}

		/// <summary>
		/// The hash is the preset's integer value.
		/// </summary>
		public override int GetHashCode() => (int)EQ;

		public override string ToString()
		{
			return string.Format("<{0}>: EQ: {1}",
				GetType().Name,
				EQ);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(GameBasicEQSetting lhs, GameBasicEQSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(GameBasicEQSetting lhs, GameBasicEQSetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => EQ.ToString();

		/// <summary>
		/// Not broadcast to analytics by default.
		/// </summary>
		public virtual bool BroadcastAnalyticValue => false;
	}
}
