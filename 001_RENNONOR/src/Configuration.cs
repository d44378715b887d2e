/*
 * Holds process-wide static switches for development options, file logging with optional stack
 * info, polling and background disconnect, which other code reads and changes directly.
 */
using System;
using Xamarin.Essentials;

namespace RENNONOR
{

    public class Configuration
    {
        public Configuration() { }

        public static DEVELOPMENT_OPTION DevelopmentOptions = DEVELOPMENT_OPTION.SHAKE_TO_LOG | DEVELOPMENT_OPTION.FAKE_CONNECT_BUTTONS;

        public static bool LogToFile = false;
        public static bool LogStackInfo = false;
        public static String LogFilename = "rennonor.log";

        public static bool DisablePolling = false;

        public static bool EnableBackgroundDisconnect = false;
    }
}
