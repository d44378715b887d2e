namespace RENNONOR.Core.Services.Device
{
    public interface IDevice
    {
        /// <summary>
        /// Function that returns true if the device is an emulator. 
        /// </summary>
        /// <returns>Is an emulator</returns>
        bool IsEmulator();

        /// <summary>
        /// Function to Check if Internet is enable in the device.
        /// </summary>
        /// <returns>Return true if internet is enabled.</returns>
        bool IsInternetEnabled();
    }
}
