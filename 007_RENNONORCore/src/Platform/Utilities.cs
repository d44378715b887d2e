namespace RENNONOR.Core.Platform
{
    /// <summary>
    /// Log strings for the platform enums.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Returns the state's name; a value without a case here falls back to the enum's own
        /// name.
        /// </summary>
        public static string String(CONNECTION_STATE state)
        {
            switch (state)
            {
                case CONNECTION_STATE.DETACHED:
                    return "DETACHED";
                case CONNECTION_STATE.DISCONNECTED:
                    return "DISCONNECTED";
                case CONNECTION_STATE.DISCONNECTING:
                    return "DISCONNECTING";
                case CONNECTION_STATE.CONNECTING:
                    return "CONNECTING";
                case CONNECTION_STATE.CONNECTED:
                    return "CONNECTED";
            }

            return state.ToString();
        }

        public static string String(NATIVE_PLATFORM platform)
        {
            switch (platform)
            {
                case NATIVE_PLATFORM.WPF:
                    return "WPF";
                case NATIVE_PLATFORM.UWP:
                    return "UWP";
                case NATIVE_PLATFORM.MACOS:
                    return "MACOS";
                case NATIVE_PLATFORM.IOS:
                    return "IOS";
                case NATIVE_PLATFORM.ANDROID:
                    return "ANDROID";
            }

            return "UNKNOWN";
        }
    }
}
