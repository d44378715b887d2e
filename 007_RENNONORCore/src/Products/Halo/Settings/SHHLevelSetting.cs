namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Level of the SHH effect. The S700v2 setting of the same name has the same level scale and
	/// members (Level, SerializedLevel, equality, analytics), so this one takes all of them from
	/// it and only gives the Halo products a type of their own.
	/// </summary>
	public class SHHLevelSetting : S700v2.Settings.SHHLevelSetting
	{
		/// <param name="normalizedLevel">A floating-point number between 0.0f and 1.0f</param>
		public SHHLevelSetting(float normalizedLevel) : base(normalizedLevel)
		{
		}

		/// <param name="serializedLevel">The level in device units, 0 to 100</param>
		public SHHLevelSetting(byte serializedLevel) : base(serializedLevel)
		{
		}
	}
}
