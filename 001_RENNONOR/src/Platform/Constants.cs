/*
 * Holds the Bluetooth identifiers used by the platform layer: a BLE service with its RX and TX
 * characteristics, the notification descriptor, and a classic RFCOMM record.
 */
using System;
namespace RENNONOR.Platform
{
    public static class Constants
    {
        //UUIDS
        public const String BLE_SERVICE_UUID = "49535343-fe7d-4ae5-8fa9-9fafd205e455";
        /// <summary>
        /// This is the standard 0x2902 Client Characteristic Configuration descriptor, which is
        /// written to turn notifications on or off.
        /// </summary>
        public const String BLE_CLIENT_CONFIG_UUID = "00002902-0000-1000-8000-00805f9b34fb";
        public const String BLE_RX_UUID = "49535343-1e4d-4bd9-ba61-23c647249616";
        public const String BLE_TX_UUID = "49535343-8841-43f4-a8d4-ecbe34729bb3";

        /// <summary>
        /// This is the standard Serial Port Profile UUID for classic Bluetooth RFCOMM sockets.
        /// </summary>
        public const String BTC_RFCOMM_RECORD_UUID = "00001101-0000-1000-8000-00805F9B34FB";
    }
}
