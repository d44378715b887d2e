namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    /// <summary>
    /// The result codes of the native updater library (1 success; 2 to 17 the failures, cast from
    /// the library's result). They are the codes of Core's DesktopUpdaterStatus, value for value.
    /// </summary>
    public enum FirmwareUpdateResult
    {
        InProgress = 0,
        Success = 1,
        DeviceNotConnected = 2,
        DeviceStillUnderUpdating = 3,
        BinaryFileMissing = 4,
        ThirdPartyComponentMissing = 5,
        VersionFileMissing = 6,
        VersionFileDataIllegal = 7,
        LoadingThirdPartyComponentFailed = 8,
        LoadingThirdPartyComponentFuncitonsFailed = 9,
        FirmwareChangeToUpdateModeFailed = 10,
        LoadingBinaryFileFailed = 11,
        BinaryFileSizeError = 12,
        DeviceChipModeError = 13,
        WritingFirmwareImageFailed = 14,
        VerifyingFirmwareImageFailed = 15,
        UpdatingFirmwareVersionFailed = 16,
        VerifyingFirmwareVersionFailed = 17,
        UnknownError = 100,
    }
}
