using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Abstract definition of readonly level setting classes.
	/// </summary>
	public abstract class LevelReadonlySetting : Products.Settings.ProductSetting, IFloatAnalyticSetting
	{
		/// <summary>
		/// MinLevel is not used in any conversion here.
		/// </summary>
		public virtual ushort MinLevel => 0;

		public virtual ushort MaxLevel => LEVEL_MAX;

		public ushort SerializedLevel { get; private set; }

		/// <summary>
		/// For example, 40 becomes 0.4. Nothing clamps the value above MaxLevel.
		/// </summary>
		public float Level => ((float)SerializedLevel) / MaxLevel;

		public LevelReadonlySetting(ushort serializedLevel)
		{
			SerializedLevel = serializedLevel;
		}

		/// <summary>
		/// A setting of the same runtime type is compared by level; any other argument, including
		/// another subclass, goes to the base comparison.
		/// </summary>
		public override bool Equals(object another)
		{
			var setting = another as LevelReadonlySetting;
			if ((object)setting != null && setting.GetType() == GetType())
				return SerializedLevel == setting.SerializedLevel;
			return base.Equals(another);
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
		public static bool operator ==(LevelReadonlySetting lhs, LevelReadonlySetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(LevelReadonlySetting lhs, LevelReadonlySetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => Level.ToString();

		public object AnalyticValue => Level;
		
		/// <summary>
		/// Not virtual, so every subclass always broadcasts.
		/// </summary>
		public bool BroadcastAnalyticValue => true;

		public const ushort LEVEL_MAX = 100;
	}
}
