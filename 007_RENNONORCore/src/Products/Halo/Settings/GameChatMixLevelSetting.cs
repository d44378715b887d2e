/*
 * Holds the game/chat mix as a 0–1 fraction backed by a 0–100 byte, with no audio path involved;
 * equality needs the same runtime type and byte, while the ±0.05 EqualsRange and analytics
 * broadcasting come from FloatLevelSetting.
 */
using System;

namespace RENNONOR.Core.Products.Halo.Settings
{
	public class GameChatMixLevelSetting : FloatLevelSetting
	{

		public GameChatMixLevelSetting(float level)
		{
			// Stored through Convert.ToByte(level * 100), so 0.5 becomes 50.
			Level = level;
		}

		public GameChatMixLevelSetting(byte serializedLevel)
		{
			SerializedLevel = serializedLevel;
		}

		public override bool Equals(object another)
		{
            if (another == null){
                return false;
            }
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			return ((GameChatMixLevelSetting)another).Level == Level || ((GameChatMixLevelSetting)another).SerializedLevel == SerializedLevel;
		}

		public override int GetHashCode() => SerializedLevel.GetHashCode();

		public override string ToString()
		{
			return string.Format("<{0}>: Level: {1}",
				GetType().Name,
				Level);
		}

		public static bool operator ==(GameChatMixLevelSetting lhs, GameChatMixLevelSetting rhs)
		{
            // Two nulls are equal; a null left side never equals a non-null right one.
            if (((object)lhs) == null) {
                if(((object)rhs) == null) {
                    return true;
                }
                return false;
            }
			return lhs.Equals(rhs);
		}

        public static bool operator !=(GameChatMixLevelSetting lhs, GameChatMixLevelSetting rhs) => !(lhs == rhs);	
	}
}
