/*
 * Named string keys for workflow values such as products, firmware and software versions,
 * settings, buffers, devices, directories and files. Every value is distinct and is matched
 * case-sensitively, so a key should be reused through these constants rather than retyped.
 */
namespace RENNONOR.Core.Products
{
    public static class WORKFLOW_KEY
    {
        public const string PRODUCT = "product";

        public const string TX_PRODUCT = "txProduct";
        public const string RX_PRODUCT = "rxProduct";
        
        public const string ENDPOINT = "endpoint";

        /// <summary>
        /// Firmware version keys; the LEFT and RIGHT forms keep a separate value for each side.
        /// </summary>
        public const string RUNNING_MCU_VERSION = "runningMCUVersion";
        public const string RUNNING_FW_VERSION = "runningFWVersion";
        public const string RUNNING_FW_VERSION_TYPE = "runningFWVersionType";
        public const string RUNNING_OTA_VERSION = "runningOTAVersion";
        public const string RUNNING_FW_VERSION_LEFT = "runningFWVersionLeft";
        public const string RUNNING_FW_VERSION_RIGHT = "runningFWVersionRight";
        public const string LATEST_FW_VERSION = "latestFWVersion";
        public const string RELEASE_NOTES = "releaseNotes";
        public const string SW_RELEASE_NOTES = "swReleaseNotes";
        public const string RELEASE_PRIORITY = "releasePriority";

        /// <summary>
        /// SETTING and SETTINGS differ only by a trailing s, so mixing them up reads or writes a
        /// different entry.
        /// </summary>
        public const string SETTING = "setting";
        public const string SETTINGS = "settings";
        public const string APPLIED_SETTING = "appliedSetting";
        public const string RETURNED_SETTING = "returnedSetting";
        public const string READBACK_SETTING = "readbackSetting";
        public const string AUDIO_PRESET_SETTING = "audioPresetSetting";
        public const string VERIFICATION_SETTINGS = "verificationSettings";
        public const string NBAND_GAME_SETTINGS = "nbandGameSettings";
        public const string NBAND_MIC_SETTINGS = "nbandMicSettings";
        public const string NBAND_BLUETOOTH_SETTINGS = "nbandBluetoothSettings";

        /// <summary>
        /// TX_BUFFER and RX_BUFFER are separate from the generic BUFFER key, and SW_BUFFER below is
        /// a fourth.
        /// </summary>
        public const string BUFFER = "buffer";
        public const string TX_BUFFER = "txBuffer";
        public const string RX_BUFFER = "rxBuffer";

        /// <summary>
        /// Device keys: primary and secondary, and left and right, are separate pairs, each with
        /// its own values.
        /// </summary>
        public const string PRIMARY_AW_DEVICE = "primaryAWDevice";
        public const string SECONDARY_DEVICE = "secondaryDevice";

        public const string LEFT_AW_DEVICE = "leftAWDevice";
        public const string RIGHT_AW_DEVICE = "rightAWDevice";

        public const string TYPES = "types";

        public const string TX_FW_DIRECTORY = "txFWDirectory";
        public const string RX_FW_DIRECTORY = "rxFWDirectory";

        public const string PATH_DIRECTORY = "pathDirectory";
        public const string PROJECT_PATH_DIRECTORY = "projectPathDirectory";

        public const string LEFT_IMAGE = "leftImage";
        public const string RIGHT_IMAGE = "rightImage";
        public const string RX_IMAGE = "rxImage";

        public const string LOADING = "loading";
        public const string POLLING = "polling";
        public const string VERIFYING = "verifying";
        public const string ERROR = "error";
        public const string IS_PRIMARY_ENDPOINT = "isPrimaryEndpoint";

        public const string FW_UPDATE_TX_FILES = "fwUpdateTXFiles";
        public const string FW_UPDATE_RX_FILES = "fwUpdateRXFiles";

        public const string RX_ENDPOINT_PARAMETERS = "rxEndpointParameters";
        public const string TX_ENDPOINT_PARAMETERS = "txEndpointParameters";

        /// <summary>
        /// From here on the values are uppercase and equal to their constant names, unlike the
        /// camelCase keys above.
        /// </summary>
        public const string RX = "RX";
        public const string TX = "TX";
        public const string FW = "FW";
        public const string EXTFLASH = "EXTFLASH";

        /// <summary>
        /// BTAPP and BT_APP, and likewise the MD and VPR pairs, are two spellings with different
        /// values, so each matches only its own exact string.
        /// </summary>
        public const string BTAPP = "BTAPP";
        public const string BTMD = "BTMD";
        public const string BTVPR = "BTVPR";

        public const string BT_APP = "BT_APP";
        public const string BT_MD = "BT_MD";
        public const string BT_VPR = "BT_VPR";

        /// <summary>
        /// Software version keys, kept apart from the firmware ones above; for example,
        /// runningSWVersion versus runningFWVersion.
        /// </summary>
        public const string RUNNING_SW_VERSION = "runningSWVersion";
        public const string RUNNING_LANGUAGE = "runningLanguage";
        public const string LATEST_SW_VERSION = "latestSWVersion";

        public const string SW_BUFFER = "swBuffer";
        public const string SW_UPDATE_FILES = "swUpdateFiles";
        public const string SW_DIRECTORY = "swDirectory";
        public const string SW_PATH_DIRECTORY = "swPathDirectory";

        /// <summary>
        /// RELEASE_PRIORITY and UPDATE_PRIORITY are separate keys (releasePriority, updatePriority)
        /// and do not share a value.
        /// </summary>
        public const string PLATFORM = "platform";
        public const string UPDATE_PRIORITY = "updatePriority";
    }
}
