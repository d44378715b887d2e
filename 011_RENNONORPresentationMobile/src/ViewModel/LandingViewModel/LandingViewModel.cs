/*
 * Drives the landing screen through its checks and the search for a headset. CheckPermissions
 * tests Bluetooth, then either treats iOS as accepted or walks Android through the informative
 * dialog and the permission prompt; each failure shows an error panel, and each success sets
 * _hasTurnOnSettings and calls Start again. On that second pass Start resets the view, arms a
 * 15-second not-found timer and either takes an already available product or starts discovery. The
 * first product reported is loaded with this view model's load handlers attached: success resigns
 * the screen with it, failure searches again. An Elite800RXProduct instead pauses the search
 * behind a notice whose buttons call Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.UnsupportedProducts.Elite800;
using RENNONOR.Core.Services.ClassicBluetoothStatus;
using RENNONOR.Core.Services.DevicePermissions;
using RENNONOR.Core.Services.Market;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Storage;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel
{
    /// <summary>
    /// The first screen: checks Bluetooth, location and the permissions, searches for a headset
    /// through the product manager, loads the first one that becomes available and then hands it
    /// to the app's home screen.
    /// </summary>
    public class LandingViewModel : MobileBaseViewModel
    {
        #region constants

        /// <summary>
        /// Interval of the one-shot System.Timers.Timer armed by ResetNotFoundAlertTimer, which
        /// counts in milliseconds, so 15000 means the not-found state is shown 15 seconds after the
        /// search starts.
        /// </summary>
        public const double NOT_FOUND_ALERT_DELAY = 15000;

        public const double DELAY = 5000;

        /// <summary>
        /// VerifyEasterEggAccess compares the tap counter with this value and sets the counter back
        /// to 0 once it is reached, so the log prompt can come again after five more taps.
        /// </summary>
        private const int EASTEREGG_COUNT = 5;

        // magic number: 5 easter eggs after product not found --> request to send api logs

        #endregion

        #region properties

        protected Product Product { get; set; }

        /// <summary>
        /// Last permission result seen on Android. It starts as Denied, is set by
        /// CheckAndroidPermissions, becomes PermanentlyDenied when the app settings are opened and
        /// goes back to Denied once a product is taken.
        /// </summary>
        public SL_PERMISSION_TYPE AndroidSLPermissionType { get; set; } = SL_PERMISSION_TYPE.Denied;

        #endregion

        #region private properties

        /// <summary>
        /// Source of the Bluetooth and location state. The constructor wires its StateChange event
        /// to AppAuthorizationStatusChange.
        /// </summary>
        private IConnectivitySettingsService _connectivitySettings;

        private IPermissionsManagerService _permissionsManager;

        /// <summary>
        /// Resolved lazily, only when the Elite 800 notice is accepted on Android.
        /// </summary>
        private IMarketService _marketService;

        /// <summary>
        /// Holds the stored "don't show again" choice for the Elite 800 notice.
        /// </summary>
        private IPersistentState _persistentState;

        /// <summary>
        /// The unsupported Elite 800 the product manager last reported, if any.
        /// </summary>
        private Product _e800Product;

        /// <summary>
        /// Selects the branch Start takes. It is true once the checks have passed. Every error
        /// method clears it, and so does taking a product, so the next Start runs CheckPermissions
        /// again.
        /// </summary>
        private bool _hasTurnOnSettings;

        private bool _hasCallStartDiscovery;

        /// <summary>
        /// True once either button of the Elite 800 notice has been pressed. IsE800Present then
        /// stops showing the notice until OnProductFound clears the flag.
        /// </summary>
        private bool _isE800AlertDialogShowed;

        /// <summary>
        /// Set when the informative location dialog is acknowledged. CheckPermissions then goes on
        /// to the system prompt even while the platform still reports the permissions as not
        /// accepted.
        /// </summary>
        private bool _isDroidLocationDialogAccepted;

        /// <summary>
        /// True from the not-found timeout until ResetErrors runs or a product is found. Only while
        /// it holds do easter-egg taps count.
        /// </summary>
        private bool _isProductNotFound;

        /// <summary>
        /// Easter-egg tap counter. ResetErrors does not clear it, so taps add up across separate
        /// not-found periods.
        /// </summary>
        protected int _easterEgg;

        #endregion

        #region constructors

        /// <summary>
        /// Services are resolved here, before any event can arrive. The StateChange subscription
        /// means system Bluetooth and location changes reach AppAuthorizationStatusChange for as
        /// long as this view model lives. The analytics timer started here is stopped in
        /// OnProductFound.
        /// </summary>
        public LandingViewModel() : base()
        {
            _connectivitySettings = DependencyService.Get<IConnectivitySettingsService>();
            _permissionsManager = DependencyService.Get<IPermissionsManagerService>();
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
            _connectivitySettings.StateChange += AppAuthorizationStatusChange;
            // Shown as the version string followed by the build string in parentheses.
            AppVersionBuildNumber =
                $"{GlobalState.Instance.BuildInfo.VersionString} ({GlobalState.Instance.BuildInfo.BuildString})";
            AnalyticsLogging.StartTimeTimmer();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Entry point both on first show and after each accepted check. On the first call
        /// _hasTurnOnSettings is false, so only CheckPermissions runs. Its accepted paths set the
        /// flag and call Start again, and that call takes the else branch. Each call also raises
        /// logging to TRACE.
        /// </summary>
        public override async System.Threading.Tasks.Task Start()
        {
            Logger.Instance.Level = LoggerLevel.TRACE;
            Logger.D("");
            _hasCallStartDiscovery = false;
            // Runs before either branch, so a stale error panel or not-found flag never survives a
            // restart.
            ResetErrors();
            if (!_hasTurnOnSettings)
            {
                await CheckPermissions(false);
            }
            else
            {
                // e800 true then no reconnect.
                if (IsE800Present())
                {
                    // The notice is now shown and discovery is stopped. Each notice button calls
                    // Start again once it is answered.
                    return;
                }

                Logger.D("");
                await base.Start();
                // Passing false keeps Product. The status reads "searching" and the not-found
                // timer is armed again from zero.
                ResetState(false);
                // base.Start has registered for the product manager's events, so no product that
                // discovery reports is missed. This also resumes the search after the E800 notice.
                PrerequisitesMet(false);
            }
        }

        /// <summary>
        /// Passes the result to the base class to leave the screen, then forgets the product so a
        /// later Start searches from scratch. Only a NullReferenceException or a
        /// HardwareConnectionException is caught; any other exception propagates to the caller.
        /// </summary>
        protected override void Resign(ViewModelResults results)
        {
            try
            {
                base.Resign(results);
                Product = null;
                Logger.D("");
            }
            catch (Exception resignException) when (resignException is NullReferenceException || resignException is HardwareConnectionException)
            {
                // On those failures the message is logged, sent to analytics and followed by a
                // condensed log submission. The screen then stays where it is and runs the checks
                // again.
                Logger.Error(resignException.Message);
                RENNONORLocator.Instance.Resolve<IAnalyticsLogger>().SendLog(AnalyticsLogLevel.Error,
                    "Error BaseViewModel().Resign() - " + resignException.Message);
                Logger.SubmitCondensedLog();
                Product = null;
                // Resign is synchronous, so the permission check is queued on the main thread
                // instead of awaited. The check can open a dialog or start discovery, and both can
                // complete after Resign returns.
                Device.BeginInvokeOnMainThread(async () => { await CheckPermissions(true); });
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Takes only the first product: while Product is set, any later one is ignored.
        /// PrerequisitesMet also reaches this method directly for a product that is already
        /// available.
        /// </summary>
        protected override void OnProductAvailable(Product product)
        {
            Logger.D($"{product}");
            if (Product == null)
            {
                ClearAlertDialog();
                OnProductFound(product);
                // Resetting the Android permission state and the checks flag makes the next Start
                // on this view model go through CheckPermissions again.
                AndroidSLPermissionType = SL_PERMISSION_TYPE.Denied;
                _hasTurnOnSettings = false;
            }
            else
            {
                // we already a product for some reason
                Logger.W("LandingViewModel already has a product.  Ignoring newly connected product.");
            }
        }

        protected override void OnProductUnavailable(Product product)
        {
            Logger.D($"{product}");
            AnalyticsLogging.StartTimeTimmer();
            ClearAlertDialog();
            // Products are matched by ProductIdentifier, so a different object for the same
            // headset still matches. A null Product means nothing was being loaded, and nothing is
            // reset.
            if (Product != null && product.ProductIdentifier == Product.ProductIdentifier)
            {
                Logger.I("Previously found product has disconnected.");
                UnregisterProductLoadCallbacks(Product);
                ResetState(true);
            }
        }

        /// <summary>
        /// An unsupported headset was found. Only the Elite 800 is answered: its own app is
        /// offered instead of loading it.
        /// </summary>
        protected override void OnUnsupportedProductAvailable(Product product)
        {
            // The base handler runs first. IsE800Present then shows the notice unless the stored
            // choice or an earlier answer suppresses it; its return value is not needed here.
            base.OnUnsupportedProductAvailable(product);
            if (product is Elite800RXProduct)
            {
                _e800Product = product;
                IsE800Present();
            }
        }

        /// <summary>
        /// forceDiscovery is only logged: the product manager always starts a fresh scan. A product
        /// that is already available goes straight down the connected path and no scan is started.
        /// </summary>
        public void PrerequisitesMet(bool forceDiscovery)
        {
            Logger.D($"[{GetType().Name}] PrerequisitesMet(), forceDiscovery: {forceDiscovery}");
            // Only the first available product is considered. An empty list falls through to
            // discovery.
            Product availableProduct = ProductManager.AvailableProducts.FirstOrDefault();
            if (availableProduct != null)
            {
                Logger.D("Found already connected product.");
                OnProductAvailable(availableProduct);
            }
            else
            {
                Logger.D("No already connected product.");
                // With background disconnect enabled, discovery starts only while the app is in
                // the foreground; otherwise no scan is started here.
                if ((!Configuration.EnableBackgroundDisconnect) || GlobalState.Instance.IsAppInForeground)
                {
                    Logger.D("Starting discovery...");
                    ProductManager.StartDiscovery();
                }
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, which shows its error panel.
        /// Bluetooth comes first, then the platform-specific permission step; the path that passes
        /// ends in Start.
        /// </summary>
        public async System.Threading.Tasks.Task CheckPermissions(bool forceDiscovery)
        {
            Logger.T();
            ResetErrors();
            // Unknown (null) counts as off.
            bool isBluetoothOn = _connectivitySettings.IsBluetoothOn() == true;
            // Both sources must report Bluetooth as on; either one reporting off shows the
            // Bluetooth error.
            var bluetoothStatus = _connectivitySettings.BluetoothStatus;

            if (!isBluetoothOn || bluetoothStatus == BLUETOOTH_STATUS.BLUETOOTH_OFF)
            {
                BluetoothConnectionError();
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // Calls the state-change handler directly with ACCEPT, which sets the flags
                    // and runs Start. Because the handler is async void, this method does not wait
                    // for that search to begin.
                    AppAuthorizationStatusChange(APP_AUTHORIZATION.ACCEPT);
                }
                else
                {
                    // The informative dialog comes before the system prompt only until the user
                    // acknowledges it. After that, later calls go straight to CheckSLPermissions.
                    if (!_permissionsManager.ArePermissionsAccepted() && !_isDroidLocationDialogAccepted)
                    {
                        ShowInformativeLocationPermissionDialog();
                    }
                    else
                    {
                        await CheckSLPermissions(forceDiscovery);
                    }
                }
            }
        }

        /// <summary>
        /// With location off, this returns without showing anything. In this class the location
        /// error panel comes only from the LOCATION_OFF state change.
        /// </summary>
        private async System.Threading.Tasks.Task CheckSLPermissions(bool forceDiscovery)
        {
            Logger.T("CheckSLPermissions()");
            if (_connectivitySettings.IsLocationOn())
            {
                // The platform prompt's result is awaited on every platform but acted on only for
                // Android.
                var permissionType = await _permissionsManager.AskPermissionsAsync();
                if (Device.RuntimePlatform == Device.Android)
                {
                    // process permission type only for Android (for now);
                    await CheckAndroidPermissions(permissionType, forceDiscovery);
                }
            }
        }

        /// <summary>
        /// Both kinds of denial show the same permission error and clear _hasTurnOnSettings through
        /// PermissionsRequiredError; they differ only in the stored AndroidSLPermissionType. Any
        /// other value leaves the state unchanged.
        /// </summary>
        private async System.Threading.Tasks.Task CheckAndroidPermissions(SL_PERMISSION_TYPE permissionType,
            bool forceDiscovery)
        {
            Logger.D($"permissionType: {permissionType}");
            switch (permissionType)
            {
                case SL_PERMISSION_TYPE.Granted: //start processing the search
                    // _hasTurnOnSettings is set first, so the Start call that follows takes its
                    // else branch: it resets the UI state and the timer and starts the search,
                    // without checking permissions again.
                    _hasTurnOnSettings = true;
                    AndroidSLPermissionType = permissionType;
                    _hasCallStartDiscovery = true;

                    await Start();
                    break;
                case SL_PERMISSION_TYPE.Denied:
                    AndroidSLPermissionType = permissionType;
                    PermissionsRequiredError();
                    break;
                case SL_PERMISSION_TYPE.PermanentlyDenied: // show error message
                    AndroidSLPermissionType = permissionType;
                    PermissionsRequiredError();
                    break;
            }
        }

        /// <summary>
        /// Declared async void because it is an event handler, so an exception from Start cannot
        /// reach the code that raised the event. Turning Bluetooth or location on only hides the
        /// errors here. The checks are rerun by the Turn…On commands.
        /// </summary>
        private async void AppAuthorizationStatusChange(APP_AUTHORIZATION appAuthorization)
        {
            Logger.D($"AppAuthorizationStatusChange: {appAuthorization}");
            switch (appAuthorization)
            {
                case APP_AUTHORIZATION.BLUETOOTH_ON:
                    ResetErrors();
                    break;
                case APP_AUTHORIZATION.BLUETOOTH_OFF:
                    BluetoothConnectionError();
                    break;
                case APP_AUTHORIZATION.LOCATION_ON:
                    ResetErrors();
                    break;
                case APP_AUTHORIZATION.LOCATION_OFF:
                    SLConnectionError();
                    break;
                case APP_AUTHORIZATION.ACCEPT:
                    // As on the Android granted path, Start then searches.
                    _hasTurnOnSettings = true;
                    _hasCallStartDiscovery = true;
                    await Start();
                    break;
                // iOS case; 
                case APP_AUTHORIZATION.UNKNOWN:
                    PermissionsRequiredError();
                    break;
            }
        }

        /// <summary>
        /// The three error methods share one pattern. Each clears _hasTurnOnSettings so the next
        /// Start checks again, shows exactly one of the Bluetooth, SL and permission flags, hides
        /// the settings button and fills the shared error title and body.
        /// </summary>
        private void BluetoothConnectionError()
        {
            Logger.W("BluetoothConnectionError()");
            _hasTurnOnSettings = false;
            IsSLErrorVisible = false;
            IsPermissionErrorVisible = false;
            IsShowSettingsVisible = false;
            IsBluetoothErrorVisible = true;
            ShowErrorMessage(Localized.AllowBluetoothAccess, Localized.BluetoothRequired);
        }

        private void SLConnectionError()
        {
            Logger.W("ServiceLocationConnectionError()");
            _hasTurnOnSettings = false;
            IsBluetoothErrorVisible = false;
            IsPermissionErrorVisible = false;
            IsShowSettingsVisible = false;
            IsSLErrorVisible = true;
            // Unlike the Bluetooth error, this title and body are literal strings rather than
            // Localized entries.
            ShowErrorMessage("Service Location Required", "Service Location is required to use this app.");
        }

        private void PermissionsRequiredError()
        {
            Logger.W("PermissionsRequiredError()");
            _hasTurnOnSettings = false;
            IsBluetoothErrorVisible = false;
            IsSLErrorVisible = false;
            IsShowSettingsVisible = false;
            IsPermissionErrorVisible = true;
            ShowErrorMessage("Permissions Required", "Bluetooth permissions are required to use this app.");
        }

        // hide errors
        private void ClearErrors(string statusText)
        {
            // Switches the page from the error panel back to the progress view, with progress at
            // zero and the given status text. It is used for both the searching and the loading
            // state.
            Progress = 0;
            IsProgressVisible = true;
            IsStatusTextVisible = true;
            IsErrorVisible = false;
            IsShowSettingsVisible = false;
            StatusText = statusText;
        }

        private void ResetState(bool productReset)
        {
            // Only the disconnect path passes true; Start passes false so the current Product is
            // kept.
            if (productReset)
            {
                Product = null;
            }

            IsShowSettingsVisible = false;
            // The error labels are preset to the connection error and "device not found" texts,
            // ready for the not-found timeout.
            ErrorLabelTitle = Localized.ConnectionError;
            ErrorLabelDescription = Localized.DeviceNotFound;
            ClearErrors(Localized.SearchingForDevice);
            ResetNotFoundAlertTimer();
        }

        private void ResetNotFoundAlertTimer()
        {
            // StopNotFoundAlertTimer always leaves the property null, so the check below always
            // creates a new timer and exactly one Elapsed handler is attached.
            StopNotFoundAlertTimer();
            if (NotFoundAlertTimer == null)
            {
                NotFoundAlertTimer = new Timer();
            }

            NotFoundAlertTimer.Interval = NOT_FOUND_ALERT_DELAY;
            NotFoundAlertTimer.Elapsed += OnNotFoundAlertTimerFired;
            // AutoReset false makes the timer fire once per arming.
            NotFoundAlertTimer.AutoReset = false;
            NotFoundAlertTimer.Enabled = true;
            NotFoundAlertTimer.Start();
        }

        private void ResetErrors()
        {
            // Hides every error flag and empties the error text. It also resets progress and ends
            // the not-found state, but leaves the status text and the progress visibility
            // unchanged.
            IsErrorVisible = false;
            IsBluetoothErrorVisible = false;
            IsSLErrorVisible = false;
            IsPermissionErrorVisible = false;
            IsPermissionErrorVisible = false;
            IsShowSettingsVisible = false;
            Progress = 0;
            ErrorTitle = string.Empty;
            ErrorBody = string.Empty;
            _isProductNotFound = false;
        }

        private void StopNotFoundAlertTimer()
        {
            // Does nothing when no timer exists. Otherwise it stops the timer, detaches the
            // handler and drops the reference.
            if (NotFoundAlertTimer != null)
            {
                NotFoundAlertTimer.Stop();
                NotFoundAlertTimer.Elapsed -= OnNotFoundAlertTimerFired;
                NotFoundAlertTimer = null;
            }
        }

        private void ShowErrorMessage(string title, string body)
        {
            // Error visibility drives the rest: with IsErrorVisible true, progress and status text
            // are hidden.
            IsErrorVisible = true;
            Progress = 0;
            IsProgressVisible = !IsErrorVisible;
            IsStatusTextVisible = IsProgressVisible;
            ErrorTitle = title;
            ErrorBody = body;
        }

        private void ShowGeneralErrorMessage(string body)
        {
            // Not-found variant of the error view. Unlike ShowErrorMessage, it keeps progress and
            // status text visible, shows the settings button and leaves ErrorTitle unchanged, so
            // StatusText carries the not-found message next to the error panel.
            IsShowSettingsVisible = true;
            IsErrorVisible = true;
            IsPermissionErrorVisible = false;
            Progress = 0;
            IsProgressVisible = true;
            IsStatusTextVisible = IsProgressVisible;
            ErrorBody = body;
        }

        // not found timer fired
        protected void OnNotFoundAlertTimerFired(object source, ElapsedEventArgs e)
        {
            Logger.T();
            // Marks the not-found state, turns the status into the could-not-find message and
            // sends the analytics events. The paired-device names and the platform info are
            // attached to the events.
            _isProductNotFound = true;

            List<string> mobilePairedDevices;
            // The paired-devices service is resolved on first use and then kept.
            if (ClassicBluetoothHDStatusManager == null)
                ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManagerService>();

            mobilePairedDevices = ClassicBluetoothHDStatusManager.GetPairedDevicesNames();

            var platformInfo = GlobalState.Instance.PlatformInfo;

            StatusText = Localized.CouldNotFindDeviceError;
            // The body is empty because the message is carried by StatusText.
            ShowGeneralErrorMessage(string.Empty);

            AnalyticsLogging.ProductNotFoundEvent();

            AnalyticsLogging.AppFastRelaunchEvent(GlobalState.Instance.PlatformInfo);

            //7.1 Launch app - connect fail + repeat	BT device
            AnalyticsLogging.AppConnectTimeoutFromLaunchRepeatEvent(mobilePairedDevices, platformInfo);
            //7 Launch app - connect fail	        BT device
            AnalyticsLogging.AppConnectFailFromLauncEvent(mobilePairedDevices, platformInfo);
        }

        private void OnProductFound(Product product)
        {
            // Order matters here. Discovery and the not-found timer stop before the load, so no
            // timeout or second product interrupts it. The handlers are attached before Load is
            // called, so a result raised during the call still reaches this view model.
            Logger.I("OnProductFound: " + product.CodeName);

            // Cleared so that a later Elite 800 report can show the notice again.
            _isE800AlertDialogShowed = false;

            AnalyticsLogging.DelayedloadEvent(product.CodeName, product.FirmwareVersion);

            ProductManager.StopDiscovery();
            StopNotFoundAlertTimer();
            AnalyticsLogging.StopTimeTimmer();
            ClearErrors(Localized.LoadingDevice);
            _isProductNotFound = false;
            Product = product;
            RegisterProductLoadCallbacks(Product);
            Product.Load(false);
        }

        /// <summary>
        /// The product reports the end of its load through these; removing before adding keeps a
        /// single handler of this view model however often the product is loaded.
        /// </summary>
        private void RegisterProductLoadCallbacks(Product product)
        {
            UnregisterProductLoadCallbacks(product);
            product.Loaded += OnProductLoadCompleted;
            product.LoadFailed += OnProductLoadFailed;
        }

        private void UnregisterProductLoadCallbacks(Product product)
        {
            product.Loaded -= OnProductLoadCompleted;
            product.LoadFailed -= OnProductLoadFailed;
        }

        private async System.Threading.Tasks.Task VerifyEasterEggAccess()
        {
            // Outside the not-found state, taps are ignored and not counted.
            if (!_isProductNotFound)
            {
                return;
            }

            // Example: taps one to four take the counter from 1 to 4. The fifth tap reaches 5,
            // which meets EASTEREGG_COUNT, so the counter goes back to 0 and the prompt asking to
            // send the log is awaited.
            _easterEgg++;
            if (_easterEgg >= EASTEREGG_COUNT)
            {
                _easterEgg = 0;
                await Logger.AskSendLog();
            }
        }

        private bool IsE800Present()
        {
            // Returns true only when it has just shown the notice: no stored "don't show again"
            // choice, no earlier answer, and an Elite 800 reported. Any exception is logged and
            // treated as not present, so Start goes on with the search.
            try
            {
                // if the stored "don't show again" choice is true then skip the E800 test.
                if (_persistentState.GetShowE800AlertDialog() == true)
                {
                    return false;
                }

                if (_isE800AlertDialogShowed)
                {
                    return false;
                }
                else
                {
                    if (_e800Product == null)
                    {
                        return false;
                    }
                    else
                    {
                        // The product manager has reported an Elite 800 that the notice has not
                        // answered yet.
                        ShowElite800Message();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.E("IsE800Present() " + ex.Message);
                return false;
            }
        }

        private void ShowElite800Message()
        {
            // Builds the notice but shows it through a one-shot 1.5-second timer rather than at
            // once. It also stops discovery and the not-found timer, so the search waits for the
            // user's answer.
            Logger.D("ShowElite800Message()");

            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            // The checkbox is the "don't show again" choice; both buttons receive its state.
            // ReSharper disable all
            CustomAlertDialogs.BuildSwitchAlertDialog(Localized.Elite800,
                GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.IOS ? Localized.iOSE800Update : Localized.DroidE800Update,
                Localized.DontShowAgain,
                Localized.AudioHub,
                Localized.Dismiss,
                async param => { await E800AlertDialogOkAction(param); },
                async param => { await E800AlertDialogCancelAction(param); });

            // A timer that is already running is left alone, so repeated reports within 1.5
            // seconds lead to a single Show. Removing the handler before adding it keeps it
            // attached once even though the timer is reused.
            if (E800FoundAlertTimer == null || !E800FoundAlertTimer.Enabled)
            {
                if (E800FoundAlertTimer == null)
                {
                    E800FoundAlertTimer = new Timer(1500);
                }

                E800FoundAlertTimer.AutoReset = false;
                E800FoundAlertTimer.Elapsed -= E800FoundAlertTimerFired;
                E800FoundAlertTimer.Elapsed += E800FoundAlertTimerFired;
                E800FoundAlertTimer.Enabled = true;
            }

            ProductManager.StopDiscovery();
            StopNotFoundAlertTimer();
        }

        private void E800FoundAlertTimerFired(object source, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed off the UI thread here, since no
            // SynchronizingObject is set, so the dialog is shown on the main thread. Disabling the
            // timer lets the next notice start it again.
            Device.BeginInvokeOnMainThread(() => { CustomAlertDialogs.Show(); });
            E800FoundAlertTimer.Enabled = false;
        }

        /// <summary>
        /// Created once and reused afterwards. Its Enabled flag tells ShowElite800Message whether a
        /// notice is already pending.
        /// </summary>
        Timer E800FoundAlertTimer { get; set; }

        private async System.Threading.Tasks.Task E800AlertDialogOkAction(bool dontShowAgain)
        {
            // Both buttons first mark the notice as answered and forget the Elite 800, so the
            // Start at the end does not show it again.
            _isE800AlertDialogShowed = true;
            _e800Product = null;

            // Only a checked box is stored; false is never written, so an earlier stored true
            // stays.
            if (dontShowAgain)
            {
                _persistentState.StoreShowE800AlertDialog(dontShowAgain);
            }

            // On Android the store page is opened through the market service; on any other
            // platform the link is opened with the launcher.
            if (GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.ANDROID)
            {
                if (_marketService == null)
                {
                    _marketService = DependencyService.Get<IMarketService>();
                }

                _marketService.OpenMarket();
            }
            else
            {
                await Launcher.OpenAsync(Localized.GetAudioHubLink);
            }

            // Runs only after the store or link call completes. _hasTurnOnSettings decides whether
            // this rechecks permissions or resumes the search.
            await Start();
        }

        private async System.Threading.Tasks.Task E800AlertDialogCancelAction(bool dontShowAgain)
        {
            _isE800AlertDialogShowed = true;
            _e800Product = null;
            if (dontShowAgain)
            {
                _persistentState.StoreShowE800AlertDialog(dontShowAgain);
            }

            await Start();
        }

        private void ShowInformativeLocationPermissionDialog()
        {
            Logger.D("ShowInformativeLocationPermissionDialog()");
            // The push is not awaited (Show is async void), so this method returns before the
            // dialog is shown. The title is the app's name.
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            CustomAlertDialogs.BuildSimpleDialog(DependencyService.Get<IConstants>().AppName,
                Localized.DroidInformativeLocationPermission,
                Localized.OK,
                true,
                null,
                async param => { await LocationAlertDialogOkAction(); });
            CustomAlertDialogs.Show();
        }

        /// <summary>
        /// Drops the callbacks of whatever dialog this screen prepared, so a stale dialog cannot act
        /// on a product that has come or gone.
        /// </summary>
        private void ClearAlertDialog()
        {
            if (CustomAlertDialogs == null)
            {
                return;
            }

            CustomAlertDialogs.ClearAlertDialogActions();
        }

        private async System.Threading.Tasks.Task LocationAlertDialogOkAction()
        {
            // Marked first, so any later CheckPermissions skips the dialog. CheckSLPermissions
            // then goes directly to the location check and the system prompt.
            _isDroidLocationDialogAccepted = true;
            await CheckSLPermissions(false);
        }

        /// <summary>
        /// Raised by the product when its load has finished. This screen stops listening to the
        /// product's loads, since later ones (an update retry) belong to other screens.
        /// </summary>
        public void OnProductLoadCompleted(
            Product product,
            Core.Products.Version runningFWVersion,
            Core.Products.Version latestFWVersion,
            FW_RELEASE_PRIORITY fwReleasePriority,
            ReleaseNotes fwReleaseNotes,
            bool forUpdateRetry)
        {
            UnregisterProductLoadCallbacks(product);
            // Progress is set to 1 to show completion before the screen resigns.
            Progress = 1;
            // The latest firmware version reported by the load is stored on the product object
            // itself.
            product.LatestFirmwareVersion = latestFWVersion;
            Logger.I($"OnProductLoadCompleted(): {latestFWVersion}, {fwReleaseNotes}");
            // print all results here
            Logger.D("product: " + product.CodeName);
            Logger.D($"runningFWVersion: {runningFWVersion}\n" );
            Logger.D($"latestFWVersion: {latestFWVersion}\n");
            Logger.D($"fwReleasePriority: {fwReleasePriority}\n");
            Logger.D($"fwReleaseNotes: {fwReleaseNotes}\n");

            // The result carries the view model's own Product rather than the argument; Resign
            // then clears Product.
            ViewModelResults landingViewModelResults = new ViewModelResults(Product);
            Resign(landingViewModelResults);
        }

        /// <summary>
        /// Raised by the product when its load failed; also called by the base view model, with no
        /// error, when the product is unloaded while this screen is showing.
        /// </summary>
        public void OnProductLoadFailed(Product product, Error error, bool forUpdateRetry)
        {
            UnregisterProductLoadCallbacks(product);
            Logger.I($"OnProductLoadFailed(), product: {product.GetType().Name}, error: {error}");
            // In the foreground the search resumes through PrerequisitesMet; in the background
            // nothing is restarted here.
            if (GlobalState.Instance.IsAppInForeground)
            {
                PrerequisitesMet(false);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each bindable property below stores its value and raises PropertyChanged on every set,
        /// even when the value has not changed.
        /// </summary>
        private float _progress;

        public virtual float Progress
        {
            get { return _progress; }

            set
            {
                _progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        private bool _isProgressVisible;

        public virtual bool IsProgressVisible
        {
            get { return _isProgressVisible; }

            set
            {
                _isProgressVisible = value;
                OnPropertyChanged(nameof(IsProgressVisible));
            }
        }

        private string _appVersionBuildNumber;

        public virtual string AppVersionBuildNumber
        {
            get { return _appVersionBuildNumber; }

            set
            {
                _appVersionBuildNumber = value;
                OnPropertyChanged(nameof(AppVersionBuildNumber));
            }
        }

        private string _statusText;

        public virtual string StatusText
        {
            get { return _statusText; }

            set
            {
                _statusText = value;
                OnPropertyChanged(nameof(StatusText));
            }
        }

        private bool _isStatusTextVisible;

        public virtual bool IsStatusTextVisible
        {
            get { return _isStatusTextVisible; }

            set
            {
                _isStatusTextVisible = value;
                OnPropertyChanged(nameof(IsStatusTextVisible));
            }
        }

        private string _errorLabelTitle;

        public virtual string ErrorLabelTitle
        {
            get { return _errorLabelTitle; }

            set
            {
                _errorLabelTitle = value;
                OnPropertyChanged(nameof(ErrorLabelTitle));
            }
        }

        private string _errorLabelDescription;

        public virtual string ErrorLabelDescription
        {
            get { return _errorLabelDescription; }

            set
            {
                _errorLabelDescription = value;
                OnPropertyChanged(nameof(ErrorLabelDescription));
            }
        }

        private bool _isErrorVisible;

        public virtual bool IsErrorVisible
        {
            get { return _isErrorVisible; }

            set
            {
                _isErrorVisible = value;
                OnPropertyChanged(nameof(IsErrorVisible));
            }
        }

        /// <summary>
        /// The currently armed not-found timer, or null. ResetNotFoundAlertTimer replaces it rather
        /// than reusing it.
        /// </summary>
        private Timer NotFoundAlertTimer { get; set; }

        private bool _isBluetoothErrorVisible;

        public virtual bool IsBluetoothErrorVisible
        {
            get { return _isBluetoothErrorVisible; }

            set
            {
                _isBluetoothErrorVisible = value;
                OnPropertyChanged(nameof(IsBluetoothErrorVisible));
            }
        }

        private bool _isSLErrorVisible;

        public virtual bool IsSLErrorVisible
        {
            get { return _isSLErrorVisible; }

            set
            {
                _isSLErrorVisible = value;
                OnPropertyChanged(nameof(IsSLErrorVisible));
            }
        }

        private bool _isPermissionErrorVisible;

        public virtual bool IsPermissionErrorVisible
        {
            get { return _isPermissionErrorVisible; }

            set
            {
                _isPermissionErrorVisible = value;
                OnPropertyChanged(nameof(IsPermissionErrorVisible));
            }
        }

        private bool _isShowSettingsVisible;

        public virtual bool IsShowSettingsVisible
        {
            get { return _isShowSettingsVisible; }

            set
            {
                _isShowSettingsVisible = value;
                OnPropertyChanged(nameof(IsShowSettingsVisible));
            }
        }

        private string _errorTitle;

        public string ErrorTitle
        {
            get { return _errorTitle; }

            set
            {
                _errorTitle = value;
                OnPropertyChanged(nameof(ErrorTitle));
            }
        }

        private string _errorBody;

        public string ErrorBody
        {
            get { return _errorBody; }

            set
            {
                _errorBody = value;
                OnPropertyChanged(nameof(ErrorBody));
            }
        }

        #endregion // Properties

        #region Commands

        /// <summary>
        /// Each command is created on first read and cached in its field, so every binding gets the
        /// same instance.
        /// </summary>
        private ICommand _closeErrorTapCommand;

        //close error button not found and reset the button.
        public ICommand CloseErrorTapCommand =>
            _closeErrorTapCommand ?? (_closeErrorTapCommand = new Command(() =>
            {
                // Product may still be null here when this is tapped after a not-found timeout; Resign
                // then starts the search over.
                ViewModelResults landingViewModelResults = new ViewModelResults(Product);
                Resign(landingViewModelResults);
            }));

        private ICommand _turnBluetoothOnTapCommand;

        public ICommand TurnBluetoothOnTapCommand => _turnBluetoothOnTapCommand ??
                                                     (_turnBluetoothOnTapCommand = new Command(async () =>
                                                     {
                                                         // Asks the platform to turn Bluetooth on, then
                                                         // reruns all the checks without waiting for a
                                                         // Bluetooth state change.
                                                         _connectivitySettings.TurnOnBluetooth();
                                                         await CheckPermissions(false);
                                                     }));

        private ICommand _turnSLOnTapCommand;

        public ICommand TurnSLOnTapCommand =>
            _turnSLOnTapCommand ?? (_turnSLOnTapCommand = new Command(async () =>
            {
                // The checks run only after TurnOnLocation has completed.
                await _connectivitySettings.TurnOnLocation();
                await CheckPermissions(false);
            }));

        private ICommand _openAHSettingsTapCommand;

        public ICommand OpenAHSettingsTapCommand => _openAHSettingsTapCommand ??
                                                    (_openAHSettingsTapCommand = new Command(() =>
                                                    {
                                                        _connectivitySettings.OpenAHSettings();
                                                        // Opening app settings marks the state as
                                                        // PermanentlyDenied: back in the foreground, the app
                                                        // checks again only once the platform reports it granted.
                                                        AndroidSLPermissionType = SL_PERMISSION_TYPE.PermanentlyDenied;
                                                    }));

        private ICommand _openDeviceSettingsTapCommand;

        public ICommand OpenDeviceSettingsTapCommand => _openDeviceSettingsTapCommand ??
                                                        (_openDeviceSettingsTapCommand = new Command(async () =>
                                                        {
                                                            // The checks rerun right after the settings are
                                                            // opened, and the analytics timer restarts.
                                                            _connectivitySettings.OpenDeviceSettings();
                                                            await CheckPermissions(false);
                                                            AnalyticsLogging.StartTimeTimmer();
                                                        }));

        private ICommand _easterEggClickedCommand;

        public ICommand EasterEggClickedCommand => _easterEggClickedCommand ??
                                                   (_easterEggClickedCommand = new Command(async () =>
                                                   {
                                                       await VerifyEasterEggAccess();
                                                   }));

        private ICommand _pairingGuideClickedCommand;

        /// <summary>
        /// Opens the app's pairing guide (the resign service knows which one), for a user whose
        /// headset was not found.
        /// </summary>
        public ICommand PairingGuideClickedCommand => _pairingGuideClickedCommand ??
                                                      (_pairingGuideClickedCommand = new Command(async () =>
                                                      {
                                                          // The resign service is resolved on the first tap
                                                          // and then kept.
                                                          if (ViewModelResign == null)
                                                          {
                                                              ViewModelResign = DependencyService.Get<IViewModelResignedService>();
                                                          }
                                                          await ViewModelResign.NavigateToPairingGuide();
                                                      }));

        #endregion
    }
}
