namespace RENNONOR.Core.Services.ConnectStatus
{
    /// <summary>
    /// Holds the app-wide connection and lifecycle status.
    /// </summary>
    public interface IConnectStatusService
    {
        AppConnectStatus ConnectedStatus { get; set; }

        public enum AppConnectStatus
        {
            TryToPair = 0,
            HeadSetConnected = 1,
            HeadSetDisconnected = 2,
            ApplicationInBackground = 3,
            ApplicationInForeground = 4,
            ApplicationGetBackFromPairingGuide = 5,
            /// <summary>
            /// There is no value 6. Stored or compared integers must not assume the values are
            /// contiguous.
            /// </summary>
            ApplicationIsAndroidAndBackgroundUpdating = 7,
            HeadsetUpdated = 8,
            Unknown = 9,
            // The mobile app's states: nothing to report (a fresh search), the product connected,
            // the product lost while in use, back on the discovery screen after an update.
            None = 10,
            CONNECTED = 11,
            DEVICE_LOST = 12,
            ON_DISCOVERY_SCREEN = 13,
            // The desktop app's states: no headset (back on the landing page), and the toasts
            // shown when a headset connects or disconnects during a firmware update.
            NotConnected = 14,
            ShowConnectedToast = 15,
            ShowDisconnectedToast = 16
        }
    }
}
