/*
 * Stores the ChatBoost master level as a raw count and exposes it as a fraction of MaxLevel;
 * equality and the hash use only the raw count, never the fraction.
 */
using System;
using RENNONOR.Core.Analytics;

namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to define the master level of all ChatBoost audio.
	/// </summary>
	public class ChatBoostVolumeSetting : Products.Settings.ProductSetting, IFloatAnalyticSetting
	{
		public virtual ushort MinLevel => 0;
		public virtual ushort MaxLevel => LEVEL_MAX;


		public ushort SerializedLevel { get; private set; }
		/// <summary>
		/// Example: 75 gives 0.75; nothing clamps, so 150 gives 1.5, and a subclass that changes
		/// MaxLevel changes the fraction.
		/// </summary>
		public float Level => ((float)SerializedLevel) / MaxLevel;

		public ChatBoostVolumeSetting(ushort serializedLevel)
		{
			SerializedLevel = serializedLevel;
		}

		/// <summary>
		/// A byte argument picks this overload and widens to the same stored value the ushort
		/// constructor would keep.
		/// </summary>
		public ChatBoostVolumeSetting(byte serializedLevel)
		{
			SerializedLevel = serializedLevel;
		}

		public override bool Equals(object another)
		{
			var setting = another as ChatBoostVolumeSetting;
			if ((object)setting != null)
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
		public static bool operator ==(ChatBoostVolumeSetting lhs, ChatBoostVolumeSetting rhs) => object.Equals(lhs, rhs);

		public static bool operator !=(ChatBoostVolumeSetting lhs, ChatBoostVolumeSetting rhs) => !object.Equals(lhs, rhs);

		public string AnalyticLogValue => Level.ToString();

		public object AnalyticValue => Level;

		/// <summary>
		/// Not virtual here, unlike the sibling settings, so a subclass cannot turn broadcasting
		/// off.
		/// </summary>
		public bool BroadcastAnalyticValue => true;

		public const ushort LEVEL_MAX = 100;
	}	
}
