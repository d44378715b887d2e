namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting for defining the master level of all game audio.
	/// </summary>
	public class GameVolumeSetting : LevelReadonlySetting
	{
		/// <summary>
		/// The raw device level is passed through unchanged.
		/// </summary>
		public GameVolumeSetting(ushort serializedLevel) : base(serializedLevel)
		{
		}
	}
}
