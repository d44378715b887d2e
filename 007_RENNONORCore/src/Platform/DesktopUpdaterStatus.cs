/*
 * Outcome codes for desktop firmware updates. The members run implicitly from InProgress at 0 to
 * ReceiverFirmwareUpdateFailed at 25, so inserting one in the middle of the list shifts every
 * later value, while UnknownError is pinned at 100.
 */
namespace RENNONOR.Core.Platform
{
	public enum DesktopUpdaterStatus
	{
		InProgress,
		Success,
		DeviceNotConnected,
		DeviceStillUnderUpdating,
		BinaryFileMissing,
		ThirdPartyComponentMissing,
		VersionFileMissing,
		VersionFileDataIllegal,
		LoadingThirdPartyComponentFailed,
		LoadingThirdPartyComponentFuncitonsFailed,
		FirmwareChangeToUpdateModeFailed,
		LoadingBinaryFileFailed,
		BinaryFileSizeError,
		DeviceChipModeError,
		WritingFirmwareImageFailed,
		VerifyingFirmwareImageFailed,
		UpdatingFirmwareVersionFailed,
		VerifyingFirmwareVersionFailed,
		TXDisconnectError,
		RXDisconnectError,
		TXNotConnectedError,
		RXNotConnectedError,
		MouseBootloaderLaunchFailed,
		MouseFirmwareUpdateFailed,
		ReceiverBootloaderLaunchFailed,
		ReceiverFirmwareUpdateFailed,
		UnknownError = 100,
	}

}
