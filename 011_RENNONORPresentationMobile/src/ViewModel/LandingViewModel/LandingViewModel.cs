using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using Rg.Plugins.Popup.Services;

using RENNONOR.HSAnalytics;
using RENNONOR.Locator;
using RENNONOR.Platform;
using RENNONOR.Products;
using RENNONOR.Products.Viper;
using RENNONOR.Products.S700v2;
using RENNONOR.Products.S700v1;
using RENNONOR.Resources.Localization;
using RENNONOR.Services.ClassicBluetoothStatus;
using RENNONOR.Services.DevicePermissions;
using RENNONOR.Services.Market;
using RENNONOR.View.Dialogs.Mobile;
using RENNONOR.ViewModel;

namespace RENNONOR.ViewModel
{
    using Diagnostic;
    using RENNONOR.Products.Listeners;

    public class LandingViewModel : BaseViewModel, IProductLoadListener
    {
        #region constants

        public const double NOT_FOUND_ALERT_DELAY = 15000;

        public const double DELAY = 5000;

        private const int EASTEREGG_COUNT = 5;

        // magic number: 5 easter eggs after product not found --> request to send api logs

        #endregion

        #region properties

        protected Product Product { get; set; }

        public SLPermissionType AndroidSLPermissionType { get; set; } = SLPermissionType.Denied;

        #endregion

        #region private properties

        private IConnectivitySettings _connectivitySettings;

        private IPermissionsManager _permissionsManager;

        private IIODeviceManager _deviceManager;

        private IMarketService _marketService;

        private bool _hasTurnOnSettings;

        private bool _hasCallStartDiscovery;

        private bool _isError133AlertDialogShowed;

        private bool _isE800AlertDialogShowed;

        private bool _isDroidLocationDialogAccepted;

        private bool _isProductNotFound;

        protected int _easterEgg;

        #endregion

        #region constructors

        public LandingViewModel() : base()
        {
            IsFakeLoadEnabled = (
                GlobalState.Instance.RunMode == RUN_MODE.DEVELOPMENT
                && (Configuration.DevelopmentOptions & DEVELOPMENT_OPTION.FAKE_CONNECT_BUTTONS) != 0
                && System.Diagnostics.Debugger.IsAttached
            );
            _deviceManager = DependencyService.Get<IIODeviceManager>();
            _connectivitySettings = DependencyService.Get<IConnectivitySettings>();
            _permissionsManager = DependencyService.Get<IPermissionsManager>();
            _connectivitySettings.StateChange += AppAuthorizationStatusChange;
            AppVersionBuildNumber =
                $"{GlobalState.Instance.BuildInfo.VersionString} ({GlobalState.Instance.BuildInfo.BuildString})";
            AnalyticsLogging.StartTimeTimmer();
        }

        #endregion

        #region public methods

        public override async System.Threading.Tasks.Task Start()
        {
            Logger.Instance.Level = LoggerLevel.TRACE;
            Logger.D("");
            _hasCallStartDiscovery = false;
            ResetErrors();
            // _hasTurnOnSettings is false until Bluetooth and permissions have been checked
            // successfully, so a first Start or a Start after any error runs the checks instead of
            // searching. A successful check sets it and calls Start again, and that second call
            // takes the else branch.
            if (!_hasTurnOnSettings)
            {
                await CheckPermissions(false);
            }
            else
            {
                // e800 true then no reconnect.
                if (IsE800Present())
                {
                    return;
                }

                Logger.D("");
                await base.Start();
                // ResetState(false) keeps any product already set; it only restores the searching
                // text and restarts the not-found timer.
                ResetState(false);
            }
        }

        protected override void Resign(ViewModelResults results)
        {
            // If base.Resign throws a null reference, the screen does not leave. Connected
            // products are cleared and the permission check runs again with forced discovery, so
            // the search starts over.
            try
            {
                base.Resign(results);
                Product = null;
                Logger.D("");
            }
            catch (NullReferenceException nullReferenceException)
            {
                Logger.Error(nullReferenceException.Message);
                RENNONORLocator.Instance.Resolve<IAnalyticsLogging>().SendLog(AnalyticsLogLevel.Error,
                    "Error BaseViewModel().Resign() - " + nullReferenceException.Message);
                Logger.SubmitCondensedLog();
                Product = null;
                ProductManager.ConnectedProducts.Clear();
                // Blocks the calling thread until the permission check finishes, because Resign is
                // synchronous. The check can open a dialog or start discovery, and both complete
                // before Resign returns.
                CheckPermissions(true).GetAwaiter().GetResult();
            }
        }

        #endregion

        #region protected methods

        protected override void OnProductConnected(Product product)
        {
            Logger.D($"{product}");
            // Only the first connected product is handled; a later connection while Product is set
            // is logged and ignored. Product is cleared only by ResetState(true) or Resign.
            if (Product == null)
            {
                // safety check

                // Attempt to fix occasional issue with multiple products added to ConnectedProducts
                if (!ProductManager.ConnectedProducts.Any())
                {
                    ProductManager.ConnectedProducts.Add(product);
                }

                ClearAlertDialog();
                OnProductFound(product);
                // After a connection the next Start must check permissions again, so
                // _hasTurnOnSettings is cleared and the Android result returns to its default of
                // Denied.
                AndroidSLPermissionType = SLPermissionType.Denied;
                _hasTurnOnSettings = false;
            }
            else
            {
                // we already a product for some reason
                Logger.W("LandingViewModel already has a product.  Ignoring newly connected product.");
            }
        }

        protected override void OnProductDisconnected(Product product)
        {
            Logger.D($"{product}");
            AnalyticsLogging.StartTimeTimmer();
            ClearAlertDialog();
            // Only a disconnect of the product this screen is loading resets the state. A
            // disconnect of any other product still clears the dialog and restarts the analytics
            // timer.
            if (Product != null && product.ProductIdentifier == Product.ProductIdentifier)
            {
                Logger.I("Previously found product has disconnected.");
                ResetState(true);
            }
        }

        protected override void OnProductConnecting(Product product)
        {
            Logger.D($"product: {product}");
            ClearAlertDialog();
            ClearErrors(Localized.ConnectingDevice);
            // Once a connection attempt starts, the not-found alert must not fire in the middle of
            // connecting.
            StopNotFoundAlertTimer();
            AnalyticsLogging.StopTimeTimmer();
        }

        /// <summary>
        /// forceDiscovery is passed on to StartDiscovery. A product that is already connected goes
        /// straight down the connected path and no scan is started.
        /// </summary>
        public void PrerequisitesMet(bool forceDiscovery)
        {
            Logger.D("[{0}] PrerequisitesMet()", GetType().Name);
            if (ProductManager.ConnectedProducts.Count > 0)
            {
                Logger.D("Found already connected product.");
                OnProductConnected(ProductManager.ConnectedProducts[0]);
            }
            else
            {
                Logger.D("No already connected product.");
                // With background disconnect enabled, no scan starts while the app is in the
                // background. Nothing here retries it later; a later Start or CheckPermissions
                // call has to do that.
                if ((!Configuration.EnableBackgroundDisconnect) || GlobalState.Instance.IsAppInForeground)
                {
                    Logger.D("Starting discovery...");
                    _deviceManager.StartDiscovery(forceDiscovery);
                }
            }
        }

        public async System.Threading.Tasks.Task CheckPermissions(bool forceDiscovery)
        {
            Logger.T();
            ResetErrors();
            bool isBluetoothOn = _connectivitySettings.IsBluetoothOn();
            var bluetoothStatus = _connectivitySettings.BluetoothStatus;

            // The live check and the cached status are both tested; either one reporting off shows
            // the Bluetooth error and stops the chain.
            if (!isBluetoothOn || bluetoothStatus == BLUETOOTH_STATUS.BLUETOOTH_OFF)
            {
                BluetoothConnectionError();
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // iOS has no separate location permission step here, so it goes straight to
                    // the accepted path, which starts discovery and then calls Start.
                    AppAuthorizationStatusChange(APP_AUTHORIZATION.ACCEPT);
                }
                else
                {
                    // The explanation dialog is shown only once per view model instance. Its OK
                    // button sets the flag and goes on to the location and permission check.
                    if (!_permissionsManager.IsLocationPermissionAccepted() && !_isDroidLocationDialogAccepted)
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

        private async System.Threading.Tasks.Task CheckSLPermissions(bool forceDiscovery)
        {
            Logger.T("CheckSLPermissions()");
            // With location turned off, nothing is asked and no error is shown here; the
            // LOCATION_OFF status change shows the error instead.
            if (_connectivitySettings.IsLocationOn())
            {
                var permissionType = await _permissionsManager.AskPermissionsAsync();
                // Permissions are asked on every platform, but the result is acted on only on
                // Android, so on other platforms this path never starts discovery.
                if (Device.RuntimePlatform == Device.Android)
                {
                    // process permission type only for Android (for now);
                    await CheckAndroidPermissions(permissionType, forceDiscovery);
                }
            }
        }

        private async System.Threading.Tasks.Task CheckAndroidPermissions(SLPermissionType permissionType,
            bool forceDiscovery)
        {
            Logger.D($"permissionType: {permissionType}");
            switch (permissionType)
            {
                case SLPermissionType.Granted: //start processing the search
                    // Discovery starts before _hasTurnOnSettings is set. The Start call that
                    // follows then takes its else branch and only resets the UI state and the
                    // timer, without checking permissions again.
                    PrerequisitesMet(forceDiscovery);
                    _hasTurnOnSettings = true;
                    AndroidSLPermissionType = permissionType;
                    _hasCallStartDiscovery = true;

                    await Start();
                    break;
                // Denied and PermanentlyDenied show the same error; they differ only in the value
                // kept in AndroidSLPermissionType.
                case SLPermissionType.Denied:
                    AndroidSLPermissionType = permissionType;
                    PermissionsRequiredError();
                    break;
                case SLPermissionType.PermanentlyDenied: // show error message
                    AndroidSLPermissionType = permissionType;
                    PermissionsRequiredError();
                    break;
            }
        }

        /// <summary>
        /// async void because it is an event handler for StateChange. Exceptions from the awaited
        /// Start are not returned to any caller.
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
                    // Discovery is forced here, unlike the Android granted path, which passes on
                    // the caller's forceDiscovery.
                    PrerequisitesMet(true);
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
        /// Each of the three error methods clears the other two error flags and _hasTurnOnSettings,
        /// so only one kind of error is shown at a time and the next Start checks everything again.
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
            Progress = 0;
            IsProgressVisible = true;
            IsStatusTextVisible = true;
            IsErrorVisible = false;
            IsShowSettingsVisible = false;
            StatusText = statusText;
        }

        /// <summary>
        /// productReset true is used only after the loaded product disconnects, so the screen
        /// searches from scratch instead of keeping a stale product.
        /// </summary>
        private void ResetState(bool productReset)
        {
            if (productReset)
            {
                Product = null;
            }

            IsShowSettingsVisible = false;
            ErrorLabelTitle = Localized.ConnectionError;
            ErrorLabelDescription = Localized.DeviceNotFound;
            ClearErrors(Localized.SearchingForDevice);
            ResetNotFoundAlertTimer();
        }

        private void ResetNotFoundAlertTimer()
        {
            // Stopping first also drops the previous timer, so at most one not-found countdown is
            // pending; each call restarts the full 15 s window rather than extending the old one.
            StopNotFoundAlertTimer();
            if (NotFoundAlertTimer == null)
            {
                NotFoundAlertTimer = new Timer();
            }

            NotFoundAlertTimer.Interval = NOT_FOUND_ALERT_DELAY;
            // Elapsed is subscribed again on every reset; this stays single only because
            // StopNotFoundAlertTimer, called just above, unsubscribes and drops the old timer, so
            // a fresh Timer is always created here and the null check never finds an existing one.
            NotFoundAlertTimer.Elapsed += OnNotFoundAlertTimerFired;
            // AutoReset false makes the not-found alert fire once per reset, 15 s
            // (NOT_FOUND_ALERT_DELAY) after the search starts, instead of every 15 s.
            NotFoundAlertTimer.AutoReset = false;
            NotFoundAlertTimer.Enabled = true;
            NotFoundAlertTimer.Start();
        }

        /// <summary>
        /// Also clears the not-found flag, so easter egg taps count only while the not-found alert
        /// is actually showing.
        /// </summary>
        private void ResetErrors()
        {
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
            if (NotFoundAlertTimer != null)
            {
                NotFoundAlertTimer.Stop();
                NotFoundAlertTimer.Elapsed -= OnNotFoundAlertTimerFired;
                NotFoundAlertTimer = null;
            }
        }

        private void ShowErrorMessage(string title, string body)
        {
            IsErrorVisible = true;
            IsFakeLoadEnabled = false;
            Progress = 0;
            // IsErrorVisible was set true just above, so the progress bar and status text are
            // always hidden here.
            IsProgressVisible = !IsErrorVisible;
            IsStatusTextVisible = IsProgressVisible;
            ErrorTitle = title;
            ErrorBody = body;
        }

        private void ShowGeneralErrorMessage(string body)
        {
            IsShowSettingsVisible = true;
            IsErrorVisible = true;
            IsFakeLoadEnabled = false;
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
            // Marks the not-found state that VerifyEasterEggAccess requires before counting taps;
            // ResetErrors and OnProductFound clear it again.
            _isProductNotFound = true;

            List<string> mobilePairedDevices;
            if (ClassicBluetoothHDStatusManager == null)
                ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManager>();

            mobilePairedDevices = ClassicBluetoothHDStatusManager.GetPairedDevicesNames();

            var platformInfo = GlobalState.Instance.PlatformInfo;

            StatusText = Localized.CouldNotFindDeviceError;
            // An empty body with IsShowSettingsVisible set to true shows the not-found layout with
            // the settings button and keeps the progress and status text visible, unlike
            // ShowErrorMessage, which hides them.
            ShowGeneralErrorMessage(string.Empty);

            AnalyticsLogging.ProductNotFoundEvent();

            AnalyticsLogging.AppFastRelaunchEvent(GlobalState.Instance.PlatformInfo);

            //7.1 Launch app - connect fail + repeat	BT device
            AnalyticsLogging.AppConnectTimeoutFromLaunchRepeatEvent(mobilePairedDevices, platformInfo);
            //7 Launch app - connect fail	        BT device
            AnalyticsLogging.AppConnectFailFromLauncEvent(mobilePairedDevices, platformInfo);
        }

        /// <summary>
        /// Stops discovery and the not-found timer before loading, so the not-found alert cannot
        /// fire during loading. The product is stored before Load so that load callbacks and Resign
        /// can use it.
        /// </summary>
        private void OnProductFound(Product product)
        {
            Logger.I("OnProductFound: " + product.CodeName);

            // A newly found product allows the E800 notice to show again on the next Start.
            _isE800AlertDialogShowed = false;

            AnalyticsLogging.DelayedloadEvent(product.CodeName, product.FirmwareVersion);

            _deviceManager.StopDiscovery();
            StopNotFoundAlertTimer();
            ClearErrors(Localized.LoadingDevice);
            _isProductNotFound = false;
            Product = product;
            Product.Load(this, false);
        }

        private string DescriptionForLoadStep(PRODUCT_LOAD_STEP step)
        {
            switch (step)
            {
                case PRODUCT_LOAD_STEP.GETTING_RUNNING_FW_VERSION:
                    return Localized.GettingRunningFWVersion;
                case PRODUCT_LOAD_STEP.GETTING_LATEST_FW_VERSION:
                    return Localized.GettingLatestFWVersion;
                case PRODUCT_LOAD_STEP.GETTING_FW_RELEASE_NOTES:
                    return Localized.GettingFWReleaseNotes;
                case PRODUCT_LOAD_STEP.READING_DEVICE_SETTINGS:
                    return Localized.ReadingDeviceSettings;
            }

            // Load steps that are not listed give a null status text.
            return null;
        }

        /// <summary>
        /// Counts taps only after a not-found timeout. On the fifth tap (EASTEREGG_COUNT) the
        /// counter returns to 0 and the log send request is shown; the count is kept across
        /// not-found episodes until it reaches five.
        /// </summary>
        private async System.Threading.Tasks.Task VerifyEasterEggAccess()
        {
            if (!_isProductNotFound)
            {
                return;
            }

            _easterEgg++;
            if (_easterEgg >= EASTEREGG_COUNT)
            {
                _easterEgg = 0;
                await Logger.AskSendLog();
            }
        }

        /// <summary>
        /// These fake loaders pass true to Load and skip discovery; the buttons that call them are
        /// enabled only in development runs with the debugger attached.
        /// </summary>
        protected virtual void FakeLoadViperX()
        {
            Product = new ViperXProduct();
            Product.Load(this, true);
        }

        protected virtual void FakeLoadViperP()
        {
            Product = new ViperPProduct();
            Product.Load(this, true);
        }

        protected virtual void FakeLoadS700v2X()
        {
            Product = new S700v2XProduct();
            Product.Load(this, true);
        }

        protected virtual void FakeLoadS700v2P()
        {
            Product = new S700v2PProduct();
            Product.Load(this, true);
        }

        protected virtual void FakeLoadS700v1X()
        {
            Product = new S700v1XProduct();
            Product.Load(this, true);
        }

        protected virtual void FakeLoadS700v1P()
        {
            Product = new S700v1PProduct();
            Product.Load(this, true);
        }

        /// <summary>
        /// This overload without arguments belongs to the error 133 dialog on Android. The flag
        /// keeps it from being pushed twice, and both dialog buttons clear the flag.
        /// </summary>
        private void ShowErrorMessage()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }

            if (_isError133AlertDialogShowed)
            {
                return;
            }

            _isError133AlertDialogShowed = true;

            Logger.D("Show popup for error 133");

            if (AlertDialog == null)
            {
                AlertDialog = new AlertSwitchDialog();
            }

            ClearAlertDialogActions();

            AlertDialog.TitleLabel = Localized.Error;
            AlertDialog.ButtonOkLabel = Localized.RestartBluetooth;
            AlertDialog.ButtonCancelLabel = Localized.DontRestart;
            AlertDialog.IsCancelButtonVisible = true;
            AlertDialog.IsCheckboxVisible = false;
            AlertDialog.IsCloseButtonVisible = false;
            AlertDialog.BodyLabel = Localized.Error133Text;

            AlertDialog.OkAction = (obj) => { ErrorAlertDialogOkAction(); };
            AlertDialog.CancelAction = (obj) => { ErrorAlertDialogCancelAction(); };
            AlertDialog.InitAlertDialog();
            Device.BeginInvokeOnMainThread(async () => { await Navigation.PushAlertDialogAsync(AlertDialog); });
        }

        private void CloseErrorAlert()
        {
            _isError133AlertDialogShowed = false;
            Device.BeginInvokeOnMainThread(async () => { await Navigation.PopAlertDialogAsync(); });
        }

        private void ErrorAlertDialogOkAction()
        {
            _connectivitySettings.RestartBluetooth();
            _isError133AlertDialogShowed = false;
        }

        private void ErrorAlertDialogCancelAction()
        {
            _deviceManager.StartDiscovery();
            _isError133AlertDialogShowed = false;
        }

        /// <summary>
        /// Returns false without checking when the "don't show again" setting is stored or when the
        /// notice was already answered for this product. Any exception counts as no E800, so the
        /// normal search goes on.
        /// </summary>
        private bool IsE800Present()
        {
            try
            {
                // if PersistentState.Instance.ShowE800AlertDialog equals true then skip the E800 test.
                if (PersistentState.Instance.ShowE800AlertDialog)
                {
                    return false;
                }

                if (_isE800AlertDialogShowed)
                {
                    return false;
                }
                else
                {
                    if (_deviceManager == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (_deviceManager.IsE800Present())
                        {
                            ShowElite800Message();
                            return true;
                        }

                        return false;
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
            Logger.D("ShowElite800Message()");

            if (AlertDialog == null)
            {
                AlertDialog = new AlertSwitchDialog();
            }

            ClearAlertDialogActions();

            AlertDialog.TitleLabel = Localized.Elite800;
            AlertDialog.CheckboxLabel = Localized.DontShowAgain;
            AlertDialog.ButtonOkLabel = Localized.AudioHub;
            AlertDialog.ButtonCancelLabel = Localized.Dismiss;
            AlertDialog.IsCancelButtonVisible = true;
            AlertDialog.IsCheckboxVisible = true;
            AlertDialog.IsCloseButtonVisible = false;
            AlertDialog.BodyLabel = GlobalState.Instance.PlatformInfo.Platform == NATIVE_PLATFORM.IOS ? Localized.iOSE800Update : Localized.DroidE800Update;

            // ReSharper disable all
            AlertDialog.OkAction = async param => { await E800AlertDialogOkAction(param); };
            AlertDialog.CancelAction = async param => { await E800AlertDialogCancelAction(param); };
            AlertDialog.InitAlertDialog();

            // A timer that is already running is not restarted, so repeated calls push the notice
            // only once. Removing the handler before adding it keeps the handler attached exactly
            // once.
            if (E800FoundAlertTimer == null || !E800FoundAlertTimer.Enabled)
            {
                if (E800FoundAlertTimer == null)
                {
                    // The notice is pushed 1.5 s after this call, not right away.
                    E800FoundAlertTimer = new Timer(1500);
                }

                E800FoundAlertTimer.AutoReset = false;
                E800FoundAlertTimer.Elapsed -= E800FoundAlertTimerFired;
                E800FoundAlertTimer.Elapsed += E800FoundAlertTimerFired;
                E800FoundAlertTimer.Enabled = true;
            }

            _deviceManager.StopDiscovery();
            StopNotFoundAlertTimer();
        }

        private void E800FoundAlertTimerFired(object source, ElapsedEventArgs e)
        {
            // The timer fires on a pool thread, so the dialog push is moved to the main thread.
            Device.BeginInvokeOnMainThread(async () => { await Navigation.PushAlertDialogAsync(AlertDialog); });
            E800FoundAlertTimer.Enabled = false;
        }

        Timer E800FoundAlertTimer { get; set; }

        private async System.Threading.Tasks.Task E800AlertDialogOkAction(bool dontShowAgain)
        {
            // The flag is set before Start, so the E800 check in Start returns false and the
            // search resets normally.
            _isE800AlertDialogShowed = true;

            if (dontShowAgain)
            {
                // Only a true checkbox value is saved. Unchecking never clears a stored choice
                // from here.
                PersistentState.Instance.ShowE800AlertDialog = dontShowAgain;
                PersistentState.Instance.Save();
            }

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

            await Start();
        }

        private async System.Threading.Tasks.Task E800AlertDialogCancelAction(bool dontShowAgain)
        {
            _isE800AlertDialogShowed = true;
            if (dontShowAgain)
            {
                PersistentState.Instance.ShowE800AlertDialog = dontShowAgain;
                PersistentState.Instance.Save();
            }

            await Start();
        }

        private void ShowInformativeLocationPermissionDialog()
        {
            Logger.D("ShowInformativeLocationPermissionDialog()");
            // Unlike the other dialogs, the actions are cleared before the null check. The push is
            // not awaited, so this method returns before the dialog is shown.
            ClearAlertDialogActions();
            if (AlertDialog == null)
            {
                AlertDialog = new AlertSwitchDialog();
            }

            AlertDialog.TitleLabel = Localized.AudioHub;
            AlertDialog.BodyLabel = Localized.DroidInformativeLocationPermission;
            AlertDialog.ButtonOkLabel = Localized.OK;
            AlertDialog.IsCancelButtonVisible = false;
            AlertDialog.IsCheckboxVisible  = false;
            AlertDialog.IsCloseButtonVisible = false;

            AlertDialog.OkAction = async param => { await LocationAlertDialogOkAction(); };
            AlertDialog.InitAlertDialog();
            Navigation.PushAlertDialogAsync(AlertDialog);
        }

        private async System.Threading.Tasks.Task LocationAlertDialogOkAction()
        {
            _isDroidLocationDialogAccepted = true;
            await CheckSLPermissions(false);
        }

        public void OnProductLoadProgress(Product product, float percentage, PRODUCT_LOAD_STEP step)
        {
            Logger.D($"{percentage}, {step}");
            Progress = percentage;
            IsProgressVisible = true;
            StatusText = DescriptionForLoadStep(step);
            IsStatusTextVisible = true;
        }

        public void OnProductLoadCompleted(
            Product product,
            FWVersion runningFWVersion,
            FWVersion latestFWVersion,
            FW_RELEASE_PRIORITY fwReleasePriority,
            FWReleaseNotes fwReleaseNotes)
        {
            // The latest firmware version is saved on the product before Resign passes Product on
            // in the results; Resign then clears Product on this screen.
            product.LatestFirmwareVersion = latestFWVersion;
            Logger.I($"OnProductLoadCompleted(): {latestFWVersion}, {fwReleaseNotes}");
            // print all results here
            Logger.D("product: " + product.CodeName);
            Logger.D($"runningFWVersion: {runningFWVersion}\n" );
            Logger.D($"latestFWVersion: {latestFWVersion}\n");
            Logger.D($"fwReleasePriority: {fwReleasePriority}\n");
            Logger.D($"fwReleaseNotes: {fwReleaseNotes}\n");

            LandingViewModelResults landingViewModelResults = new LandingViewModelResults(this, Product);
            Resign(landingViewModelResults);
        }

        public void OnProductLoadFailed(Product product, Error error)
        {
            Logger.I($"OnProductLoadFailed(), product: {product.GetType().Name}, error: {error}");
            // A failed load starts discovery again only while in the foreground. Product stays
            // set, so a new connection is ignored until a disconnect resets it.
            if (GlobalState.Instance.IsAppInForeground)
            {
                PrerequisitesMet(false);
            }
        }

        #endregion

        #region Properties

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

        private bool _isFakeLoadEnabled;

        public virtual bool IsFakeLoadEnabled
        {
            get { return _isFakeLoadEnabled; }

            set
            {
                _isFakeLoadEnabled = value;
                OnPropertyChanged(nameof(IsFakeLoadEnabled));
            }
        }

        #endregion // Properties

        #region Commands

        private ICommand _fakeLoadViperXCommand;

        public ICommand FakeLoadViperXCommand => _fakeLoadViperXCommand ??
                                                 (_fakeLoadViperXCommand = new Command(FakeLoadViperX));

        private ICommand _fakeLoadViperPCommand;

        public ICommand FakeLoadViperPCommand => _fakeLoadViperPCommand ??
                                                 (_fakeLoadViperPCommand = new Command(FakeLoadViperP));

        private ICommand _fakeLoadS700v2XCommand;

        public ICommand FakeLoadS700v2XCommand => _fakeLoadS700v2XCommand ??
                                                  (_fakeLoadS700v2XCommand = new Command(FakeLoadS700v2X));

        private ICommand _fakeLoadS700v2PCommand;

        public ICommand FakeLoadS700v2PCommand => _fakeLoadS700v2PCommand ??
                                                  (_fakeLoadS700v2PCommand = new Command(FakeLoadS700v2P));

        private ICommand _fakeLoadS700v1PCommand;

        public ICommand FakeLoadS700v1PCommand => _fakeLoadS700v1PCommand ??
                                                  (_fakeLoadS700v1PCommand = new Command(FakeLoadS700v1P));

        private ICommand _fakeLoadS700v1XCommand;

        public ICommand FakeLoadS700v1XCommand => _fakeLoadS700v1XCommand ??
                                                  (_fakeLoadS700v1XCommand = new Command(FakeLoadS700v1X));

        private ICommand _closeErrorTapCommand;

        //close error button not found and reset the button.
        public ICommand CloseErrorTapCommand =>
            _closeErrorTapCommand ?? (_closeErrorTapCommand = new Command(() =>
            {
                // Product may still be null here when this is tapped after a not-found timeout.
                LandingViewModelResults landingViewModelResults = new LandingViewModelResults(this, Product);
                Resign(landingViewModelResults);
            }));

        private ICommand _turnBluetoothOnTapCommand;

        public ICommand TurnBluetoothOnTapCommand => _turnBluetoothOnTapCommand ??
                                                     (_turnBluetoothOnTapCommand = new Command(async () =>
                                                     {
                                                         _connectivitySettings.TurnOnBluetooth();
                                                         await CheckPermissions(false);
                                                     }));

        private ICommand _turnSLOnTapCommand;

        public ICommand TurnSLOnTapCommand =>
            _turnSLOnTapCommand ?? (_turnSLOnTapCommand = new Command(async () =>
            {
                await _connectivitySettings.TurnOnLocation();
                await CheckPermissions(false);
            }));

        private ICommand _openAHSettingsTapCommand;

        public ICommand OpenAHSettingsTapCommand => _openAHSettingsTapCommand ??
                                                    (_openAHSettingsTapCommand = new Command(() =>
                                                    {
                                                        _connectivitySettings.OpenAHSettings();
                                                        // Opening app settings marks the state as
                                                        // PermanentlyDenied. Nothing here checks again when
                                                        // the user returns; that depends on the next Start.
                                                        AndroidSLPermissionType = SLPermissionType.PermanentlyDenied;
                                                    }));

        private ICommand _openDeviceSettingsTapCommand;

        public ICommand OpenDeviceSettingsTapCommand => _openDeviceSettingsTapCommand ??
                                                        (_openDeviceSettingsTapCommand = new Command(async () =>
                                                        {
                                                            _connectivitySettings.OpenDeviceSettings();
                                                            // The check runs right after the settings screen is
                                                            // opened, before the user can change anything; the
                                                            // StateChange events report the changes made later.
                                                            await CheckPermissions(false);
                                                            AnalyticsLogging.StartTimeTimmer();
                                                        }));

        private ICommand _easterEggClickedCommand;

        public ICommand EasterEggClickedCommand => _easterEggClickedCommand ??
                                                   (_easterEggClickedCommand = new Command(async () =>
                                                   {
                                                       await VerifyEasterEggAccess();
                                                   }));

        #endregion
    }
}
