/*
 * Drives the firmware update screen for one product, turning the product's load, update and
 * endpoint connection callbacks into bindable UI state, analytics events, error dialogs and
 * navigation back to the root page. Start records the firmware version that every analytics event
 * reports. OnAppearing attaches this view model's handlers to the product and shows the pre-update
 * dialog, whose Update button enters StartFWUpdate; that method connects, reloads or begins the
 * update depending on the product's load, internet and connection state. Progress, completion and
 * failure callbacks then move the screen through the state methods. Failures open either the
 * recovery mode dialog or the error alert, whose retry and cancel actions restart discovery or the
 * update, or detach everything and go home. Product.UnloadDuringUpdating is the shared flag that
 * makes the next Loaded callback resume an update instead of resigning the screen.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Core.Services.Device;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel
{
    public abstract class FirmwareUpdateViewModel : DesktopProductDialogBaseViewModel
    {
        /// <summary>
        /// Resolved lazily by IsInternetAvailable and cleared in OnDisappearing, so it is looked up
        /// again the next time the screen is used.
        /// </summary>
        protected IDevice DeviceManager { get; set; }

        /// <summary>
        /// Set by the complete and booting states; OnAppearing reads it to show the completed
        /// screen again after the view returns.
        /// </summary>
        protected bool IsFWUpdateCompleted { get; set; }

        /// <summary>
        /// Firmware version captured in Start before any update runs; every analytics event in the
        /// state methods reports it as the starting version.
        /// </summary>
        private Version _fwVersionBeforeUpdate;
        
        protected IViewModelResignedService ViewModelResign { get; set; }

        private ICommand _easterEggsClickedCommand;
        private ICommand _showDiagnosticsAlertDialog;

        public FirmwareUpdateViewModel() { }

        /// <summary>
        /// While an update is running, the handlers already attached are kept and the pre-update
        /// dialog is not shown again. Otherwise the handlers are reset to this instance and the
        /// warning dialog is shown before anything is started.
        /// </summary>
        public virtual void OnAppearing()
        {
            if (!Product.IsUpdating)
            {
                UnloadProductCallbacks();
                LoadProductCallbacks();
                WarmBeforeUpdateState();
            }

            // Independent of the first check, so a completed update always shows the completed
            // state when the view returns.
            if (IsFWUpdateCompleted)
            {
                FWUpdateCompleteState();
            }
        }
        
        /// <summary>
        /// Handlers stay on the product during an update so progress, completion and failure still
        /// reach this instance while the view is hidden.
        /// </summary>
        public virtual void OnDisappearing()
        {
            if (!Product.IsUpdating)
            {
                UnloadProductCallbacks();
            }
            
            // Dialogs are cleared before their references and binding actions are dropped; the
            // show and visibility methods resolve new instances on next use.
            CustomAlertDialog?.Clear();
            CustomRecoveryModeDialog?.Clear();
            SetAlertDialogBindingContext = null;
            CustomAlertDialog = null;
            SetRecoveryModeDialogBindingContext = null;
            CustomRecoveryModeDialog = null;
            DeviceManager = null;
        }

        /// <summary>
        /// The diagnostics dialog and the starting firmware version are set up before base.Start
        /// runs, so both exist by the time product callbacks can fire.
        /// </summary>
        public override async Task Start(object objProduct)
        {
            var product = objProduct as Product;

            InitDiagnosticDialog();
            _fwVersionBeforeUpdate = product?.FirmwareVersion;
            await base.Start(product);
        }

        /// <summary>
        /// Reacts only to the product this screen owns. Discovery is stopped before the load
        /// begins, and the load itself is asked to start discovery again.
        /// </summary>
        protected override void OnProductAvailable(Product product)
        {
            Logger.I();
            if (product == Product)
            {
                Product.StopDiscovery();
                product.Load(updateFW: false, activateUpdate: true, startDiscovery: true);
            }
        }
        
        /// <summary>
        /// A Loaded callback has two meanings here. With forUpdateRetry or the UnloadDuringUpdating
        /// flag set, it is the reload that StartFWUpdate or a retry asked for. The handlers are
        /// re-attached, the flag is cleared so a later load does not restart the update, the
        /// firmware update begins and both dialogs are hidden. Any other load ends the loading
        /// indicator and resigns the view model with optional priority.
        /// </summary>
        protected void OnProductLoaded(Product product, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fWReleaseNotes, bool forUpdateRetry)
        {
            Logger.I();
            if (forUpdateRetry || Product.UnloadDuringUpdating)
            {
                if (product == Product)
                {
                    UnloadProductCallbacks();
                    Product = product;
                    UnloadProductCallbacks();
                    LoadProductCallbacks();
                    Product.UnloadDuringUpdating = false;
                    Product.BeginFirmwareUpdate();
                    HideAlertDialog();
                    HideRecoveryModeDialog();
                    return;
                }
            }

            IsLoadingHeadset = false;

            // The resign service is fetched once and then reused on later loads.
            ViewModelResign ??= DependencyService.Get<IViewModelResignedService>();
            ViewModelResign.OnViewModelResigned(Product, FW_RELEASE_PRIORITY.RELEASE_OPTIONAL, null);
        }
        
        /// <summary>
        /// The reported error is only logged. The dialog always gets a generic FW_UPDATE_FAILED
        /// error, which GetErrorBody maps to the general error text because that code has no case
        /// of its own.
        /// </summary>
        public void OnProductLoadFailed(Product product, Core.Error error, bool forUpdateRetry)
        {
            Logger.I($"product: {product.GetType().Name}, error: {error}");
            if (product == Product)
            {
                UpdateFailed(product, new Core.Error(string.Empty, Core.Error.CODE.FW_UPDATE_FAILED, string.Empty));
            }
        }

        /// <summary>
        /// An unload in the middle of an update is treated as a failed update, giving the failed
        /// state and the generic error dialog. Any other unload is passed on to the base class.
        /// </summary>
        protected override void OnProductUnloaded(Product product, bool duringUpdate)
        {
            if (duringUpdate)
            {
                UpdateFailed(product, new Core.Error(string.Empty, Core.Error.CODE.FW_UPDATE_FAILED, string.Empty));
            }
            else
            {
                base.OnProductUnloaded(product, true);
            }
        }
        
        /// <summary>
        /// Entry point for the Update button and for retries. A loaded product with internet access
        /// either gets its application endpoint connected or, when already connected, starts the
        /// update once FWUpdateState returns true. A missing connection reports an internet error,
        /// and an unloaded product is unloaded and reloaded.
        /// </summary>
        private void StartFWUpdate()
        {
            // Nothing starts while the error or recovery dialog reports itself visible; the user
            // must act on the dialog first.
            if (IsAlertDialogVisible() || IsRecoveryModeDialogVisible())
            {
                return;
            }

            //Check Product.IsLoaded
            if (Product.IsLoaded)
            {
                //Check internet connection
                if (IsInternetAvailable())
                {
                    // Cleared so a Loaded callback caused by the connection below is not taken for
                    // a resumed update.
                    Product.UnloadDuringUpdating = false;

                    //Check Product.IsConnected (whether connection is available)
                    if (!Product.IsConnected)
                    {
                        Product.ApplicationEndpoint.Connect(); //trigger app endpoint connection
                    }
                    else
                    {
                        // FWUpdateState is virtual, and its bool result lets a derived screen
                        // cancel the start. The base version logs the initiated event, resets the
                        // progress display and returns true.
                        if (FWUpdateState())
                        {
                            Product.BeginFirmwareUpdate(); //trigger fw update on endpoint
                        }
                    }
                }
                else
                {
                    // NOT_ENOUGH_SYSTEM_RESOURCES is the code that GetErrorBody maps to the
                    // internet error text, so the failure dialog shows that message with Try Again
                    // and Cancel.
                    var error = new Core.Error(GetType().Name, Core.Error.CODE.NOT_ENOUGH_SYSTEM_RESOURCES, "'Not internet connection.");
                    UpdateFailed(Product, error);
                }
            }
            else
            {
                // An unloaded product is reloaded with UnloadDuringUpdating set, so
                // OnProductLoaded resumes the update on the next Loaded callback instead of
                // resigning the screen. The load waits behind the unload: clearing the queue
                // would drop the running unload.
                Product.Unload(discoveryCallback: false, true);
                Product.UnloadDuringUpdating = true;
                Product.Load(updateFW: false, activateUpdate: true, startDiscovery: false);
            }
        }

        /// <summary>
        /// The device service is resolved on first use and then cached until OnDisappearing clears
        /// it.
        /// </summary>
        private bool IsInternetAvailable()
        {
            DeviceManager ??= RENNONORLocator.Instance.Resolve<IDevice>();
            return DeviceManager.IsInternetEnabled();
        }

        /// <summary>
        /// Each product callback is assigned with = rather than +=, so any handler set earlier on
        /// the product is replaced by this instance's method.
        /// </summary>
        private void LoadProductCallbacks()
        {
            if (Product == null) return;
            
            Product.Loaded = OnProductLoaded;
            Product.LoadFailed = OnProductLoadFailed;
            Product.Unloaded = OnProductUnloaded;
            Product.UpdateProgress = UpdateProgress;
            Product.UpdateFailed = UpdateFailed;
            Product.UpdateComplete = UpdateComplete;

            Product.ConnectedEndpoint.ConnectionStateChanged = OnEndpointConnectionStateChanged;
        }
        
        /// <summary>
        /// Nulls the same callbacks that LoadProductCallbacks sets. The endpoint handler is cleared
        /// only when the product has a connected endpoint.
        /// </summary>
        private void UnloadProductCallbacks()
        {
            if (Product == null) return;
            
            Product.Loaded = null;
            Product.LoadFailed = null;
            Product.Unloaded = null;
            Product.UpdateProgress = null;
            Product.UpdateFailed = null;
            Product.UpdateComplete = null;

            if (Product.ConnectedEndpoint != null)
                Product.ConnectedEndpoint.ConnectionStateChanged = null;
        }

        /// <summary>
        /// Creates a fresh diagnostics view model on each Start, so values from an earlier session
        /// are not carried over.
        /// </summary>
        private void InitDiagnosticDialog()
        {
            DiagnosticDialogVM = new DialogDiagnosticAlertViewModel();
            DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
        }

        /// <summary>
        /// The bar only moves forward: a report at or below the current value is ignored. For
        /// example, after 0.4 a report of 0.35 changes nothing, and 0.45 updates both the value and
        /// the percent text.
        /// </summary>
        private void UpdateProgress(Product product, float progress)
        {
            if (progress > FWUpdateProgress)
            {
                FWUpdateProgress = progress;
                FWUpdateProgressPercent = $"{Core.Utilities.Utilities.PercentAsInteger(FWUpdateProgress)}%";
            }
        }
        
        /// <summary>
        /// The reported version is not used; completion only switches the screen to the completed
        /// state.
        /// </summary>
        private void UpdateComplete(Product product, Version version)
        {
            FWUpdateCompleteState();
        }

        /// <summary>
        /// The failed state, with its analytics event, is set before the error dialog opens.
        /// Progress is left as it was, so the bar keeps showing how far the update got.
        /// </summary>
        private void UpdateFailed(Product product, Core.Error error)
        {
            FWUpdateFailedState();
            ShowErrorAlertDialog(error);
        }

        #region FirmwareUpdate States

        /// <summary>
        /// Resets the screen for a new attempt without logging an analytics event. Retries use it
        /// before discovery or StartFWUpdate run.
        /// </summary>
        protected virtual void FWUpdateInitState()
        {
            Logger.D("FW Update state: FWUpdateInitState()");
            IsTBLogoVisible = false;
            IsLoadingHeadset = false;
            IsFWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            FWUpdateProgress = 0.0f;
            FWUpdateProgressPercent = $"{Core.Utilities.Utilities.PercentAsInteger(FWUpdateProgress)}%";
        }

        /// <summary>
        /// Same screen flags as the init state, plus the initiated analytics event. The result
        /// tells StartFWUpdate whether to call BeginFirmwareUpdate.
        /// </summary>
        protected virtual bool FWUpdateState()
        {
            Logger.D("FW Update state: FWUpdateState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.INITIATED);
            IsLoadingHeadset = false;
            IsTBLogoVisible = false;
            IsFWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            FWUpdateProgress = 0.0f;
            FWUpdateProgressPercent = $"{Core.Utilities.Utilities.PercentAsInteger(FWUpdateProgress)}%";
            return true;
        }
        
        /// <summary>
        /// Internet error layout: logo shown, progress reset to zero and the not-available status
        /// logged.
        /// </summary>
        protected virtual void FWUpdateInternetErrorState()
        {
            
            Logger.D("FW Update state: FWUpdateInternetErrorState()");
            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.NOT_AVAILABLE);
            IsLoadingHeadset = false;
            IsTBLogoVisible = true;
            IsFWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            FWUpdateProgress = 0.0f;
            FWUpdateProgressPercent = $"{Core.Utilities.Utilities.PercentAsInteger(FWUpdateProgress)}%";
        }

        /// <summary>
        /// Sets only the visibility flags, so the progress value and its percent text remain as the
        /// last update left them.
        /// </summary>
        protected virtual void FWUpdateFailedState()
        {
            Logger.D("FW Update state: FWUpdateFailedState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.FAILED);
            IsLoadingHeadset = false;
            IsFWUpdateCompleted = false;
            IsTBLogoVisible = true;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
        }
        
        /// <summary>
        /// Logs the initiated event and shows the pre-update warning. StartFWUpdate runs only from
        /// the dialog's Update button, so an update never begins without that button being pressed.
        /// </summary>
        protected virtual void WarmBeforeUpdateState()
        {
            Logger.D("FW Update state: WarmBeforeUpdateState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.INITIATED);

            ShowAlertCustomDialog(Localized.FirmwareUpdate, Localized.BeforeFWUpdateSubTitle, Localized.BeforeFWUpdateDescription,
                "im_rx_tx_connected.svg", Localized.Update, args =>
                {
                    StartFWUpdate();
                });
        }

        /// <summary>
        /// Clearing UnloadDuringUpdating here keeps a later Loaded callback from being treated as a
        /// resumed update after success.
        /// </summary>
        protected virtual void FWUpdateCompleteState()
        {
            Logger.D("FW Update state: FWUpdateCompleteState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.SUCCESS);
            Product.UnloadDuringUpdating = false;
            IsLoadingHeadset = false;
            IsFWUpdateCompleted = true;
            IsTBLogoVisible = true;
            AreInstrunctionsVisible = false;
            IsWaveLoading = false;
        }

        /// <summary>
        /// Marks the update as completed while the loading indicator shows during navigation home;
        /// CompleteAction uses this state before leaving the page.
        /// </summary>
        protected virtual void FWUpdateBootingHeadsetState()
        {
            Logger.D("FW Update state: FWUpdateBootingHeadsetState()");

            AnalyticsLogging.FirmwareUpdateEvent(GlobalState.Instance.PlatformInfo, Product, _fwVersionBeforeUpdate,
                FW_UPDATE_STATUS.NAVIGATING_TO_HOME_SCREEN);
            IsFWUpdateCompleted = true;
            IsTBLogoVisible = false;
            IsLoadingHeadset = true;
            AreInstrunctionsVisible = false;
            IsWaveLoading = false;
        }
        
        #endregion
        
        #region Dialogs and Actions

        /// <summary>
        /// The two recovery codes open the recovery dialog, with the transmitter variant chosen for
        /// FW_RECOVERY_MODE_OLD. All other codes open the alert. For FW_WRONG_PRODUCT_TYPE and
        /// FW_NEWER_VERSION_NEEDED the alert has an empty cancel text and no secondary action, so
        /// Try Again is the only way out. Both dialogs route their easter egg gesture through
        /// EasterEggsCommand with the diagnostics dialog.
        /// </summary>
        protected virtual void ShowErrorAlertDialog(Core.Error error)
        {
            if (error.Code == Core.Error.CODE.FW_RECOVERY_MODE_NEW || error.Code == Core.Error.CODE.FW_RECOVERY_MODE_OLD)
            {
                Logger.D($"ShowErrorRecoveryModeDialog");
                ShowRecoveryModeDialog(error.Code == Core.Error.CODE.FW_RECOVERY_MODE_OLD, TryAgainAction(error),
                isTransmitter => { EasterEggsCommand(ShowDiagnostisAlertDialog); });
            }
            else
            {
                Logger.D($"ShowErrorAlertDialog");
                ShowAlertDialog(Localized.Error, GetErrorBody(error), Localized.TryAgain,
                    error.Code is Core.Error.CODE.FW_WRONG_PRODUCT_TYPE or Core.Error.CODE.FW_NEWER_VERSION_NEEDED
                        ? "" : Localized.Cancel, null, TryAgainAction(error),
                    error.Code is Core.Error.CODE.FW_WRONG_PRODUCT_TYPE or Core.Error.CODE.FW_NEWER_VERSION_NEEDED
                        ? null : GetErrorSecondaryAction(error), isTransmitter => { EasterEggsCommand(ShowDiagnostisAlertDialog); });
            }
        }

        /// <summary>
        /// Declared async void, so callers continue before the dialog is built. Resolution, binding
        /// and Show all run on the main thread.
        /// </summary>
        protected virtual async void ShowRecoveryModeDialog(bool isTransmitter, Action<bool> tryAgainAction, Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomRecoveryModeDialog ??= RENNONORLocator.Instance.Resolve<ICustomRecoveryModeDialog>();
                SetRecoveryModeDialogBindingContext?.Invoke();
                CustomRecoveryModeDialog.ShowAction = SetRecoveryModeDialogIsVisibleAction;
                CustomRecoveryModeDialog.BuildRecoveryModeDialog(isTransmitter, tryAgainAction, easterEggsAction);
                CustomRecoveryModeDialog.ShowAction = SetRecoveryModeDialogIsVisibleAction;
                CustomRecoveryModeDialog.Show();
            });
        }

        /// <summary>
        /// Resolves the dialog first, so hiding works even if it was never shown in this session.
        /// Hiding reports false to the visibility action and then closes the dialog.
        /// </summary>
        protected virtual async void HideRecoveryModeDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomRecoveryModeDialog ??= RENNONORLocator.Instance.Resolve<ICustomRecoveryModeDialog>();
                SetRecoveryModeDialogBindingContext?.Invoke();
                CustomRecoveryModeDialog?.ShowAction?.Invoke(false);
                CustomRecoveryModeDialog?.Close();
            });
        }

        /// <summary>
        /// Also resolves the dialog on first use. Unlike show and hide, it runs on the caller's
        /// thread.
        /// </summary>
        protected virtual bool IsRecoveryModeDialogVisible()
        {
            CustomRecoveryModeDialog ??= RENNONORLocator.Instance.Resolve<ICustomRecoveryModeDialog>();
            SetRecoveryModeDialogBindingContext?.Invoke();
            return CustomRecoveryModeDialog.IsRecoveryModeDialogVisible;
        }
        
        /// <summary>
        /// Null gives the general text. The RX codes, HALO_RX_INVALID_STATUS and
        /// FW_WRONG_PRODUCT_TYPE give the receiver not-plugged text. The TX codes,
        /// HALO_TX_INVALID_STATUS and FW_NEWER_VERSION_NEEDED give the transmitter text. For
        /// example, FW_UPDATE_FAILED reaches the default arm and gives the general text.
        /// </summary>
        protected virtual string GetErrorBody(Core.Error error)
        {
            if (error == null)
                return Localized.FWUpdateGeneralError;
            
            return error.Code switch
            {
                Core.Error.CODE.NOT_ENOUGH_SYSTEM_RESOURCES => Localized.FWUpdateInternetError,
                Core.Error.CODE.FW_RECV_MINIMUM_NOT_PLUGGED => Localized.FWUpdateRXNotPlugError,
                Core.Error.CODE.HALO_RX_INVALID_STATUS => Localized.FWUpdateRXNotPlugError,
                Core.Error.CODE.FW_WRONG_PRODUCT_TYPE => Localized.FWUpdateRXNotPlugError,
                Core.Error.CODE.FW_TRANS_MINIMUM_NOT_PLUGGED => Localized.FWUpdateTXNotPlugError,
                Core.Error.CODE.HALO_TX_INVALID_STATUS => Localized.FWUpdateTXNotPlugError,
                Core.Error.CODE.FW_NEWER_VERSION_NEEDED => Localized.FWUpdateTXNotPlugError,
                _ => Localized.FWUpdateGeneralError,
            };
        }
        
        /// <summary>
        /// Success handler that leaves the screen. It detaches the product manager's availability
        /// callbacks so discovery events do not act during navigation. It resets
        /// IsFWUpdateCompleted before navigating, so a later OnAppearing does not show the
        /// completed state again.
        /// </summary>
        protected virtual Action<bool> CompleteAction()
        {
            return async (arg) =>
            {
                HideAlertDialog();
                
                ProductManager.ProductAvailable = null;
                ProductManager.UnsupportedProductAvailable = null;
                ProductManager.ProductUnavailable = null;

                FWUpdateBootingHeadsetState();
                
                RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus =
                    IConnectStatusService.AppConnectStatus.ShowConnectedToast;
                
                IsFWUpdateCompleted = false;
                await CSNavigation.GoRoot();
            };
        }

        /// <summary>
        /// The returned handler keeps the error it was built for, so one dialog always retries
        /// along one path.
        /// </summary>
        protected virtual Action<bool> TryAgainAction(Core.Error error)
        {
            return (arg) =>
            {
                // The two recovery codes are shown in the recovery dialog and the wrong type and
                // newer version codes in the alert dialog; retry for these four waits for
                // rediscovery. Other errors retry the update directly.
                switch (error.Code)
                {
                    case Core.Error.CODE.FW_RECOVERY_MODE_NEW:
                    case Core.Error.CODE.FW_RECOVERY_MODE_OLD:
                    case Core.Error.CODE.FW_WRONG_PRODUCT_TYPE:
                    case Core.Error.CODE.FW_NEWER_VERSION_NEEDED:
                        CustomRecoveryModeDialog.Close();
                        CustomRecoveryModeDialog.ShowAction?.Invoke(false);
                        CustomAlertDialog?.Close();
                        CustomAlertDialog?.ShowAction?.Invoke(false);
                        // Each endpoint's handler is cleared and set again, so any endpoint, and
                        // not only the one connected before the failure, brings rediscovery back
                        // into OnEndpointConnectionStateChanged.
                        Product.Endpoints.ForEach(endpoint =>
                        {
                            endpoint.ConnectionStateChanged = null;
                            endpoint.ConnectionStateChanged = OnEndpointConnectionStateChanged;
                        });
                        FWUpdateInitState();
                        Product.StartDiscovery();
                        break;
                    default:
                        // This path closes the alert dialog directly, since only the alert dialog
                        // offers it.
                        CustomAlertDialog.Close();
                        CustomAlertDialog.ShowAction?.Invoke(false);
                        // Discovery is started only for a disconnected product; StartFWUpdate then
                        // connects, begins the update or reports the failure again.
                        if (!Product.IsConnected)
                        {
                            Product.StartDiscovery();
                        }
                        
                        FWUpdateInitState();
                        StartFWUpdate();
                        break;
                }
            };
        }

        /// <summary>
        /// The checks are ordered and only the if/else-if chain is exclusive; CONNECTED to
        /// DISCOVERING matches the first check and none of the later ones.
        /// </summary>
        protected virtual void OnEndpointConnectionStateChanged(ProductEndpoint endpoint, CONNECTION_STATE previousState, CONNECTION_STATE newState)
        {
            Logger.I($"endpoint: {endpoint}, previousState: {previousState}, newState: {newState}");
            
            // If Disconnecting status then we must clean up and navigate to home
            if (previousState == CONNECTION_STATE.CONNECTED && newState == CONNECTION_STATE.DISCOVERING)
            {
                // During an update this transition is ignored, since dropping the link is expected
                // then; the unload and load callbacks handle that case.
                if (Product != null && !Product.IsUpdating)
                {
                    Product.OnUnavailable();
                    ClearScreenAndGoHome();
                }
            }
            
            // A newly discovered endpoint (its device found on the bus) is connected at once, and
            // discovery stops so that only this endpoint is pursued.
            if (previousState == CONNECTION_STATE.DETACHED && newState == CONNECTION_STATE.DISCONNECTED)
            {
                Product.StopDiscovery();
                endpoint.Connect();
            }
            else if (previousState == CONNECTION_STATE.CONNECTED &&
                     newState is CONNECTION_STATE.BONDING or CONNECTION_STATE.DISCONNECTED)
            {
                // Going home happens only when no endpoint is left connected. If another endpoint
                // still holds the connection, the screen stays.
                if (Product.ConnectedEndpoint == null)
                {
                    ClearScreenAndGoHome();
                }
            }
            else if (newState == CONNECTION_STATE.CONNECTED && !Product.IsUpdating)
            {
                // The retry load resumes the update in OnProductLoaded.
                Product.Load(updateFW: false, activateUpdate: true, startDiscovery: true);
            }
        }
        
        /// <summary>
        /// Cancel handler. It unloads a loaded product without a discovery callback, then detaches
        /// every product and endpoint handler so nothing calls back into this instance after it
        /// leaves. It then shows the disconnected toast and hides the alert before navigating home.
        /// </summary>
        protected virtual Action<bool> GetErrorSecondaryAction(Core.Error error)
        {
            return async (arg) =>
            {
                if (Product.IsLoaded)
                {
                    Product.Unload(discoveryCallback: false, false);
                }

                UnloadProductCallbacks();

                Product.Endpoints.ForEach(endpoint =>
                {
                    endpoint.ConnectionStateChanged = null;
                });
                
                RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus =
                    IConnectStatusService.AppConnectStatus.ShowDisconnectedToast;
                
                CustomAlertDialog.ShowAction?.Invoke(false);
                await CSNavigation.GoRoot();
            };
        }

        /// <summary>
        /// Queued onto the main thread, so the caller returns before cleanup runs. This instance's
        /// handlers come off the product, and every product re-registers its own endpoint handlers
        /// so the product manager regains connection events. The PC-mode flags are reset before
        /// navigating to the root.
        /// </summary>
        protected void ClearScreenAndGoHome()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                UnloadProductCallbacks();
                //register again the actions for the products.
                var productManager = RENNONORLocator.Instance.Resolve<IProductManager>();

                foreach (var product in productManager.AllProducts)
                {
                    product.RegisterEndpointActionHandlers();
                }

                RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus =
                    IConnectStatusService.AppConnectStatus.ShowDisconnectedToast;

                IsSwitchToPCModeVisible = false;
                IsPlayStationPlatformMode = false;
                await CSNavigation.GoRoot();
            });
        }
        
        #endregion

        #region Diagnostics Functions

        /// <summary>
        /// Created in Start; ShowDiagnostisAlertDialog recreates it when it is null.
        /// </summary>
        public DialogDiagnosticAlertViewModel DiagnosticDialogVM { get; set; }

        /// <summary>
        /// The dialog values are reset on every opening, so each show starts from the initial
        /// diagnostics values.
        /// </summary>
        protected async void ShowDiagnostisAlertDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                DiagnosticDialogVM ??= new DialogDiagnosticAlertViewModel();
                DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
                DiagnosticDialogVM.ShowAction = SetAlertDiagnosticsialogIsVisibleAction;
                SetAlertDiagnosticsBindingContext?.Invoke();
                DiagnosticDialogVM.Show();
            });
        }

        #endregion
        
        #region Commands

        /// <summary>
        /// Created on first access and cached; the tap goes through EasterEggsCommand instead of
        /// opening diagnostics directly.
        /// </summary>
        public ICommand EasterEggsClickedCommand =>
            _easterEggsClickedCommand ??= new Command(() => EasterEggsCommand(ShowDiagnostisAlertDialog));

        /// <summary>
        /// Also cached on first access; this command opens the diagnostics dialog with no gate.
        /// </summary>
        public ICommand ShowDiagnosticsAlertDialog =>
            _showDiagnosticsAlertDialog ??= new Command(ShowDiagnostisAlertDialog);
        
        #endregion

        #region Bindings Variables

        private bool _isTBLogoVisible;
        public bool IsTBLogoVisible
        {
            get => _isTBLogoVisible;
            // Raises a change on every set, even when the value is the same.
            set
            {
                _isTBLogoVisible = value;
                OnPropertyChanged(nameof(IsTBLogoVisible));
            }
        }
        private float _fwUpdateProgress;
        public float FWUpdateProgress
        {
            get => _fwUpdateProgress;
            // Has no equality check, so every accepted progress report notifies the view;
            // UpdateProgress filters out lower values before setting it.
            set
            {
                _fwUpdateProgress = value;
                OnPropertyChanged(nameof(FWUpdateProgress));
            }
        }
        
        private string _fwUpdateProgressPercent;
        public string FWUpdateProgressPercent
        {
            get => _fwUpdateProgressPercent;
            // Equal strings are skipped, so progress reports that round to the same percent raise
            // no extra notification.
            set
            {
                if (value == _fwUpdateProgressPercent)
                    return;
                
                _fwUpdateProgressPercent = value;
                OnPropertyChanged(nameof(FWUpdateProgressPercent));
            }
        }
        
        private bool _isLoadingHeadset;
        public bool IsLoadingHeadset
        {
            get => _isLoadingHeadset;
            // From here on, setters skip equal values and notify only on a real change.
            set
            {
                if (_isLoadingHeadset == value)
                    return;
                
                _isLoadingHeadset = value;
                OnPropertyChanged(nameof(IsLoadingHeadset));
            }
        }
        private bool _areInstrunctionsVisible;
        public bool AreInstrunctionsVisible
        {
            get => _areInstrunctionsVisible;
            set
            {
                if (_areInstrunctionsVisible == value)
                    return;
                
                _areInstrunctionsVisible = value;
                OnPropertyChanged(nameof(AreInstrunctionsVisible));
            }
        }
        private bool _isWaveLoading;
        public bool IsWaveLoading
        {
            get => _isWaveLoading;
            set
            {
                if (_isWaveLoading == value)
                    return;
                
                _isWaveLoading = value;
                OnPropertyChanged(nameof(IsWaveLoading));
            }
        }

        private bool _isSwitchToPCModeVisible;
        public bool IsSwitchToPCModeVisible
        {
            get => _isSwitchToPCModeVisible;
            set
            {
                if (_isSwitchToPCModeVisible == value)
                    return;
                _isSwitchToPCModeVisible = value;
                OnPropertyChanged(nameof(IsSwitchToPCModeVisible));
            }
        }
        
        private bool _isPlayStationPlatformMode = false;
        public bool IsPlayStationPlatformMode  
        {
            get => _isPlayStationPlatformMode ;
            // Reset to false by ClearScreenAndGoHome together with IsSwitchToPCModeVisible.
            set
            {
                if (_isPlayStationPlatformMode  == value)
                    return;
                
                _isPlayStationPlatformMode  = value;
                OnPropertyChanged(nameof(IsPlayStationPlatformMode ));
            }
        }
        
        public string _switchToPCModeText;
        public string SwitchToPCModeText
        {
            get => _switchToPCModeText;
            // Notifies only when the text changes; neither the text nor its field is set elsewhere
            // in this class.
            set
            {
                if (_switchToPCModeText == value)
                    return;
                _switchToPCModeText = value;
                OnPropertyChanged(nameof(SwitchToPCModeText));
            }
        }
        #endregion
    }
}
