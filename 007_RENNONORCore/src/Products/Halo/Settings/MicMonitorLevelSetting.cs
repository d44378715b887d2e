/*
 * Holds the mic monitor level as a 0–1 fraction backed by a 0–100 byte, built from either form;
 * equality needs the same runtime type and byte, while range checks and analytics come from
 * FloatLevelSetting.
 */
using System;

namespace RENNONOR.Core.Products.Halo.Settings
{
	public class MicMonitorLevelSetting : FloatLevelSetting
	{

		public MicMonitorLevelSetting(float level)
		{
			// 0.8 is stored as Convert.ToByte(80); a product outside 0–255 throws
			// OverflowException.
			Level = level;
		}

		public MicMonitorLevelSetting(byte serializedLevel)
		{
			SerializedLevel = serializedLevel;
		}

		public override bool Equals(object another)
		{
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			return ((MicMonitorLevelSetting)another).Level == Level || ((MicMonitorLevelSetting)another).SerializedLevel == SerializedLevel;
		}

		public override int GetHashCode() => SerializedLevel;

		public override string ToString()
		{
			return string.Format("<{0}>: Level: {1}",
				GetType().Name,
				Level);
		}

		/// <summary>
		/// Null operands are handled before Equals is called on the left operand.
		/// </summary>
		public static bool operator ==(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(MicMonitorLevelSetting lhs, MicMonitorLevelSetting rhs) => !object.Equals(lhs, rhs);		
	}
}
