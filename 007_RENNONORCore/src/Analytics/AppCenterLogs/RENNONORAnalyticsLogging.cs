/*
 * Turns app, connection, setting and update events into titled analytics events with string
 * key/value payloads, sent through IAppCenterLogging. Events with a payload share one dictionary,
 * which is cleared and refilled before each LogEvent call. The logger and IPersistentState are
 * resolved lazily from RENNONORLocator on first use. Persistent per-product counters of successful
 * and unsuccessful connections are incremented here and read back into other events' payloads.
 * IsProductFound links ProductNotFoundEvent to DelayedloadEvent, and StartAppTimer, started by
 * StartTimeTimmer, feeds AppFastRelaunchEvent. Most public methods catch every exception and pass
 * only its message to Logger.E, so a failure drops the event instead of reaching the caller.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel;

namespace RENNONOR.Core.Analytics.AppCenterLogs
{
    /// <summary>
    /// Implements IAnalyticsLogger. The payload dictionary, the found flag and the timer belong to
    /// the instance and are shared by every call. An event's payload contents therefore last only
    /// until the next event clears the dictionary.
    /// </summary>
    public class RENNONORAnalyticsLogging : IAnalyticsLogger
    {
        /// <summary>
        /// Resolved from RENNONORLocator the first time an event needs it, then reused. Every
        /// method repeats the null check because any of them may be the first call. A failing
        /// resolve throws inside that method's try, so that event is dropped and the next call
        /// tries again.
        /// </summary>
        private IAppCenterLogging _appCenterLogging;
        /// <summary>
        /// The single payload buffer reused by all payload events. Each one clears it, directly or
        /// through its caller, before adding keys, so keys from an earlier event never reach the
        /// next one. The same instance is handed to LogEvent every time.
        /// </summary>
        private readonly Dictionary<string, string> _appCenterLogDictionary;

        /// <summary>
        /// Starts true, so DelayedloadEvent does nothing until ProductNotFoundEvent sets it false.
        /// DelayedloadEvent sets it back to true, so one not-found event yields at most one
        /// delayed-load event. The public setter can also arm or disarm it.
        /// </summary>
        public bool IsProductFound { get; set; } = true;
        /// <summary>
        /// Null until StartTimeTimmer or the setter assigns it. StopTimeTimmer dereferences it
        /// without a check. AppFastRelaunchEvent reads its Elapsed to report the time since it was
        /// last started.
        /// </summary>
        public Stopwatch StartAppTimer { get; set; }
        /// <summary>
        /// Resolved lazily from the locator by whichever method first needs stored headset or
        /// counter data. The private setter keeps outside code from replacing it.
        /// </summary>
        public IPersistentState PersistentState { get; private set; }

        public RENNONORAnalyticsLogging()
        {
            // Created once here and never replaced, which lets every method clear and reuse it
            // instead of allocating a payload per event.
            _appCenterLogDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Start timer AppCanter logs
        /// </summary>
        public void StartTimeTimmer()
        {
            // Creates the stopwatch on first use. Stop, Reset and then Start mean each call
            // restarts timing from zero, even if the stopwatch was already running.
            if(StartAppTimer == null)
                StartAppTimer = new Stopwatch();
            
            StartAppTimer.Stop();
            StartAppTimer.Reset();
            StartAppTimer.Start();
        }

        /// <summary>
        /// Stop timer AppCanter logs
        /// </summary>
        public void StopTimeTimmer()
        {
            // Stops timing and zeroes the elapsed time. StartAppTimer must already exist. If
            // neither StartTimeTimmer nor the setter assigned it, this throws
            // NullReferenceException, and there is no catch in this method.
            StartAppTimer.Stop();
            StartAppTimer.Reset();
        }

        /// <summary>
        /// Send any log without payload to AppCenter logs
        /// </summary>
        /// <param name="level">AnalyticsLogLevel</param>
        /// <param name="title">string</param>
        public void SendLog(AnalyticsLogLevel level, string title)
        {
            try
            {
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                // This overload sends no payload, so the shared dictionary is neither cleared nor
                // used.
                _appCenterLogging.LogEvent(level, title);
            }
            catch (System.Exception ex)
            {
                // Only the message is passed on; the exception type and stack trace are not
                // logged.
                Logger.E(ex.Message);
            }

        }

        /// <summary>
        /// Send any log with desired payload to AppCenter logs
        /// </summary>
        /// <param name="level">AnalyticsLogLevel</param>
        /// <param name="title">string</param>
        /// <param name="key">string</param>
        /// <param name="value">string</param>
        public void SendLog(AnalyticsLogLevel level, string title, string key, string value)
        {
            try
            {
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                // Clearing first means only this one pair is sent. For example, SendLog(level,
                // "X", "k", "v") sends title "X" with payload {k: v}. A null key makes ContainsKey
                // throw ArgumentNullException, which the catch below logs.
                _appCenterLogDictionary.Clear();
                AddKeyValue(key, value);
                _appCenterLogging.LogEvent(level, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }

        /// <summary>
        /// Product not found event happened
        /// </summary>
        public void ProductNotFoundEvent()
        {
            try
            {
                // The flag is set before anything here can fail, so DelayedloadEvent is armed even
                // if resolving or logging below throws.
                IsProductFound = false;

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                // A null numeric OS version is sent as an empty string rather than as a null
                // value.
                AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "Product Not Found.", _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }

        /// <summary>
        /// Delayed load case event happened
        /// </summary>
        /// <param name="productCodeName">string</param>
        /// <param name="fWVersion">Version</param>
        public void DelayedloadEvent(string productCodeName, Version fWVersion)
        {
            try
            {
                // Reports only when ProductNotFoundEvent ran earlier and no delayed load has been
                // reported since. With the default value of true, this returns at once.
                if (IsProductFound)
                {
                    return;
                }

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                // Reset before the payload is built, so a failure in AddKeyValue or LogEvent still
                // disarms the flag, and the event is not sent on a later call either.
                IsProductFound = true;
                AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
                AddKeyValue("Product", productCodeName);
                // Interpolation turns the version into text through its ToString. A null fWVersion
                // gives an empty string rather than an exception.
                AddKeyValue("Current FW version", $"{fWVersion}");
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "Delayed Load.", _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }
    

        /// <summary>
        /// Social media button clicked event happened.       
        /// </summary>
        /// <param name="productCodeName">string</param>
        /// <param name="socialMedia">SOCIAL_MEDIA</param>
        public void SocialMediaEvent(string productCodeName, SOCIAL_MEDIA socialMedia)
        {
            try
            {
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                // The enum member's name, not its number, becomes the value. productCodeName is
                // added as given, so a null name goes into the payload as null.
                AddKeyValue("SocialMedia", socialMedia.ToString());
                AddKeyValue("Product", productCodeName);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "User Taps Social Media", _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }

        /// <summary>
        /// Product loaded successfully event happened
        /// </summary>
        /// <param name="product">Product</param>
        public void LaunchingProductSuccessEvent(Product product)
        {
            try
            {
                // Persistent state is resolved before the logger because the headset is stored
                // first. If that store call throws, no load-success event is sent.
                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                // The launch and connection events read this stored code name back through
                // GetLastUsedHeadset. Several of them return without logging while it gives null
                // or empty.
                PersistentState.StoreLastUsedHeadset(product.CodeName);

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                // Only Android and iOS count as mobile; any other NATIVE_PLATFORM value gives
                // false.
                bool isMobile = GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.ANDROID ||
                                GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.IOS;
                // A null code name is sent as an empty string, whereas StoreLastUsedHeadset above
                // received the raw value.
                AddKeyValue("Product", product.CodeName ?? "");
                AddKeyValue("Current FW version", $"{product.FirmwareVersion}");
                AddKeyValue("Update FW Suggested", $"{product.LatestFirmwareVersion}");
                // Uses the Version type's > operator, and the bool interpolates as "True" or
                // "False". For example, a latest version above the current one gives "True", and
                // equal versions give "False".
                AddKeyValue("Is FW Update Suggested", $"{(product.LatestFirmwareVersion > product.FirmwareVersion)}");
                AddKeyValue("OS BuildInfo", GlobalState.Instance.PlatformInfo.NumericVersion ?? "");
                AddKeyValue("Is Mobile", $"{isMobile}");
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, "User Load Success", _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// User change some settings of product
        /// Such as EQ setting, LC setting and etc.
        /// </summary>
        /// <param name="setting">IAnalyticSetting</param>
        public void ApplySettingOnProductEvent(IAnalyticSetting setting)
        {
            // This Clear and setting.GetType() sit outside any try, so a null setting throws
            // NullReferenceException to the caller, unlike most event methods. The title ends with
            // the runtime type name of the setting. SettingOnProductEvent only adds keys, so this
            // Clear is what keeps earlier keys out.
            _appCenterLogDictionary.Clear();
            string title = "Product APPLY Setting Change: " + setting.GetType().Name;
            SettingOnProductEvent(title, setting);
        }

        /// <summary>
        /// Load some settings of product
        /// Such as EQ setting, LC setting and etc.
        /// </summary>
        /// <param name="setting">IAnalyticSetting</param>
        public void LoadSettingOnProductEvent(IAnalyticSetting setting)
        {
            // Same path as ApplySettingOnProductEvent; only the word LOAD in the title differs. It
            // must also clear here because the shared helper does not.
            _appCenterLogDictionary.Clear();
            string title = "Product LOAD Setting Change: " + setting.GetType().Name;
            SettingOnProductEvent(title, setting);
        }

        /// <summary>
        /// Event happend when the app is in REDY TO CONNECT device screen
        /// (priorno to discovery)
        /// </summary>
        /// <param name="platformInfo">IPlatformInfo</param>
        public void AppConnectedFromLaunchEvent(IPlatformInfo platformInfo)
        {
            try
            {
                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                // When GetLastUsedHeadset returns null or empty, nothing is resolved or logged.
                // This event therefore only describes launches after some headset name has been
                // stored.
                string recentHeadsetName = PersistentState.GetLastUsedHeadset();

                if (string.IsNullOrEmpty(recentHeadsetName))
                    return;

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();

                string title = "APP_CONNECTED_FROM_LAUNCH";
                // These values come from the platformInfo argument, not GlobalState, and are added
                // as they are. A null HardwareDescription or NumericVersion is therefore sent as a
                // null value.
                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                AddKeyValue("Most Recent Headset Connected", recentHeadsetName);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Event happened when the app first loaded
        /// </summary>
        /// <param name="platformInfo">IPlatformInfo</param>
        public void AppLaunchedEvent(IPlatformInfo platformInfo)
        {
            try
            {
                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                // Same gate and payload as AppConnectedFromLaunchEvent; only the title differs.
                var recentHeadsetName = PersistentState.GetLastUsedHeadset();

                if (string.IsNullOrEmpty(recentHeadsetName))
                    return;

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                var title = "APP_LAUNCHED";
                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                AddKeyValue("Most Recent Headset Connected", recentHeadsetName);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Event happened when the app connected to headsets sucessfully
        /// </summary>
        /// <param name="platformInfo">IPlatformInfo</param>
        /// <param name="product">Product</param>
        public void AppLaunchedSuccessConnectionEvent(IPlatformInfo platformInfo, Product product)
        {
            try
            {
                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                // Same stored-headset gate. If no name is stored, the product's success counter
                // below is not incremented either.
                if (string.IsNullOrEmpty(PersistentState.GetLastUsedHeadset()))
                    return;
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                // Stays 0 when the product matches none of the thirteen type tests. The event is
                // then still sent with a count of "0", and no counter is stored. A null product
                // matches no is test, then product.CodeName below throws, and the catch logs it.
                var counter = 0;
                // Each branch reads, increments and stores one product's persistent counter. For
                // example, a stored 4 becomes 5, is written back, and "5" is reported. The else-if
                // chain counts the product only under the first test that matches.
                if (product is ViperPProduct)
                {
                    counter = PersistentState.GetSuccessViperPConnections().Value;
                    PersistentState.StoreSuccessViperPConnections(++counter);
                }
                else if (product is ViperXProduct)
                {
                    counter = PersistentState.GetSuccessViperXConnections().Value;
                    PersistentState.StoreSuccessViperXConnections(++counter);
                }
                else if (product is HaloXProduct)
                {
                    counter = PersistentState.GetSuccessHaloXConnections().Value;
                    PersistentState.StoreSuccessHaloXConnections(++counter);
                }
                else if (product is HaloPProduct)
                {
                    counter = PersistentState.GetSuccessHaloPConnections().Value;
                    PersistentState.StoreSuccessHaloPConnections(++counter);
                }
                else if (product is Quik7MXPRXBlackProduct)
                {
                    counter = PersistentState.GetSuccessQuick7MXPConnections().Value;
                    PersistentState.StoreSuccessQuick7MXPConnections(++counter);
                }
                else if (product is QuikMPPRXProduct)
                {
                    counter = PersistentState.GetSuccessQuick7MPPConnections().Value;
                    PersistentState.StoreSuccessQuick7MPPConnections(++counter);
                }
                else if (product is S700v2PProduct)
                {
                    counter = PersistentState.GetSuccessS700V2PConnections().Value;
                    PersistentState.StoreSuccessS700V2PConnections(++counter);
                }
                else if (product is S700v2XProduct)
                {
                    counter = PersistentState.GetSuccessS700V2XConnections().Value;
                    PersistentState.StoreSuccessS700V2XConnections(++counter);
                }
                else if (product is S700v1PProduct)
                {
                    counter = PersistentState.GetSuccessS700V1PConnections().Value;
                    PersistentState.StoreSuccessS700V1PConnections(++counter);
                }
                else if (product is S700v1XProduct)
                {
                    counter = PersistentState.GetSuccessS700V1XConnections().Value;
                    PersistentState.StoreSuccessS700V1XConnections(++counter);
                }
                else if (product is SynBudsProduct)
                {
                    counter = PersistentState.GetSuccessSynBudsConnections().Value;
                    PersistentState.StoreSuccessSynBudsConnections(++counter);
                }
                else if (product is AirPearlProduct)
                {
                    counter = PersistentState.GetSuccessAirPearlConnections().Value;
                    PersistentState.StoreSuccessAirPearlConnections(++counter);
                }
                else if (product is AirChattyProduct)
                {
                    counter = PersistentState.GetSuccessAirChattyConnections().Value;
                    PersistentState.StoreSuccessAirChattyConnections(++counter);
                }

                _appCenterLogDictionary.Clear();
                var title = "APP_LAUNCHED_SUCCESS_CONNECITONS";
                // The last-used headset is not updated by this method. It is the name already
                // checked at the top, not necessarily this product's code name.
                var recentHeadsetName = PersistentState.GetLastUsedHeadset();
                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                // The key embeds the product code name, so each product's running total appears
                // under its own key.
                AddKeyValue("Number of successful connections " + product.CodeName, $"{counter}");
                AddKeyValue("Most Recent Headset Connected", recentHeadsetName);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Event happend when the app has not been connected with a device for a certain amount of time
        /// </summary>
        /// <param name="advertisementNames">List<string> from scane callback</param>
        /// <param name="platformInfo">IPlatformInfo</param>
        /// <param name="product">Product</param>
        public void AppConnectTimeoutFromLaunchEvent(List<string> advertisementNames, IPlatformInfo platformInfo, Product product)
        {
            try
            {
                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                // Three gates are checked in order: a stored last-used headset, a non-empty scan
                // list, and a scan name matching both a known fragment and this product's BLE
                // name. If any gate fails, nothing is sent. A null list throws at Count, and the
                // catch logs it.
                if (string.IsNullOrEmpty(PersistentState.GetLastUsedHeadset()))
                    return;
                if (advertisementNames.Count == 0)
                    return;
                // Returns the fixed fragment text, not the full advertised name, so the payload
                // value is always one of the thirteen known strings.
                var deviceName = GetPairedDeviceName(advertisementNames, product);
                if (string.IsNullOrEmpty(deviceName))
                    return;
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();
                _appCenterLogDictionary.Clear();

                var title = "APP_CONNECT_TIMEOUT_FROM_LAUNCH";
                const string pairedDeviceKey = "Device type from classic pairing list";

                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                // Unlike AppConnectFailFromLauncEvent, only one matched name is reported, under
                // one fixed key.
                AddKeyValue(pairedDeviceKey, deviceName);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Usage time since the last App launch
    	/// </summary>
        /// <param name="platformInfo">IPlatformInfo</param>
        public void AppFastRelaunchEvent(IPlatformInfo platformInfo)
        {
            try
            {
                // Stops the stopwatch but does not reset it, so Elapsed holds the time since
                // StartTimeTimmer last ran. The stopwatch stays stopped until it is started again.
                // If StartAppTimer is null, this throws, and the catch drops the event.
                StartAppTimer.Stop();

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                var title = "APP_FAST_RELAUNCH";
                // Utilities.String turns the elapsed TimeSpan into the reported text; the format
                // is set there.
                var timer = Core.Utilities.Utilities.String(StartAppTimer.Elapsed);

                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                AddKeyValue("Time since last failed attempt to connect", timer);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Event happend when the app has repeatedly not been connected with a device for a certain amount of time.
        /// </summary>
        /// <param name="advertisementNames">List<string> from scane callback</param>
        /// <param name="platformInfo">IPlatformInfo</param>
        public void AppConnectTimeoutFromLaunchRepeatEvent(List<string> advertisementNames, IPlatformInfo platformInfo)
        {
            try
            {
                // Unlike the single-timeout event, this one has no stored-headset or empty-list
                // gate. An empty list just re-sends the existing non-zero unsuccessful counts. A
                // null list makes SetUnsuccessDevice throw after the dictionary was cleared, so
                // nothing is sent.
                var title = "APP_CONNECT_TIMEOUT_FROM_LAUNCH_REPEAT";

                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                // Increments the persistent unsuccessful counters first, so the values read below
                // already include this attempt. For example, a stored 2 for a product whose
                // fragment appears in one scan name is reported as 3.
                SetUnsuccessDevice(advertisementNames);

                var succesViperPCounter = PersistentState.GetUnSuccessViperPConnections().Value;
                var succesViperXcounter = PersistentState.GetUnSuccessViperXConnections().Value;
                var succesS700V1Pcounter = PersistentState.GetUnSuccessS700V1PConnections().Value;
                var succesS700V1Xcounter = PersistentState.GetUnSuccessS700V1XConnections().Value;
                var succesS700V2Pcounter = PersistentState.GetUnSuccessS700V2PConnections().Value;
                var succesS700V2Xcounter = PersistentState.GetUnSuccessS700V2XConnections().Value;
                var succesQuick7MXPcounter = PersistentState.GetUnSuccessQuick7MXPConnections().Value;
                var succesQuick7MPPcounter = PersistentState.GetUnSuccessQuick7MPPConnections().Value;
                var succesAirPearlcounter = PersistentState.GetUnSuccessAirPearlConnections().Value;
                var succesSynBudscounter = PersistentState.GetUnSuccessSynBudsConnections().Value;
                var succesAirChattycounter = PersistentState.GetUnSuccessAirChattyConnections().Value;
                var succesHaloXcounter = PersistentState.GetUnSuccessHaloXConnections().Value;
                var succesHaloPcounter = PersistentState.GetUnSuccessHaloPConnections().Value;

                // Only non-zero counters become keys. Products with no recorded failure are left
                // out of the payload rather than sent as "0".
                if (succesViperPCounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Elite SuperAmp P",
                        succesViperPCounter.ToString());
                if (succesViperXcounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Elite SuperAmp X",
                        succesViperXcounter.ToString());
                if (succesS700V1Pcounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Stealth 700 PS4",
                        succesS700V1Pcounter.ToString());
                if (succesS700V1Xcounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Stealth 700 Xbox",
                        succesS700V1Xcounter.ToString());
                if (succesS700V2Pcounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Stealth 700 G2 Playstation",
                        succesS700V2Pcounter.ToString());
                if (succesS700V2Xcounter != 0)
                    AddKeyValue("Number of Unsuccessful connections Stealth 700 G2 Xbox One",
                        succesS700V2Xcounter.ToString());
                if (succesQuick7MXPcounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections 700 Gen 2 MAX for Xbox",
                        succesQuick7MXPcounter.ToString());
                if (succesQuick7MPPcounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections 700 Gen 2 MAX for PS BLE",
                        succesQuick7MPPcounter.ToString());
                if (succesAirPearlcounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections Scout Air",
                        succesAirPearlcounter.ToString());
                if (succesSynBudscounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections SYN Buds",
                        succesSynBudscounter.ToString());
                if (succesAirChattycounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections Recon Air",
                        succesAirChattycounter.ToString());
                if (succesHaloXcounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections Stealth Pro Xbox",
                        succesHaloXcounter.ToString());
                if (succesHaloPcounter != 0)
                    AddKeyValue("Number of Unsuccessfull connections Stealth Pro PlayStation",
                        succesHaloPcounter.ToString());

                // Platform keys are added after the counters. Key order does not matter to a
                // dictionary, and distinct keys are guaranteed because AddKeyValue overwrites
                // rather than adds twice.
                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }

        /// <summary>
        /// Event happend when the app failed to connect with a device found in the scan callback
        /// </summary>
        /// <param name="advertisementNames">List<string> from scane callback</param>
        /// <param name="platformInfo">IPlatformInfo</param>
        public void AppConnectFailFromLauncEvent(List<string> advertisementNames, IPlatformInfo platformInfo)
        {
            try
            {
                // An empty scan list sends nothing. There is no stored-headset gate here; a
                // missing name is reported as "UNKNOWN" instead.
                if (advertisementNames.Count == 0)
                    return;

                if (PersistentState == null)
                    PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                var title = "APP_CONNECT_FAIL_FROM_LAUNCH";
                var recentHeadsetName = PersistentState.GetLastUsedHeadset();
                recentHeadsetName = string.IsNullOrEmpty(recentHeadsetName) ? "UNKNOWN" : recentHeadsetName;
                // The successful counters are only read here; none of them is changed.
                var succesViperPcounter = PersistentState.GetSuccessViperPConnections().Value;
                var succesViperXcounter = PersistentState.GetSuccessViperXConnections().Value;
                var succesS700V1Pcounter = PersistentState.GetSuccessS700V1PConnections().Value;
                var succesS700V1Xcounter = PersistentState.GetSuccessS700V1XConnections().Value;
                var succesS700V2Pcounter = PersistentState.GetSuccessS700V2PConnections().Value;
                var succesS700V2Xcounter = PersistentState.GetSuccessS700V2XConnections().Value;
                var succesQuick7MXPcounter = PersistentState.GetSuccessQuick7MXPConnections().Value;
                var succesQuick7MPPcounter = PersistentState.GetSuccessQuick7MPPConnections().Value;
                var succesAirPearlcounter = PersistentState.GetSuccessAirPearlConnections().Value;
                var succesSynBudscounter = PersistentState.GetSuccessSynBudsConnections().Value;
                var succesAirChattycounter = PersistentState.GetSuccessAirChattyConnections().Value;
                var succesHaloXcounter = PersistentState.GetSuccessHaloXConnections().Value;
                var succesHaloPcounter = PersistentState.GetSuccessHaloPConnections().Value;
                // The sum covers all thirteen products. For example, counts of 3 and 2 with the
                // rest at 0 give "5".
                var sumOfAllSuccessfulConnections =
                    succesViperPcounter + succesViperXcounter +
                    succesS700V1Pcounter + succesS700V1Xcounter +
                    succesS700V2Pcounter + succesS700V2Xcounter +
                    succesQuick7MPPcounter + succesQuick7MXPcounter +
                    succesAirPearlcounter +
                    succesSynBudscounter +
                    succesAirChattycounter +
                    succesHaloXcounter +
                    succesHaloPcounter;

                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                AddKeyValue("Most Recent Headset Connected", recentHeadsetName);
                AddKeyValue("Number of successful connections", sumOfAllSuccessfulConnections.ToString());

                // Keeps only advertised names containing at least one of the thirteen known
                // fragments; the rest are skipped by continue.
                foreach (var advertisementDeviceName in advertisementNames)
                {
                    if (!advertisementDeviceName.Contains("Elite SuperAmp P") &&
                        !advertisementDeviceName.Contains("Elite SuperAmp X") &&
                        !advertisementDeviceName.Contains("Stealth 700 PS4") &&
                        !advertisementDeviceName.Contains("Stealth 700 Xbox") &&
                        !advertisementDeviceName.Contains("Stealth 700 G2 Playstation") &&
                        !advertisementDeviceName.Contains("Stealth 700 G2 Xbox One") &&
                        !advertisementDeviceName.Contains("700 Gen 2 MAX for Xbox") &&
                        !advertisementDeviceName.Contains("700 Gen 2 MAX for PS BLE") &&
                        !advertisementDeviceName.Contains("Recon Air") &&
                        !advertisementDeviceName.Contains("SYN Buds") &&
                        !advertisementDeviceName.Contains("Scout Air") &&
                        !advertisementDeviceName.Contains("Stealth Pro Xbox") &&
                        !advertisementDeviceName.Contains("Stealth Pro PlayStation"))
                        continue;

                    // The full advertised name goes into both key and value. A name that appears
                    // twice in the list collapses into one entry because AddKeyValue overwrites
                    // the same key.
                    AddKeyValue("Device type from classic pairing list " + advertisementDeviceName,
                        advertisementDeviceName);
                }

                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Report the headset fw version upon fw update
        /// </summary>
        /// <param name="platformInfo">IPlatformInfo</param>
        /// <param name="product">Product</param>
        /// <param name="fwVersionBefore">Version</param>
        /// <param name="fwUpdateStatus">FW_UPDATE_STATUS</param>
        public void FirmwareUpdateEvent(IPlatformInfo platformInfo, Product product, Version fwVersionBefore,
            FW_UPDATE_STATUS fwUpdateStatus)
        {
            try
            {
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                string title;
                // Maps each listed FW_UPDATE_STATUS to a fixed title. Any other value falls to the
                // discard arm and gets the unknown-state title instead of throwing.
                title = fwUpdateStatus switch
                {
                    FW_UPDATE_STATUS.FW_START => "START_FIRMWARE_UPDATE",
                    FW_UPDATE_STATUS.FW_FAILED => "FAILED_FIRMWARE_UPDATE",
                    FW_UPDATE_STATUS.FW_INTERNET_CONNECTION_FAILED => "INTERNET_CONNECTION_FIRMWARE_UPDATE",
                    FW_UPDATE_STATUS.FW_RECONNECTION_PRODUCT => "RE_CONNECTING_PRODUCT_FIRMWARE_UPDATE",
                    FW_UPDATE_STATUS.FW_SUCCESSFULLY_COMPLETED => "SUCCESSFUL_FIRMWARE_UPDATE",
                    FW_UPDATE_STATUS.FW_BOOTING_HEADSET => "BOOTING_PRODUCT_FIRMWARE_UPDATE",
                    _ => "UNKNOWN_STATE_FIRMWARE_UPDATE"
                };

                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                AddKeyValue("OS Version", platformInfo.NumericVersion);
                AddKeyValue("Product", product.CodeName ?? "");
                AddKeyValue("FW version before update", $"{fwVersionBefore}");
                // FirmwareVersion is read from the product at call time. The "after" value is
                // whatever the product holds when this status is reported.
                AddKeyValue("FW version after update", $"{product.FirmwareVersion}");
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Private method for sending EQ,LC,... product logs
        /// </summary>
        /// <param name="title">string</param>
        /// <param name="setting">IAnalyticSetting</param>
        private void SettingOnProductEvent(string title, IAnalyticSetting setting)
        {
            // Relies on its caller to have cleared the shared dictionary; it only adds a "Value"
            // key. When the value works out empty, nothing is logged, and the dictionary is left
            // in the state the caller cleared it to.
            try
            {
                var value = string.Empty;
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                if (setting is IFloatAnalyticSetting checkFloat)
                {
                    if (checkFloat.BroadcastAnalyticValue && checkFloat.AnalyticValue != null)
                    {
                        // Float settings are reported as ten times the value, rounded by
                        // Math.Round's default round-half-to-even rule. For example, 0.42 gives
                        // 4.2 and then "4", and 0.25 gives 2.5 and then "2". A float setting with
                        // broadcasting off or a null value sends nothing.
                        value = System.Math.Round(((float)checkFloat.AnalyticValue) * 10f).ToString();
                    }
                }
                else
                {
                    // Any other setting sends its own AnalyticLogValue text when broadcasting is
                    // on. A null or empty text is treated the same as no value.
                    if (setting.BroadcastAnalyticValue)
                        value = setting.AnalyticLogValue;
                }

                if (string.IsNullOrEmpty(value))
                    return;

                AddKeyValue("Value", value);
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }
        }

        /// <summary>
        /// Private method for adding to dictionary of appcenter payload
        /// </summary>
        /// <param name="key">string</param>
        /// <param name="value">string</param>
        private void AddKeyValue(string key, string value)
        {
            // Replaces the value of an existing key instead of calling Add, which would throw on a
            // duplicate, so the last value written for a key wins. A null key still throws
            // ArgumentNullException from ContainsKey.
            if (_appCenterLogDictionary == null)
                return;

            if (_appCenterLogDictionary.ContainsKey(key))
            {
                _appCenterLogDictionary[key] = value;
            }
            else
            {
                _appCenterLogDictionary.Add(key, value);
            }
        }

        /// <summary>
        /// Private method for return the device name in scan callback list
        /// </summary>
        /// <param name="advertisementNames">List<string> from scane callback</param>
        /// <param name="product">Product</param>
        private string GetPairedDeviceName(List<string> advertisementNames, Product product)
        {
            // Stays empty when no name matches, and the caller treats empty as "send nothing".
            var deviceName = string.Empty;

            // Walks the names in list order and stops at the first name containing both a known
            // fragment and the string from Utilities.BLEName(product). Within one name, fragments
            // are tried in the order below, so that order decides which fragment is returned when
            // a name contains more than one. BLEName is called again for each check.
            foreach (var advertisementDeviceName in advertisementNames)
            {
                if (advertisementDeviceName.Contains("Elite SuperAmp P") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Elite SuperAmp P";
                    break;
                }

                if (advertisementDeviceName.Contains("Elite SuperAmp X") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Elite SuperAmp X";
                    break;
                }

                if (advertisementDeviceName.Contains("Stealth 700 G2 Playstation") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth 700 G2 Playstation";
                    break;
                }
                if (advertisementDeviceName.Contains("Stealth 700 G2 Xbox One") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth 700 G2 Xbox One";
                    break;
                }

                if (advertisementDeviceName.Contains("Stealth 700 PS4") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth 700 PS4";
                    break;
                }
                if (advertisementDeviceName.Contains("Stealth 700 Xbox") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth 700 Xbox";
                    break;
                }

                if (advertisementDeviceName.Contains("700 Gen 2 MAX for Xbox") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "700 Gen 2 MAX for Xbox";
                    break;
                }

                if (advertisementDeviceName.Contains("700 Gen 2 MAX for PS BLE") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "700 Gen 2 MAX for PS BLE";
                    break;
                }

                if (advertisementDeviceName.Contains("Scout Air") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Scout Air";
                    break;
                }

                if (advertisementDeviceName.Contains("SYN Buds") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "SYN Buds";
                    break;
                }

                if (advertisementDeviceName.Contains("Recon Air") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Recon Air";
                    break;
                }
                if (advertisementDeviceName.Contains("Stealth Pro Xbox") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth Pro Xbox";
                    break;
                }
                if (advertisementDeviceName.Contains("Stealth Pro PlayStation") &&
                    advertisementDeviceName.Contains(Utilities.BLEName(product)))
                {
                    deviceName = "Stealth Pro PlayStation";
                    break;
                }
            }

            return deviceName;
        }

        /// <summary>
        /// Private method for setting unsuccessful device connection counter
        /// </summary> 
        /// <param name="advertisementNames">List<string> from scane callback</param>
        private void SetUnsuccessDevice(List<string> advertisementNames)
        {
            // Resolves persistent state itself, so it works even when called before any other
            // method has resolved it.
            if (PersistentState == null)
                PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();

            // Each name is checked against all thirteen fragments with independent if statements.
            // A name containing several fragments raises several counters, and a name listed twice
            // raises its counter twice. For example, three scan names, two of which contain the
            // same fragment, raise that product's counter by 2. Each raise reads the counter, adds
            // one and stores it.
            foreach (var advertisementDeviceName in advertisementNames)
            {
                if (advertisementDeviceName.Contains("Elite SuperAmp P"))
                {
                    var count = PersistentState.GetUnSuccessViperPConnections().Value;
                    PersistentState.StoreUnSuccessViperPConnections(++count);
                }

                if (advertisementDeviceName.Contains("Elite SuperAmp X"))
                {
                    var count = PersistentState.GetUnSuccessViperXConnections().Value;
                    PersistentState.StoreUnSuccessViperXConnections(++count);
                }

                if (advertisementDeviceName.Contains("Stealth 700 PS4"))
                {
                    var count = PersistentState.GetUnSuccessS700V1PConnections().Value;
                    PersistentState.StoreUnSuccessS700V1PConnections(++count);
                }
                if (advertisementDeviceName.Contains("Stealth 700 Xbox"))
                {
                    var count = PersistentState.GetUnSuccessS700V1XConnections().Value;
                    PersistentState.StoreUnSuccessS700V1XConnections(++count);
                }

                if (advertisementDeviceName.Contains("Stealth 700 G2 Playstation"))
                {
                    var count = PersistentState.GetUnSuccessS700V2PConnections().Value;
                    PersistentState.StoreUnSuccessS700V2PConnections(++count);
                }
                if (advertisementDeviceName.Contains("Stealth 700 G2 Xbox One"))
                {
                    var count = PersistentState.GetUnSuccessS700V2XConnections().Value;
                    PersistentState.StoreUnSuccessS700V2XConnections(++count);
                }

                if (advertisementDeviceName.Contains("700 Gen 2 MAX for Xbox"))
                {
                    var count = PersistentState.GetUnSuccessQuick7MXPConnections().Value;
                    PersistentState.StoreUnSuccessQuick7MXPConnections(++count);
                }

                if (advertisementDeviceName.Contains("700 Gen 2 MAX for PS BLE"))
                {
                    var count = PersistentState.GetUnSuccessQuick7MPPConnections().Value;
                    PersistentState.StoreUnSuccessQuick7MPPConnections(++count);
                }


                if (advertisementDeviceName.Contains("Scout Air"))
                {
                    var count = PersistentState.GetUnSuccessAirPearlConnections().Value;
                    PersistentState.StoreUnSuccessAirPearlConnections(++count);
                }

                if (advertisementDeviceName.Contains("SYN Buds"))
                {
                    var count = PersistentState.GetUnSuccessSynBudsConnections().Value;
                    PersistentState.StoreUnSuccessSynBudsConnections(++count);
                }

                if (advertisementDeviceName.Contains("Recon Air"))
                {
                    var count = PersistentState.GetUnSuccessAirChattyConnections().Value;
                    PersistentState.StoreUnSuccessAirChattyConnections(++count);
                }
                if (advertisementDeviceName.Contains("Stealth Pro Xbox"))
                {
                    var count = PersistentState.GetUnSuccessHaloXConnections().Value;
                    PersistentState.StoreUnSuccessHaloXConnections(++count);
                }
                if (advertisementDeviceName.Contains("Stealth Pro PlayStation"))
                {
                    var count = PersistentState.GetUnSuccessHaloPConnections().Value;
                    PersistentState.StoreUnSuccessHaloPConnections(++count);
                }
            }
        }
        /// <summary>
        /// Sends a titled event for a software update status, with a fixed title for each listed
        /// status and a fallback for any other value. Failures are caught and passed to Logger.E,
        /// as in the other event methods.
        /// </summary>
        public void SoftwareUpdateEvent(IPlatformInfo platformInfo, SW_UPDATE_STATUS swUpdateStatus)
        {
            try
            {
                if (_appCenterLogging == null)
                    _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

                _appCenterLogDictionary.Clear();
                string title;
                // Only the four listed statuses have their own title; any other value falls to the
                // discard arm.
                title = swUpdateStatus switch
                {
                    SW_UPDATE_STATUS.SW_START => "START_SOFTWARE_UPDATE",
                    SW_UPDATE_STATUS.SW_FAILED => "FAILED_SOFTWARE_UPDATE",
                    SW_UPDATE_STATUS.SW_INTERNET_CONNECTION_FAILED => "INTERNET_CONNECTION_SOFTWARE_UPDATE",
                    SW_UPDATE_STATUS.SW_SUCCESSFULLY_COMPLETED => "SUCCESSFUL_SOFTWARE_UPDATE",
                    _ => "UNKNOWN_STATE_FIRMWARE_UPDATE"
                };

                AddKeyValue("Device Type", platformInfo.HardwareDescription);
                // The value is the enum member name of the same status that chose the title.
                AddKeyValue("SW version priority", $"{swUpdateStatus}");
                _appCenterLogging.LogEvent(AnalyticsLogLevel.Info, title, _appCenterLogDictionary);
            }
            catch (System.Exception ex)
            {
                Logger.E(ex.Message);
            }

        }
    }
}
