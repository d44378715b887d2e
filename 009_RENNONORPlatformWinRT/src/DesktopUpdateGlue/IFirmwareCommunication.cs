namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// A session with the native updater library for one device: what the desktop updater asks of
    /// it (connect, then flash the firmware in a folder, reporting through the two callbacks).
    /// Implemented by FirmwareCommunication and by its serialising wrapper,
    /// ThreadSafeFirmwareCommunication.
    /// </summary>
    public interface IFirmwareCommunication : IDisposable
    {
        int DevicePid { get; }

        Task<bool> OnDeviceConnected();

        bool StartFirmwareUpdate(string folderPath, Action<int, FirmwareUpdateState, FirmwareUpdateResult, int> updateStatus, Action<int, string> logCallback);
    }
}
