/*
 * Wraps one Bluetooth basic EQ preset; equality needs the same runtime type and the same preset,
 * and the hash is the preset's value cast to byte.
 */
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;


namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to query the current bluetooth audio EQ setting. Setting to 
	/// set the current bluetooth audio EQ.
	/// </summary>
	public class BluetoothBasicEQSetting : ReadOnlyEQModeSetting, IAnalyticSetting
	{
		public Constants.BLUETOOTH_BASIC_EQ EQ { get; set; }

		public BluetoothBasicEQSetting(Constants.BLUETOOTH_BASIC_EQ eq)
		{
			EQ = eq;
		}

		public override bool Equals(object another)
		{
			// Different runtime types, subclasses included, never compare equal, so == and != also
			// match only exact-type pairs.
			if (another == null || !GetType().Equals(another.GetType()))
				return false;
			BluetoothBasicEQSetting setting = another as BluetoothBasicEQSetting;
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

		public static bool operator ==(BluetoothBasicEQSetting lhs, BluetoothBasicEQSetting rhs)
		{
			// Two nulls are equal and a null left side against a non-null right is not; otherwise
			// Equals decides, and it rejects a null right side.
			if (((object)lhs) == null) return ((object)rhs) == null;
			return lhs.Equals(rhs);
		}

		public static bool operator !=(BluetoothBasicEQSetting lhs, BluetoothBasicEQSetting rhs) => !(lhs == rhs);

		public string AnalyticLogValue => EQ.ToString();

		public virtual bool BroadcastAnalyticValue => true;
	}

}
