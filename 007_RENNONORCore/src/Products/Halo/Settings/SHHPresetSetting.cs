using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the preset of the SHH effect.
	/// </summary>
	public class SHHPresetSetting : Products.Settings.ProductSetting, IAnalyticSetting
	{
		/// <summary>
		/// Read-only after construction, so the hash stays stable.
		/// </summary>
		public Constants.SHH_PRESET Preset { get; private set; }

		public SHHPresetSetting(Constants.SHH_PRESET preset)
		{
			Preset = preset;
		}

		/// <summary>
		/// Another instance compares by Preset alone; any other type goes to the base comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as SHHPresetSetting;
			if ((object)setting != null)
				return Preset == setting.Preset;
			return base.Equals(another);
		}

		/// <summary>
		/// The hash is the enum's integer value.
		/// </summary>
		public override int GetHashCode() => (int)Preset;

		public override string ToString()
		{
			return string.Format("<{0}>: Preset: {1}",
				GetType().Name,
				Preset);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(SHHPresetSetting lhs, SHHPresetSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(SHHPresetSetting lhs, SHHPresetSetting rhs) => !object.Equals(lhs, rhs);

		/// <summary>
		/// Logs the enum member name.
		/// </summary>
		public string AnalyticLogValue => Preset.ToString();

		public virtual bool BroadcastAnalyticValue => true;
	}
}
