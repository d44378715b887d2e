namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	///  Setting for defining the master level of all audio.
	/// </summary>
	public class MasterVolumeSetting : LevelReadonlySetting
	{
		/// <summary>
		/// The raw device level is passed through unchanged.
		/// </summary>
		public MasterVolumeSetting(ushort serializedLevel) : base(serializedLevel)
		{
		}
	}
}
