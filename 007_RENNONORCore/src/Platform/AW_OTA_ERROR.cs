namespace RENNONOR.Core.Platform {
/// <summary>
/// Values 1 to 4 and 6 to 8 are explicit or implicit; 5 is unused, and 255 is the catch-all for any
/// other failure.
/// </summary>
public enum AW_OTA_ERROR {
    FAILED_TO_PARSE_IMAGE = 1,
    FAILED_TO_INIT_UPDATER,
    CRC_MISMATCH,
    CANT_GET_CRC,
    FAILED_GRS_DISCONNECT = 6,
    FAILED_TO_MAC_ADDRESS_SCAN,
    FAILED_TO_MAX_RETRIES_WATCHDOG,
    FAILED_OTHER_REASON = 255,
    // The phone host reports it when it is handed no device (or one without an address); no
    // code is given for it, so it takes the next value.
    WRONG_PLATFORM,

    // The mobile app's names for the first failures above.
    PARSE_IMAGE = FAILED_TO_PARSE_IMAGE,
    INIT_UPDATE = FAILED_TO_INIT_UPDATER,
    DISCONNECT_GRS = FAILED_GRS_DISCONNECT,
    SCAN_MAC_ADDRESS = FAILED_TO_MAC_ADDRESS_SCAN
};
}
