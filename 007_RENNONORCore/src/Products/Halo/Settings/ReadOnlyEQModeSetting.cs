namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Base of the basic EQ settings whose presets are fixed on the headset (mic and Bluetooth).
	/// Selecting one makes the headset load the preset's n-band curve; AdvancedEQ holds that curve
	/// once it has been read from the headset's reply, and is null until then.
	/// </summary>
	public abstract class ReadOnlyEQModeSetting : Products.Settings.ProductSetting
	{
		/// <summary>
		/// The n-band curve of the selected preset, as the headset reported it.
		/// </summary>
		public AdvancedEQ AdvancedEQ { get; set; }
	}
}
