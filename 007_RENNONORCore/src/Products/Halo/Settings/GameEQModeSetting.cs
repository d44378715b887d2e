using RENNONOR.Core.Products.Halo.IOMessages.DIAG;


namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to query the current game audio EQ mode. Setting to set the current 
	/// game audio EQ mode.
	/// </summary>
	public class GameEQModeSetting : EQModeSetting
    {
        public GameEQModeSetting(Constants.EQ_MODE mode) : base(mode)
        {
            Path = Constants.AUDIO_PATH.GAME;
        }
	}
}
