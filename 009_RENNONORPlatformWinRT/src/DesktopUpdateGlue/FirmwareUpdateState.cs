namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    /// <summary>
    /// The stage a firmware update reports through its status callback: the native status 0 is
    /// progress, 1 is the end (Finished on success, Error with the failing FirmwareUpdateResult),
    /// anything else UnkownState.
    /// </summary>
    public enum FirmwareUpdateState
    {
        InProgress = 0,
        Finished = 1,
        Error = 2,
        UnkownState = 3,

        // The name the desktop updater wrapper checks for progress.
        Progressing = InProgress,
    }
}
