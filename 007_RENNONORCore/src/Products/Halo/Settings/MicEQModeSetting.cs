using RENNONOR.Core.Products.Halo.IOMessages.DIAG;


namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to query the current microphone audio EQ mode. Setting to set the current 
	/// microhpone audio EQ mode.
	/// </summary>
	public class MicEQModeSetting : EQModeSetting
    {
        /// <summary>
        /// Fixes the path to the mic, so this compares unequal to the game or Bluetooth mode
        /// setting with the same mode.
        /// </summary>
        public MicEQModeSetting(Constants.EQ_MODE mode) : base(mode)
        {
            Path = Constants.AUDIO_PATH.MIC;
        }
	}
}
