using RENNONOR.Core.Products.Halo.IOMessages.DIAG;


namespace RENNONOR.Core.Products.Halo.Settings
{
	/// <summary>
	/// Setting to query the current bluetooth audio EQ mode. Setting to set the current 
	/// bluetooth audio EQ mode.
	/// </summary>
	public class BluetoothEQModeSetting : EQModeSetting
    {
        /// <summary>
        /// Fixes the path to Bluetooth, so this compares unequal to the game or mic mode setting
        /// with the same mode.
        /// </summary>
        public BluetoothEQModeSetting(Constants.EQ_MODE mode) : base(mode)
        {
            Path = Constants.AUDIO_PATH.BLUETOOTH;
        }
	}
}
