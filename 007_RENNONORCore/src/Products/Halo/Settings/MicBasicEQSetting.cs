/*
 * Wraps one microphone basic EQ preset; equality needs the same runtime type and the same preset,
 * with the preset cast to byte as the hash.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to globally set the mic audio basic EQ.
	/// </summary>
	public class MicBasicEQSetting : ReadOnlyEQModeSetting, IAnalyticSetting
	{
		public Constants.MIC_BASIC_EQ EQ { get; set; }

		public MicBasicEQSetting(Constants.MIC_BASIC_EQ eq)
		{
			EQ = eq;
		}

		public override bool Equals(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			var setting = another as MicBasicEQSetting;
			if ((object)setting != null)
				return EQ == setting.EQ;
			return base.Equals(another);
		}

		public override int GetHashCode() => (byte)EQ;

		public override string ToString()
		{
			return string.Format("<{0}>: EQ: {1}",
				GetType().Name,
				EQ);
		}

		public static bool operator ==(MicBasicEQSetting lhs, MicBasicEQSetting rhs)
		{
			// Nulls on both sides are equal; otherwise Equals decides, and it returns false for a
			// null right side.
			if (((object)lhs) == null) return ((object)rhs) == null;
			return lhs.Equals(rhs);
		}

		public static bool operator !=(MicBasicEQSetting lhs, MicBasicEQSetting rhs) => !(lhs == rhs);

		public string AnalyticLogValue => EQ.ToString();

		public virtual bool BroadcastAnalyticValue => true;
        
		/// <summary>
		/// Settable by callers; as an auto-property it stays false until something sets it.
		/// </summary>
		public override bool NeedsVerification { get; set; }
	}
}
