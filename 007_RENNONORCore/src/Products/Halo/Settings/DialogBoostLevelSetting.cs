/*
 * Holds one audio path's dialog boost as a 0–1 fraction backed by a byte of 0–100, set from either
 * form. Equals and the hash rely on that byte and the path, EqualsRange tolerates ±0.05, and the
 * locally stored GameBasicEQ is ignored by both.
 */
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the dialog boost level of an audio path.
	/// </summary>
	public class DialogBoostLevelSetting : FloatLevelSetting
	{
		/// <summary>
		/// Selected basic EQ preset. Stored locally.
		/// </summary>
		public Constants.GAME_BASIC_EQ GameBasicEQ { get; set; }

		public Constants.AUDIO_PATH AudioPath { get; private set; }

		public DialogBoostLevelSetting(Constants.AUDIO_PATH audioPath, float level)
		{
			AudioPath = audioPath;
			// Goes through the inherited setter, Convert.ToByte(level * 100), so 0.25 stores 25,
			// and a product below 0 or above 255 throws OverflowException.
			Level = level;
		}

		public DialogBoostLevelSetting(Constants.AUDIO_PATH audioPath, byte serializedLevel)
		{
			AudioPath = audioPath;
			SerializedLevel = serializedLevel;
		}

		public override bool EqualsRange(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;

			var min = Level - Range;
			var max = Level + Range;
			// Example: at 0.30, a same-path setting of 0.27 lies within 0.25–0.35 and matches; the
			// same level on another path does not.
			if (min <= ((DialogBoostLevelSetting)another).Level && ((DialogBoostLevelSetting)another).Level <= max &&
				((DialogBoostLevelSetting)another).AudioPath == AudioPath)
				return true;
			return false;
		}

		public override bool Equals(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			return (((DialogBoostLevelSetting)another).Level == Level || ((DialogBoostLevelSetting)another).SerializedLevel == SerializedLevel) &&
				((DialogBoostLevelSetting)another).AudioPath == AudioPath;
		}

		/// <summary>
		/// Settings that are equal under Equals share both the byte and the path, so their hashes
		/// match.
		/// </summary>
		public override int GetHashCode() => SerializedLevel.GetHashCode() + AudioPath.GetHashCode();

		public override string ToString()
		{
			return string.Format("<{0}>: Level: {1}",
				GetType().Name,
				Level)
					  + string.Format(" AudioPath: {0}", AudioPath);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(DialogBoostLevelSetting lhs, DialogBoostLevelSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(DialogBoostLevelSetting lhs, DialogBoostLevelSetting rhs) => !object.Equals(lhs, rhs);

		public override bool BroadcastAnalyticValue => false;
	}


}
