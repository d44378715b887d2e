using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Request to save a basic game EQ preset on an audio path of the headset.
	/// </summary>
	public class SaveBasicGamePresetSetting : Products.Settings.ProductSetting
	{
		/// <summary>
		/// Audio path whose basic EQ is saved.
		/// </summary>
		public Constants.AUDIO_PATH Path { get; private set; }

		/// <summary>
		/// Basic game EQ preset the request names.
		/// </summary>
		public Constants.GAME_BASIC_EQ GameBasicEQ { get; private set; }

		public SaveBasicGamePresetSetting(Constants.AUDIO_PATH path, Constants.GAME_BASIC_EQ gameBasicEQ)
		{
			Path = path;
			GameBasicEQ = gameBasicEQ;
		}

		/// <summary>
		/// Both the path and the preset must match.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as SaveBasicGamePresetSetting;
			if ((object)setting != null)
				return Path == setting.Path && GameBasicEQ == setting.GameBasicEQ;
			return base.Equals(another);
		}

		/// <summary>
		/// Combines the preset and the path.
		/// </summary>
		public override int GetHashCode() => GameBasicEQ.GetHashCode() + Path.GetHashCode();

		public override string ToString()
		{
			return string.Format("<{0}>: Path: {1} GameBasicEQ: {2}",
				GetType().Name,
				Path,
				GameBasicEQ);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(SaveBasicGamePresetSetting lhs, SaveBasicGamePresetSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(SaveBasicGamePresetSetting lhs, SaveBasicGamePresetSetting rhs) => !object.Equals(lhs, rhs);
	}
}
