/*
 * Drives a firmware update screen as a small state machine. Each FW…State method sets the
 * visibility flags the view binds to, and most also log an analytics event. CheckFWUpdateStatus
 * picks the state whenever the screen appears, and product callbacks stay attached while an update
 * runs in the background. Starting an update either begins it at once, loads the product first, or
 * rediscovers it under a 60 second timeout. Progress, failure and completion callbacks then move
 * the screen between states, and Done or Cancel resets the state and navigates away.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel
{
    public class BaseFirmwareUpdateViewModel : MobileProductViewModel
    {
        /// <summary>
        /// Set only by FWUpdateCompleteState and cleared by DoneCommand; CheckFWUpdateStatus uses
        /// it to restore the completion view when the screen reappears.
        /// </summary>
        protected bool IsFWUpdateComplete;
        /// <summary>
        /// True only after the failed state; CheckFWUpdateStatus checks it first, so the error
        /// stays visible when the screen reappears.
        /// </summary>
        protected bool IsFWUpdateInterrupt;
        /// <summary>
        /// Set when the screen disappears mid-update, so OnAppearing skips re-adding callbacks that
        /// were never removed; otherwise Loaded and LoadFailed would get a second handler.
        /// </summary>
        protected bool IsAppOnBackgroundAndUpdating;

        /// <summary>
        /// Captured in Start, before any update, so each analytics event reports the version the
        /// update started from.
        /// </summary>
        private Version _fwVersionBeforeUpdate;
        /// <summary>
        /// Milliseconds the rediscovery started by StartUpdateFWCommand may run before
        /// OnLoadingTimedEvent gives up.
        /// </summary>
        private const int LOADING_TIMER = 60000; // 60 sec

        /// <summary>
        /// Created lazily by StartLoadingTimer and used only for that one-shot rediscovery timeout;
        /// null means no search has been timed yet.
        /// </summary>
        protected System.Timers.Timer LoadingTimer { get; set; }

        private bool _isVisibleFirmwareComplete;
        /// <summary>
        /// Each bindable flag below returns early on an unchanged value, so the view is notified
        /// only of real changes.
        /// </summary>
        public bool IsVisibleFirmwareComplete
        {
            get => _isVisibleFirmwareComplete;
            set
            {
                if (value == _isVisibleFirmwareComplete)
                {
                    return;
                }

                _isVisibleFirmwareComplete = value;
                OnPropertyChanged(nameof(IsVisibleFirmwareComplete));
            }
        }

        private bool _isVisibleFirmwareInstructions;
        public bool IsVisibleFirmwareInstructions
        {
            get => _isVisibleFirmwareInstructions;
            set
            {
                if (value == _isVisibleFirmwareInstructions)
                {
                    return;
                }

                _isVisibleFirmwareInstructions = value;
                OnPropertyChanged(nameof(IsVisibleFirmwareInstructions));
            }
        }

        private bool _isVisibleUpdateButton;
        public bool IsVisibleUpdateButton
        {
            get => _isVisibleUpdateButton;
            set
            {
                if (value == _isVisibleUpdateButton)
                {
                    return;
                }

                _isVisibleUpdateButton = value;
                OnPropertyChanged(nameof(IsVisibleUpdateButton));
            }
        }


        private bool _isVisibleCloseButton;

        public bool IsVisibleCloseButton
        {
            get => _isVisibleCloseButton;
            set
            {
                if (value == _isVisibleCloseButton)
                {
                    return;
                }

                _isVisibleCloseButton = value;
                OnPropertyChanged(nameof(IsVisibleCloseButton));
            }
        }

        private bool _isVisibleErrorInstructions;
        public bool IsVisibleErrorInstructions
        {
            get => _isVisibleErrorInstructions;
            set
            {
                if (value == _isVisibleErrorInstructions)
                {
                    return;
                }

                _isVisibleErrorInstructions = value;
                OnPropertyChanged(nameof(IsVisibleErrorInstructions));
            }
        }

        private bool _isVisibleUpdatingFirmware;
        public bool IsVisibleUpdatingFirmware
        {
            get => _isVisibleUpdatingFirmware;
            set
            {
                if (value == _isVisibleUpdatingFirmware)
                {
                    return;
                }

                _isVisibleUpdatingFirmware = value;
                OnPropertyChanged(nameof(IsVisibleUpdatingFirmware));
            }
        }

        private bool _isReconnectingProduct;
        public bool IsReconnectingProduct
        {
            get => _isReconnectingProduct;
            set
            {
                if (value == _isReconnectingProduct)
                {
                    return;
                }

                _isReconnectingProduct = value;
                OnPropertyChanged(nameof(IsReconnectingProduct));
            }
        }

        /// <summary>
        /// Compared inclusively against each battery level by subclass checks; it is a protected
        /// field, so a subclass can change the threshold.
        /// </summary>
        protected float BATTERY_MINIMUM_LEVEL = 0.5f;
        private string _fwUpdateProgressPercent;
        /// <summary>
        /// Display text for FWUpdateProgress, e.g. "0 %" after FWInitState and "100 %" after
        /// completion.
        /// </summary>
        public string FWUpdateProgressPercent
        {
            get => _fwUpdateProgressPercent;
            set
            {
                if (value == _fwUpdateProgressPercent)
                {
                    return;
                }

                _fwUpdateProgressPercent = value;
                OnPropertyChanged(nameof(FWUpdateProgressPercent));
            }
        }

        private float _fwUpdateProgress;
        /// <summary>
        /// Only grows during an update because UpdateProgress ignores lower reports; the state
        /// methods reset it to 0 or set it to 100.
        /// </summary>
        public float FWUpdateProgress
        {
            get => _fwUpdateProgress;
            set
            {
                if (value == _fwUpdateProgress)
                {
                    return;
                }

                _fwUpdateProgress = value;
                OnPropertyChanged(nameof(FWUpdateProgress));
            }
        }

        private ICommand _updateFWClickedCommand;
        /// <summary>
        /// Each command is created on first access and then reused; each routes to one of the
        /// handlers below.
        /// </summary>
        public ICommand UpdateFWClickedCommand => _updateFWClickedCommand ?? (_updateFWClickedCommand = new Command(StartUpdateFWCommand));

        private ICommand _cancelClickedCommand;
        public ICommand CancelClickedCommand => _cancelClickedCommand ?? (_cancelClickedCommand = new Command(CancelCommand));

        private ICommand _doneClickedCommand;
        public ICommand DoneClickedCommand => _doneClickedCommand ?? (_doneClickedCommand = new Command(DoneCommand));

        public BaseFirmwareUpdateViewModel()
        {
            FWInitState();
        }

        /// <summary>
        /// The null-conditional read keeps a null product from throwing here, and it captures the
        /// version before any update changes it.
        /// </summary>
        public async override System.Threading.Tasks.Task Start(Product product)
        {
            _fwVersionBeforeUpdate = product?.FirmwareVersion;
            await base.Start(product);
        }

        protected virtual void InitScreen()
        {
            CheckFWUpdateStatus();
        }

        /// <summary>
        /// Picks the visible state first, then attaches callbacks unless they were kept from a
        /// background update; the flag is reset either way.
        /// </summary>
        public virtual void OnAppearing()
        {
            InitScreen();

            if (!IsAppOnBackgroundAndUpdating)
                LoadProductCallbacks();

            IsAppOnBackgroundAndUpdating = false;
        }

        /// <summary>
        /// While an update runs, callbacks stay attached so progress and completion keep arriving
        /// in the background; otherwise they are removed.
        /// </summary>
        public void OnDisappearing()
        {
            if (Product != null)
            {
                if (Product.IsUpdating)
                {
                    IsAppOnBackgroundAndUpdating = true;
                }
                else
                {
                    UnloadProductCallbacks();

                    IsAppOnBackgroundAndUpdating = false;
                }
            }
        }

        /// <summary>
        /// Shows the instructions and update button, hides all progress and error views, and sets
        /// the progress text to "0 %". CancelCommand and the internet error dialog also use it as
        /// the reset target.
        /// </summary>
        protected virtual void FWInitState()
        {
            Logger.D($"FW Update state: FWInitState()");

            IsVisibleFirmwareInstructions = true;
            IsVisibleUpdateButton = true;
            IsVisibleUpdatingFirmware = false;
            IsVisibleErrorInstructions = false;
            IsVisibleCloseButton = false;
            IsReconnectingProduct = false;
            IsVisibleFirmwareComplete = false;
            IsFWUpdateInterrupt = false;
            FWUpdateProgress = 0f;
            FWUpdateProgressPercent = $"{FWUpdateProgress} %";
        }

        /// <summary>
        /// Keeps the progress value, so a screen that reappears mid-update keeps its last
        /// percentage.
        /// </summary>
        protected virtual void FWUpdateState()
        {
            Logger.D($"FW Update state: FWUpdateState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate, FW_UPDATE_STATUS.IN_PROGRESS);

            IsVisibleUpdatingFirmware = true;
            IsVisibleErrorInstructions = false;
            IsVisibleFirmwareInstructions = false;
            IsVisibleUpdateButton = false;
            IsVisibleCloseButton = false;
            IsReconnectingProduct = false;
            IsVisibleFirmwareComplete = false;
            IsFWUpdateInterrupt = false;
        }

        /// <summary>
        /// Clears UnloadDuringUpdating because the update has ended. It also sets
        /// IsFWUpdateInterrupt, so the error survives leaving and returning, and resets progress to
        /// zero.
        /// </summary>
        protected virtual void FWUpdateFailedState()
        {
            Logger.D($"FW Update state: FWUpdateFailedState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate, FW_UPDATE_STATUS.FAIL);
            Product.UnloadDuringUpdating = false;

            IsVisibleErrorInstructions = true;
            IsVisibleUpdatingFirmware = false;
            IsVisibleFirmwareInstructions = false;
            IsVisibleUpdateButton = false;
            IsVisibleCloseButton = false;
            IsReconnectingProduct = false;
            IsVisibleFirmwareComplete = false;
            IsFWUpdateInterrupt = true;
            FWUpdateProgress = 0;
            FWUpdateProgressPercent = $"{FWUpdateProgress} %";
        }

        /// <summary>
        /// Keeps the updating view visible next to the completion view and close button, and pins
        /// progress to "100 %".
        /// </summary>
        protected virtual void FWUpdateCompleteState()
        {
            Logger.D($"FW Update state: FWUpdateCompleteState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate, FW_UPDATE_STATUS.COMPLETE);

            IsVisibleCloseButton = true;
            IsVisibleUpdatingFirmware = true;
            IsVisibleErrorInstructions = false;
            IsVisibleFirmwareInstructions = false;
            IsVisibleUpdateButton = false;
            IsReconnectingProduct = false;
            IsVisibleFirmwareComplete = true;
            IsFWUpdateComplete = true;
            IsFWUpdateInterrupt = false;
            FWUpdateProgress = 100f;
            FWUpdateProgressPercent = $"{FWUpdateProgress} %";
        }

        /// <summary>
        /// Leaves progress and IsFWUpdateInterrupt unchanged. The dialog service is resolved on
        /// first use, and its Close action returns to the initial state so the user can try again.
        /// </summary>
        protected virtual void FWUpdateInternetErrorState()
        {
            Logger.D($"FW Update state: FWUpdateInternetErrorState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate, FW_UPDATE_STATUS.NETWORK_FAILURE);
            Product.UnloadDuringUpdating = false;

            IsVisibleCloseButton = false;
            IsVisibleUpdatingFirmware = false;
            IsVisibleErrorInstructions = false;
            IsVisibleFirmwareInstructions = false;
            IsVisibleUpdateButton = false;
            IsReconnectingProduct = false;
            IsVisibleFirmwareComplete = false;

            if (CustomAlertDialogs == null)
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

            CustomAlertDialogs.BuildSimpleDialog(Localized.Important, Localized.InternetConnection, Localized.Close, string.Empty, (param) => { FWInitState(); }, null, null);
            CustomAlertDialogs.Show();
        }

        /// <summary>
        /// Shown while StartUpdateFWCommand searches for an unavailable product; progress text
        /// resets to "0 %".
        /// </summary>
        protected virtual void ReconnectingProductState()
        {
            Logger.D($"FW Update state: ReconnectingProductState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate, FW_UPDATE_STATUS.RECONNECTING);

            IsVisibleFirmwareInstructions = false;
            IsVisibleUpdatingFirmware = false;
            IsVisibleErrorInstructions = false;
            IsVisibleCloseButton = false;
            IsReconnectingProduct = true;
            IsVisibleFirmwareComplete = false;
            FWUpdateProgress = 0;
            FWUpdateProgressPercent = $"{FWUpdateProgress} %";
        }

        /// <summary>
        /// Handles every failure path, including the PRODUCT_DISCONNECTED errors built for unloads
        /// and failed retry loads. A description containing the FAILED connection state name
        /// triggers a retry only when the product is the current one and is connected, loaded and
        /// not updating; otherwise nothing more happens. Any other error disconnects all endpoints,
        /// then shows the internet error state for NETWORK_CONNECTION_FAILED or the failed state
        /// for anything else.
        /// </summary>
        private void UpdateFailed(Product product, Error error)
        {
            // Set before any branch so later unload handling knows the product dropped mid-update;
            // the failed and internet error states clear it, as the update has ended there.
            Product.UnloadDuringUpdating = true;

            // If error == CONNECTION_STATE_FAILED
            if (!string.IsNullOrEmpty(error.Description) && error.Description.Contains(CONNECTION_STATE.FAILED.ToString()))
            {
                // re-establish connection with the product
                if (Product == product && product.IsConnected && product.IsLoaded && !product.IsUpdating)
                {
                    Logger.I($"FW Update re-try cause it re connects!");

                    if (GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.ANDROID)
                    {
                        // Blocks the calling thread for 10 seconds on Android before the retry
                        // begins.
                        System.Threading.Thread.Sleep(10000);
                    }                        

                    // A retry supersedes any pending rediscovery timeout, so the timer is stopped
                    // before it can report failure.
                    if (LoadingTimer != null)
                    {
                        StopLoadingTimer();
                    }

                    Product.BeginFirmwareUpdate();
                }
            }
            else
            {
                Product.Endpoints.ForEach(endPoint => endPoint.Disconnect());

                // Example: an unload during an update passes PRODUCT_DISCONNECTED with an empty
                // description, skips the retry branch and ends in the default case.
                switch (error.Code)
                {
                    case Error.CODE.NETWORK_CONNECTION_FAILED:
                        FWUpdateInternetErrorState();
                        break;
                    default:
                        FWUpdateFailedState();
                        break;
                }
            }
        }

        /// <summary>
        /// Always ends in FWUpdateCompleteState; on other platforms below major version 12, or when
        /// the app was not backgrounded, only the state changes.
        /// </summary>
        private void UpdateComplete(Product product, Version version)
        {
            // On Android, since we automatically disconnects and reconnects the product when using the autobaud CBL and during the FW update, we can't wait the FW update before disconnecting the product.
            // Since we disconnect here, we will need reconnect the product again when the user returns to the discovery screen.            
            if (GlobalState.Instance.NativePlatform == NATIVE_PLATFORM.ANDROID)
            {
                product.Endpoints.ForEach(endPoint => endPoint.Disconnect());
            }
            // if iOS
            // if App is on Background connection changes, need to return to correct App state "Connected"
            else if (DeviceInfo.Version.Major >= 12 && IsAppOnBackgroundAndUpdating)
            {
                var inst = RENNONORLocator.Instance.Resolve<IConnectStatusService>();
                inst.ConnectedStatus = IConnectStatusService.AppConnectStatus.CONNECTED;
            }

            FWUpdateCompleteState();
        }

        /// <summary>
        /// Reports lower than the current value are ignored, e.g. 0.4 arriving after 0.5. Once
        /// FWUpdateCompleteState sets 100, later reports cannot pull the bar back.
        /// </summary>
        private void UpdateProgress(Product product, float progress)
        {
            if (progress > FWUpdateProgress)
            {
                FWUpdateProgress = progress;

                // If progress is less than 100% use Rounding up to the next integer as above percentage
                // Only round to 100% if the total progress equals 1.0 (or 100%)
                FWUpdateProgressPercent = $"{RENNONOR.Core.Utilities.Utilities.PercentAsInteger(FWUpdateProgress)} %";
            }
        }

        /// <summary>
        /// True only for full internet access; constrained, local-only or unknown access counts as
        /// unavailable.
        /// </summary>
        private bool IsInternetAvailable()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// Reached after StartUpdateFWCommand starts discovery: finding the current product ends
        /// the search and loads it, and OnProductLoaded starts the update when the load is marked
        /// as a retry.
        /// </summary>
        protected override void OnProductAvailable(Product product)
        {
            Logger.I("");

            if (product == Product)
            {
                Product.StopDiscovery();
                product.Load(false, true, true);
            }
        }

        /// <summary>
        /// Only a retry load of the current product starts the update; ordinary loads are ignored.
        /// The loading timer is not stopped here, and OnLoadingTimedEvent skips the failed state
        /// while Product.IsUpdating is true.
        /// </summary>
        protected void OnProductLoaded(Product product, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fwReleaseNotes, bool forUpdateRetry)
        {
            Logger.I("");

            if (forUpdateRetry && product == Product)
            {
                Product.BeginFirmwareUpdate();
                FWUpdateState();
            }
        }

        /// <summary>
        /// An unload during an update is turned into a PRODUCT_DISCONNECTED failure, which
        /// UpdateFailed routes to the failed state.
        /// </summary>
        protected override void OnProductUnloaded(Product product, bool duringUpdate)
        {
            if (duringUpdate)
            {
                UpdateFailed(product, new Error(string.Empty, Error.CODE.PRODUCT_DISCONNECTED, string.Empty));
            }
            else
            {
                base.OnProductUnloaded(product, true);
            }
        }

        /// <summary>
        /// A failed retry load of the current product is handled like a disconnect during the
        /// update.
        /// </summary>
        public void OnProductLoadFailed(Product product, Error error, bool forUpdateRetry)
        {
            Logger.I($"product: {product.GetType().Name}, error: {error}");

            if (forUpdateRetry && product == Product)
            {
                UpdateFailed(product, new Error(string.Empty, Error.CODE.PRODUCT_DISCONNECTED, string.Empty));
            }
        }

        /// <summary>
        /// Progress, failure and completion are single delegates that this screen overwrites.
        /// Loaded and LoadFailed are events, where each += adds another handler, so OnAppearing's
        /// background flag keeps them from doubling.
        /// </summary>
        private void LoadProductCallbacks()
        {
            Product.UpdateProgress = UpdateProgress;
            Product.UpdateFailed = UpdateFailed;
            Product.UpdateComplete = UpdateComplete;
            Product.Loaded += OnProductLoaded;
            Product.LoadFailed += OnProductLoadFailed;
        }

        /// <summary>
        /// Setting the delegates to null stops this screen from receiving update callbacks once it
        /// is left.
        /// </summary>
        private void UnloadProductCallbacks()
        {
            if (Product != null)
            {
                Product.Loaded -= OnProductLoaded;
                Product.LoadFailed -= OnProductLoadFailed;
                Product.UpdateProgress = null;
                Product.UpdateFailed = null;
                Product.UpdateComplete = null;
            }
        }

        /// <summary>
        /// Order matters: an interrupted update wins first, then an idle product with no completed
        /// update shows the initial state, then a completed update. Anything left means an update
        /// is running. Example: returning while Product.IsUpdating is true and neither flag is set
        /// ends in FWUpdateState.
        /// </summary>
        private void CheckFWUpdateStatus()
        {
            if (IsFWUpdateInterrupt)
            {
                FWUpdateFailedState();
            }
            else if (!Product.IsUpdating && !IsFWUpdateComplete)
            {
                FWInitState();
            }
            else if (IsFWUpdateComplete)
            {
                FWUpdateCompleteState();
            }
            else
            {
                FWUpdateState();
            }
        }

        /// <summary>
        /// Subclasses must override this; the base has no battery model and throws.
        /// </summary>
        protected virtual bool CheckBaterryLevels(object level)
        {
            throw new NotImplementedException($"CheckBatteryLevel not implemented on {typeof(BaseFirmwareUpdateViewModel)}");
        }

        /// <summary>
        /// Has three paths by product readiness. A loaded product starts at once if internet is
        /// reachable. An available but unloaded product is loaded first and started from
        /// OnProductLoaded. An unavailable product is unloaded, a 60 second timeout is armed, the
        /// reconnecting view is shown and discovery starts, continuing through OnProductAvailable.
        /// </summary>
        protected virtual void StartUpdateFWCommand()
        {
            if (Product.IsLoaded)
            {
                // if device has Internet when starting update
                if (IsInternetAvailable())
                {
                    Logger.I("Product loaded and ready.  Starting update...");

                    if (LoadingTimer != null)
                    {
                        StopLoadingTimer();
                    }

                    Product.BeginFirmwareUpdate();
                    FWUpdateState();
                }
                else
                {
                    Logger.I("Product loaded and ready. But without internet connection...");
                    FWUpdateInternetErrorState();
                }
            }
            else if (!Product.IsLoaded && Product.IsAvailable)
            {
                Logger.I("Product available but not loaded.  Loading before update...");
                Product.Load(false, true, true);
            }
            else if (!Product.IsAvailable)
            {
                Logger.I("Product not available.  Beginning search before loading & update...");

                Product.Unload(false, true);
                StartLoadingTimer();
                ReconnectingProductState();
                Product.StartDiscovery();
            }
        }

        /// <summary>
        /// With AutoReset false the timer fires once. Removing the handler before adding it keeps
        /// exactly one subscription whether the timer is new or reused, and a reused timer is
        /// stopped first so the 60 seconds start over.
        /// </summary>
        protected void StartLoadingTimer()
        {
            if (LoadingTimer == null)
            {
                LoadingTimer = new System.Timers.Timer();
                LoadingTimer.AutoReset = false;
                LoadingTimer.Interval = LOADING_TIMER;
            }
            else
            {
                StopLoadingTimer();
            }

            LoadingTimer.Elapsed -= OnLoadingTimedEvent;
            LoadingTimer.Elapsed += OnLoadingTimedEvent;
            LoadingTimer.Enabled = true;
            LoadingTimer.Start();
        }

        /// <summary>
        /// Fires once, 60 seconds after StartLoadingTimer unless stopped first; it ends discovery
        /// and disables the timer.
        /// </summary>
        void OnLoadingTimedEvent(Object soruce, ElapsedEventArgs e)
        {
            Product.StopDiscovery();
            LoadingTimer.Stop();
            LoadingTimer.Enabled = false;

            // Don't open Internet Error because it can interrup the update process that is still in progress
            if (!Product.IsUpdating)
            {
                FWUpdateFailedState();
            }
        }

        /// <summary>
        /// Overridable action for the battery dialog's OK button; by default it behaves like
        /// Cancel.
        /// </summary>
        protected virtual void PopupOkCommand()
        {
            CancelCommand();
        }

        /// <summary>
        /// Also detaches the Elapsed handler, so StartLoadingTimer must attach it again before the
        /// next run.
        /// </summary>
        void StopLoadingTimer()
        {
            LoadingTimer.Stop();
            LoadingTimer.Enabled = false;
            LoadingTimer.Elapsed -= OnLoadingTimedEvent;
        }

        /// <summary>
        /// Resets to the initial state, then leaves. A disconnected product goes to landing. On the
        /// last screen, a CRITICAL-priority product goes to landing and any other goes to the
        /// subclass home screen. Otherwise the previous screen is shown.
        /// </summary>
        private void CancelCommand()
        {
            FWInitState();

            if (!Product.IsConnected)
            {
                SetLandingAsNewNavigationPage();
            }
            else if (MobileNavigation.IsTheLastScreen)
            {
                // Return to the Landing (Discovery) screen if connected to a Critical Firmware Update product
                if (Product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.CRITICAL)
                {
                    SetLandingAsNewNavigationPage();
                }
                else
                {
                    SetHomeAsNewNavigationPage();
                }
            }
            else
            {
                NavigateToPreviousScreen();
            }
        }

        /// <summary>
        /// Clears the completion flag, so CheckFWUpdateStatus no longer restores the completion
        /// view.
        /// </summary>
        protected virtual void DoneCommand()
        {
            IsFWUpdateComplete = false;
            SetLandingAsNewNavigationPage();
        }

        /// <summary>
        /// Order matters: OnDisappearing runs while Product is still set so the callbacks can be
        /// removed, and the timer is stopped before disconnecting. Product is cleared only after it
        /// is unloaded, and navigation is posted to the main thread.
        /// </summary>
        protected void SetLandingAsNewNavigationPage(IConnectStatusService.AppConnectStatus connectStatus = IConnectStatusService.AppConnectStatus.ON_DISCOVERY_SCREEN)
        {
            // Notify connection proxy the connected status
            RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus = connectStatus;
            
            OnDisappearing();

            if (LoadingTimer != null)
            {
                StopLoadingTimer();
            }

            Product.Endpoints.ForEach(endPoint => endPoint.Disconnect());
            Product.Unload(false, false);
            Product = null;
            Device.BeginInvokeOnMainThread(async () => await MobileNavigation.SetNewNavigationPageAsync<LandingViewModel.LandingViewModel>());
        }

        /// <summary>
        /// Subclasses reachable as the last screen must override this, because CancelCommand calls
        /// it there.
        /// </summary>
        protected virtual void SetHomeAsNewNavigationPage()
        {
            throw new NotImplementedException("Implemented on SubViewModels");
        }     
    }
}
