using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting for defining the current mode to handle EQ settings.
	/// </summary>
	public abstract class EQModeSetting : Products.Settings.ProductSetting, IAnalyticSetting
	{
		/// <summary>
		///  Mode to define how the audio path EQ settings are handled.
		/// </summary>
		public Constants.EQ_MODE Mode { get; set; }

		/// <summary>
		/// Set only by subclass constructors; it selects which audio path the mode applies to.
		/// </summary>
		protected Constants.AUDIO_PATH Path { get; set; }
		 

		public EQModeSetting(Constants.EQ_MODE mode)
		{
			Mode = mode;
		}

		/// <summary>
		/// Both the mode and the path must match, so equal modes on different paths are unequal.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as EQModeSetting;
			if ((object)setting != null)
				return Mode == setting.Mode && Path == setting.Path;
			return base.Equals(another);
		}

		/// <summary>
		/// Hashes the joined names of the mode and path, which is consistent with Equals.
		/// </summary>
		public override int GetHashCode() => (Mode.ToString() + Path.ToString()).GetHashCode();

		public override string ToString()
		{
			return string.Format("<{0}>: Mode: {1}",
				 GetType().Name,
				 Mode);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(EQModeSetting lhs, EQModeSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(EQModeSetting lhs, EQModeSetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => Mode.ToString();

		/// <summary>
		/// Off by default; subclasses may override to broadcast.
		/// </summary>
		public virtual bool BroadcastAnalyticValue => false;
	}
}
