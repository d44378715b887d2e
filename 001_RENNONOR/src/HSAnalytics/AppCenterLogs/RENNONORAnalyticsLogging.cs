/*
 * Builds analytics events about product discovery, headset connections, firmware state and setting
 * changes, and forwards each to the IAppCenterLogging service resolved at construction. Each event
 * method that sends properties clears one shared dictionary, fills it through AddKeyValue and
 * passes it with a fixed message, so events built on overlapping threads would share entries.
 * Connection counters and the last used headset code name live in the PersistentState singleton:
 * LaunchingProductSuccessEvent records the code name, and several launch and connection events
 * return early while it is empty. ProductNotFoundEvent and DelayedloadEvent pair through
 * IsProductFound, and a Stopwatch started by StartTimeTimmer supplies the elapsed time for
 * AppFastRelaunchEvent.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RENNONOR.Diagnostic;
using RENNONOR.Locator;
using RENNONOR.Platform;
using RENNONOR.Products;
using RENNONOR.Products.Settings;
using RENNONOR.ViewModel;

namespace RENNONOR.HSAnalytics.AppCenterLogs
{
    public class RENNONORAnalyticsLogging : IAnalyticsLogging
    {
        /// <summary>
        /// Null until StartTimeTimmer creates it or a caller assigns one through the setter.
        /// </summary>
        public Stopwatch StartAppTimer { get; set; }

        /// <summary>
        /// Reads PersistentState.Instance on every access rather than caching it in a field.
        /// </summary>
        public PersistentState PersistentState => PersistentState.Instance;

        /// <summary>
        /// Starts true so DelayedloadEvent logs nothing until ProductNotFoundEvent has cleared it.
        /// </summary>
        public bool IsProductFound { get; set; } = true;

        /// <summary>
        /// Resolved once in the constructor; every event is sent through this service.
        /// </summary>
        private IAppCenterLogging _appCenterLogging;

        /// <summary>
        /// Reused by every event method that sends properties: each clears it, adds its entries and
        /// hands this same instance to LogEvent.
        /// </summary>
        private readonly Dictionary<string, string> _appCenterLogDictionary;

        public RENNONORAnalyticsLogging()
        {
            // The locator must already have IAppCenterLogging registered when this class is
            // constructed.
            _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();
            _appCenterLogDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Creates the stopwatch on first use, then stops, zeroes and starts it, so elapsed time
        /// always counts from the latest call.
        /// </summary>
        public void StartTimeTimmer()
        {
            if (null == StartAppTimer)
            {
                StartAppTimer = new Stopwatch();
            }

            StartAppTimer.Stop();
            StartAppTimer.Reset();
            StartAppTimer.Start();
        }

        /// <summary>
        /// Throws NullReferenceException if StartTimeTimmer has never run and StartAppTimer was not
        /// set; otherwise leaves the stopwatch stopped at zero.
        /// </summary>
        public void StopTimeTimmer()
        {
            StartAppTimer.Stop();
            StartAppTimer.Reset();
        }

        /// <summary>
        /// Sends the title with no properties and leaves the shared dictionary untouched.
        /// </summary>
        public void SendLog(AnalyticsLogLevel level, string title)
        {
            _appCenterLogging.LogEvent(level, title);
        }

        public void SendLog(AnalyticsLogLevel level, string title, string key, string value)
        {
            // Clearing first means only this one key-value pair is sent, never entries left from
            // an earlier event.
            _appCenterLogDictionary.Clear();
            AddKeyValue(key, value);
            _appCenterLogging.LogEvent(level, title, _appCenterLogDictionary);
        }

        /// <summary>
        /// Marks the product as missing so the next DelayedloadEvent call reports the late load,
        /// and logs the OS build number, with null sent as an empty string.
        /// </summary>
        public void ProductNotFoundEvent()
        {
            IsProductFound = false;
            _appCenterLogDictionary.Clear();
            AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "Product Not Found.", _appCenterLogDictionary);
        }

        public void DelayedloadEvent(string productCodeName, FWVersion fWVersion)
        {
            // Logs at most once per ProductNotFoundEvent: the flag is set back to true below, so a
            // second call returns here.
            if (IsProductFound)
            {
                return;
            }

            _appCenterLogDictionary.Clear();
            IsProductFound = true;
            AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
            AddKeyValue("Product", productCodeName);
            // string.Format renders the version through its ToString, and a null version as an
            // empty string.
            AddKeyValue("Current FW version", string.Format("{0}", fWVersion));
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "Delayed Load.", _appCenterLogDictionary);
        }

        public void SocialMediaEvent(string productCodeName, SOCIAL_MEDIA socialMedia)
        {
            _appCenterLogDictionary.Clear();
            AddKeyValue("SocialMedia", socialMedia.ToString());
            AddKeyValue("Product", productCodeName);
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "User Taps Social Media", _appCenterLogDictionary);
        }

        public void LaunchingProductSuccessEvent(Product product)
        {
            // Saved before the event is sent; this code name later gates the launch events and is
            // reported as the most recent headset.
            PersistentState.LastUsedHeadsetString = product.CodeName;
            PersistentState.Save();

            _appCenterLogDictionary.Clear();

            // True only on Android or iOS; any other NATIVE_PLATFORM value logs False.
            var isMobilePlatform = GlobalState.Instance.PlatformInfo.Platform == global::RENNONOR.Platform.NATIVE_PLATFORM.ANDROID
                || GlobalState.Instance.PlatformInfo.Platform == global::RENNONOR.Platform.NATIVE_PLATFORM.IOS;

            AddKeyValue("Product", product.CodeName ?? "");
            AddKeyValue("Current FW version", string.Format("{0}", product.FirmwareVersion));
            AddKeyValue("Update FW Suggested", string.Format("{0}", product.LatestFirmwareVersion));
            // Relies on FWVersion's greater-than operator; the result is logged as the text True
            // or False.
            AddKeyValue("Is FW Update Suggested", string.Format("{0}", product.LatestFirmwareVersion > product.FirmwareVersion));
            AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
            AddKeyValue("Is Mobile", string.Format("{0}", isMobilePlatform));
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "User Load Success", _appCenterLogDictionary);
        }

        public void ApplySettingOnProductEvent(IAnalyticSetting setting)
        {
            _appCenterLogDictionary.Clear();
            // The runtime class name of the setting ends the message, so each setting type forms
            // its own event name; LoadSettingOnProductEvent below builds the same shape with LOAD.
            string message = $"Product APPLY Setting Change: {setting.GetType().Name}";
            string value = setting.AnalyticLogValue;
            AddKeyValue("Value", value);
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        public void LoadSettingOnProductEvent(IAnalyticSetting setting)
        {
            _appCenterLogDictionary.Clear();
            string message = $"Product LOAD Setting Change: {setting.GetType().Name}";
            string value = setting.AnalyticLogValue;
            AddKeyValue("Value", value);
            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        public void AppConnectedFromLaunchEvent(IPlatformInfo platformInfo)
        {
            // Skipped until LaunchingProductSuccessEvent has stored a code name.
            if (string.IsNullOrEmpty(PersistentState.LastUsedHeadsetString))
            {
                return;
            }

            _appCenterLogDictionary.Clear();

            var message = "APP_CONNECTED_FROM_LAUNCH";
            var codeName = PersistentState.LastUsedHeadsetString;
            // HardwareDescription and NumericVersion are sent as given, without the empty-string
            // fallback used in the earlier events.
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            AddKeyValue("Most Recent Headset Connected", codeName);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        /// <summary>
        /// Sends the same gate and properties as AppConnectedFromLaunchEvent under a different
        /// message.
        /// </summary>
        public void AppLaunchedEvent(IPlatformInfo platformInfo)
        {
            if (string.IsNullOrEmpty(PersistentState.LastUsedHeadsetString))
            {
                return;
            }

            _appCenterLogDictionary.Clear();

            var message = "APP_LAUNCHED";
            var codeName = PersistentState.LastUsedHeadsetString;
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            AddKeyValue("Most Recent Headset Connected", codeName);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        public void AppLaunchedSuccessConnectionEvent(IPlatformInfo platformInfo, Product product)
        {
            if (string.IsNullOrEmpty(PersistentState.LastUsedHeadsetString))
            {
                return;
            }

            // Stays 0 when the product matches none of the six types below; no counter changes,
            // but 0 is still logged and the state is still saved.
            var numberSuccess = 0;
            // The first matching type test wins; its counter is read, pre-incremented and written
            // back, so a stored 4 becomes 5 and 5 is logged.
            if (product is Products.Viper.ViperPProduct)
            {
                numberSuccess = PersistentState.SuccessViperPConnections;
                PersistentState.SuccessViperPConnections = ++numberSuccess;
            }
            else if (product is Products.Viper.ViperXProduct)
            {
                numberSuccess = PersistentState.SuccessViperXConnections;
                PersistentState.SuccessViperXConnections = ++numberSuccess;
            }
            else if (product is Products.S700v2.S700v2PProduct)
            {
                numberSuccess = PersistentState.SuccessS700V2PConnections;
                PersistentState.SuccessS700V2PConnections = ++numberSuccess;
            }
            else if (product is Products.S700v2.S700v2XProduct)
            {
                numberSuccess = PersistentState.SuccessS700V2XConnections;
                PersistentState.SuccessS700V2XConnections = ++numberSuccess;
            }
            else if (product is Products.S700v1.S700v1PProduct)
            {
                numberSuccess = PersistentState.SuccessS700V1PConnections;
                PersistentState.SuccessS700V1PConnections = ++numberSuccess;
            }
            else if (product is Products.S700v1.S700v1XProduct)
            {
                numberSuccess = PersistentState.SuccessS700V1XConnections;
                PersistentState.SuccessS700V1XConnections = ++numberSuccess;
            }

            PersistentState.Save();

            _appCenterLogDictionary.Clear();

            var message = "APP_LAUNCHED_SUCCESS_CONNECITONS";
            var codeName = PersistentState.LastUsedHeadsetString;
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            // The key embeds the product's code name, so each product reports its count under its
            // own key.
            AddKeyValue($"Number of successful connections {product.CodeName}", numberSuccess.ToString());
            AddKeyValue("Most Recent Headset Connected", codeName);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        /// <summary>
        /// Logs nothing unless a last used headset is stored, the advertisement list is non-empty
        /// and GetPairedDeviceName finds a matching model.
        /// </summary>
        public void AppConnectTimeoutFromLaunchEvent(List<string> advertisementNames, IPlatformInfo platformInfo, Product product)
        {
            if (string.IsNullOrEmpty(PersistentState.LastUsedHeadsetString))
            {
                return;
            }

            if (advertisementNames.Count == 0)
            {
                return;
            }

            string deviceName = GetPairedDeviceName(advertisementNames, product);
            if (string.IsNullOrEmpty(deviceName))
            {
                return;
            }

            _appCenterLogDictionary.Clear();

            var message = "APP_CONNECT_TIMEOUT_FROM_LAUNCH";
            var headsetType = "Device type from classic pairing list";
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            AddKeyValue(headsetType, deviceName);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        public void AppFastRelaunchEvent(IPlatformInfo platformInfo)
        {
            // Stopped but not reset, so Elapsed is the time since the last StartTimeTimmer; throws
            // NullReferenceException if the timer was never created.
            StartAppTimer.Stop();

            _appCenterLogDictionary.Clear();

            var message = "APP_FAST_RELAUNCH";
            var time = RENNONOR.Utilities.Utilities.String(StartAppTimer.Elapsed);
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            AddKeyValue("Time since last failed attempt to connect", time);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        /// <summary>
        /// Unlike the other timeout and fail events this has no early return; an empty list still
        /// logs the stored counters along with the device properties.
        /// </summary>
        public void AppConnectTimeoutFromLaunchRepeatEvent(List<string> advertisementNames, IPlatformInfo platformInfo)
        {
            var message = "APP_CONNECT_TIMEOUT_FROM_LAUNCH_REPEAT";

            _appCenterLogDictionary.Clear();

            // Increments and saves the unsuccessful counters before they are read back below, so
            // this call's own failures are included.
            SetUnsuccessDevice(advertisementNames);

            int unsuccessViperP = PersistentState.UnSuccessViperPConnections;
            int unsuccessViperX = PersistentState.UnSuccessViperXConnections;
            int unsuccessS700V1P = PersistentState.UnSuccessS700V1PConnections;
            int unsuccessS700V1X = PersistentState.UnSuccessS700V1XConnections;
            int unsuccessS700V2P = PersistentState.UnSuccessS700V2PConnections;
            int unsuccessS700V2X = PersistentState.UnSuccessS700V2XConnections;

            // Zero counters are left out, so only models that have failed at least once appear;
            // for example ViperP at 2 with all others at 0 gives one count key plus the two device
            // keys.
            if (unsuccessViperP != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Elite SuperAmp P", unsuccessViperP.ToString());
            }

            if (unsuccessViperX != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Elite SuperAmp X", unsuccessViperX.ToString());
            }

            if (unsuccessS700V1P != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Stealth 700 PS4", unsuccessS700V1P.ToString());
            }

            if (unsuccessS700V1X != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Stealth 700 Xbox", unsuccessS700V1X.ToString());
            }

            if (unsuccessS700V2P != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Stealth 700 G2 Playstation", unsuccessS700V2P.ToString());
            }

            if (unsuccessS700V2X != 0)
            {
                AddKeyValue("Number of Unsuccessful connections Stealth 700 G2 Xbox One", unsuccessS700V2X.ToString());
            }

            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        public void AppConnectFailFromLauncEvent(List<string> advertisementNames, IPlatformInfo platformInfo)
        {
            // Unlike its siblings this does not require a stored code name; an empty one is
            // reported as UNKNOWN.
            if (advertisementNames.Count == 0)
            {
                return;
            }

            _appCenterLogDictionary.Clear();

            var message = "APP_CONNECT_FAIL_FROM_LAUNCH";
            var codeName = PersistentState.LastUsedHeadsetString;
            codeName = string.IsNullOrEmpty(codeName) ? "UNKNOWN" : codeName;
            int numberSuccessViperP = PersistentState.SuccessViperPConnections;
            int numberSuccessViperX = PersistentState.SuccessViperXConnections;
            int numberSuccessS700V1P = PersistentState.SuccessS700V1PConnections;
            int numberSuccessS700V1X = PersistentState.SuccessS700V1XConnections;
            int numberSuccessS700V2P = PersistentState.SuccessS700V2PConnections;
            int numberSuccessS700V2X = PersistentState.SuccessS700V2XConnections;
            // Total successes across all six models, for example 3 ViperP plus 2 S700V2X logs 5.
            int numberSuccess = numberSuccessViperP + numberSuccessViperX + numberSuccessS700V1P + numberSuccessS700V1X + numberSuccessS700V2P +
                                numberSuccessS700V2X;
            AddKeyValue("Device Type", platformInfo.HardwareDescription);
            AddKeyValue("OS Version", platformInfo.NumericVersion);
            AddKeyValue("Most Recent Headset Connected", codeName);
            AddKeyValue("Number of successful connections", numberSuccess.ToString());

            // Each matching advertisement name adds its own key built from the full name; a
            // repeated name overwrites the same key, so it is reported once.
            foreach (var device in advertisementNames)
            {
                if (device.Contains("Elite SuperAmp P")
                    || device.Contains("Elite SuperAmp X")
                    || device.Contains("Stealth 700 PS4")
                    || device.Contains("Stealth 700 Xbox")
                    || device.Contains("Stealth 700 G2 Playstation")
                    || device.Contains("Stealth 700 G2 Xbox One"))
                {
                    AddKeyValue($"Device type from classic pairing list {device}", device);
                }
            }

            _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, message, _appCenterLogDictionary);
        }

        private void AddKeyValue(string key, string value)
        {
            if (null == _appCenterLogDictionary)
            {
                return;
            }

            // Replacing an existing key avoids the ArgumentException that Dictionary.Add throws on
            // duplicates; the last value given for a key wins.
            if (_appCenterLogDictionary.ContainsKey(key))
            {
                _appCenterLogDictionary.Remove(key);
            }

            _appCenterLogDictionary.Add(key, value);
        }

        /// <summary>
        /// Returns the canonical model name for the first advertisement that contains both a model
        /// string and the product's BLE name, or an empty string, which makes
        /// AppConnectTimeoutFromLaunchEvent log nothing.
        /// </summary>
        private string GetPairedDeviceName(List<string> advertisementNames, Product product)
        {
            var pairedDeviceName = string.Empty;

            foreach (var device in advertisementNames)
            {
                // Within one advertisement the models are tested in this order, and the first hit
                // ends the whole search.
                if (device.Contains("Elite SuperAmp P") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Elite SuperAmp P";
                    break;
                }

                if (device.Contains("Elite SuperAmp X") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Elite SuperAmp X";
                    break;
                }

                if (device.Contains("Stealth 700 G2 Playstation") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Stealth 700 G2 Playstation";
                    break;
                }

                if (device.Contains("Stealth 700 G2 Xbox One") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Stealth 700 G2 Xbox One";
                    break;
                }

                if (device.Contains("Stealth 700 PS4") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Stealth 700 PS4";
                    break;
                }

                if (device.Contains("Stealth 700 Xbox") && device.Contains(RENNONOR.Utilities.Utilities.BLEName(product)))
                {
                    pairedDeviceName = "Stealth 700 Xbox";
                    break;
                }
            }

            return pairedDeviceName;
        }

        /// <summary>
        /// Adds one to a model's unsuccessful counter for every advertisement name containing that
        /// model string, so two names containing "Elite SuperAmp P" add 2, and a name containing
        /// several model strings raises several counters.
        /// </summary>
        private void SetUnsuccessDevice(List<string> advertisementNames)
        {
            foreach (string device in advertisementNames)
            {
                if (device.Contains("Elite SuperAmp P"))
                {
                    PersistentState.UnSuccessViperPConnections++;
                }

                if (device.Contains("Elite SuperAmp X"))
                {
                    PersistentState.UnSuccessViperXConnections++;
                }

                if (device.Contains("Stealth 700 PS4"))
                {
                    PersistentState.UnSuccessS700V1PConnections++;
                }

                if (device.Contains("Stealth 700 Xbox"))
                {
                    PersistentState.UnSuccessS700V1XConnections++;
                }

                if (device.Contains("Stealth 700 G2 Playstation"))
                {
                    PersistentState.UnSuccessS700V2PConnections++;
                }

                if (device.Contains("Stealth 700 G2 Xbox One"))
                {
                    PersistentState.UnSuccessS700V2XConnections++;
                }
            }

            // Persisted once after the whole list rather than after each increment.
            PersistentState.Save();
        }
    }
}
