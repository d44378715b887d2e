using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the treble boost level of an audio path.
	/// </summary>
	public class TrebleBoostLevelSetting : FloatLevelSetting
	{
		/// <summary>
		/// Selected basic EQ preset. Stored locally.
		/// </summary>
		public Constants.GAME_BASIC_EQ GameBasicEQ { get; set; }

		/// <summary>
		/// The audio path is fixed at construction and is part of equality and the hash.
		/// </summary>
		public Constants.AUDIO_PATH AudioPath { get; private set; }

		/// <summary>
		/// The level is a fraction of MaxLevel and is stored as a byte. For example, 0.7 is stored
		/// as 70.
		/// </summary>
		public TrebleBoostLevelSetting(Constants.AUDIO_PATH audioPath, float level)
		{
			AudioPath = audioPath;
			Level = level;
		}

		/// <summary>
		/// Takes the level already in device units (0 to MaxLevel), with no scaling.
		/// </summary>
		public TrebleBoostLevelSetting(Constants.AUDIO_PATH audioPath, byte serializedLevel)
		{
			AudioPath = audioPath;
			SerializedLevel = serializedLevel;
		}

		/// <summary>
		/// A match needs the same audio path and a level within Range of this one. For example,
		/// 0.50 matches 0.45 through 0.55.
		/// </summary>
		public override bool EqualsRange(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;

			var min = Level - Range;
			var max = Level + Range;
			if (min <= ((TrebleBoostLevelSetting)another).Level && ((TrebleBoostLevelSetting)another).Level <= max &&
				((TrebleBoostLevelSetting)another).AudioPath == AudioPath)
				return true;
			return false;
		}

		/// <summary>
		/// Either the float level or the byte level may match, as long as the path matches too.
		/// GameBasicEQ is not compared.
		/// </summary>
		public override bool Equals(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			return (((TrebleBoostLevelSetting)another).Level == Level || ((TrebleBoostLevelSetting)another).SerializedLevel == SerializedLevel) &&
				((TrebleBoostLevelSetting)another).AudioPath == AudioPath;
		}

		/// <summary>
		/// Combines the byte level and the path, so equal settings on different paths usually hash
		/// differently.
		/// </summary>
		public override int GetHashCode() => SerializedLevel.GetHashCode() + AudioPath.GetHashCode();

		public override string ToString()
		{
			return string.Format("<{0}>: Level: {1} ",
				GetType().Name,
				Level)
					  + string.Format("AudioPath: {0}", AudioPath);
		}

		public static bool operator ==(TrebleBoostLevelSetting lhs, TrebleBoostLevelSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(TrebleBoostLevelSetting lhs, TrebleBoostLevelSetting rhs) => !object.Equals(lhs, rhs);

		/// <summary>
		/// Treble boost levels are not broadcast to analytics.
		/// </summary>
		public override bool BroadcastAnalyticValue => false;
	}
}
