/*
 * Base view model for the app's screens: it reacts to product connection changes, checks firmware
 * and routes to the right home screen. The constructor fetches the shared services. Start
 * subscribes to the product manager's connection-state event, and Resign removes that
 * subscription, so each Start should be matched by one Resign. For landing results, Resign then
 * logs analytics, sets the logger level and queues navigation to a home view model chosen by
 * platform and product type. FWCheckUpdates compares the running and latest firmware and shows a
 * reusable alert dialog whose OK button opens a link. The generic subclass adds a Start that takes
 * a typed parameter.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using RENNONOR.Diagnostic;
using RENNONOR.HSAnalytics;
using RENNONOR.Locator;
using RENNONOR.Products;
using RENNONOR.Products.Viper;
using RENNONOR.Products.S700v2;
using RENNONOR.Products.S700v1;
using RENNONOR.Services.Navigation;
using RENNONOR.Services.ClassicBluetoothStatus;
using RENNONOR.Utilities;
using RENNONOR.View.Dialogs.Mobile;
using RENNONOR.Products.EventArgs;

using RENNONOR.Products.Workflows;

using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;
using RENNONOR.ViewModel.HomeViewModel.Viper.Desktop;
using RENNONOR.ViewModel.HomeViewModel.S700v2.Mobile;
using RENNONOR.ViewModel.HomeViewModel.S700v1.Mobile;
using RENNONOR.Resources.Localization;

namespace RENNONOR.ViewModel
{
    /// <summary>
    /// Carries the ViewModelResults of a view model that has resigned.
    /// </summary>
    public class ViewModelResignedEventArgs : EventArgs
    {
        public ViewModelResignedEventArgs (ViewModelResults results)
        {
            this.Results = results;
        }

        /// <summary>
        /// The private setter means Results is set only by the constructor.
        /// </summary>
        public ViewModelResults Results { get; private set; }
    }

    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        protected INavigationService Navigation { get; private set; }
        protected IProductManager ProductManager { get; set; }
        protected IWorkflowManager WorkflowManager { get; set; }
        /// <summary>
        /// Unlike the other services, this one comes from DependencyService and not the locator.
        /// AppConnectTimeOutFromLaunchEvent fetches it again if it is null.
        /// </summary>
        protected IClassicBluetoothHSStatusManager ClassicBluetoothHDStatusManager { get; set;}

        protected IAnalyticsLogging AnalyticsLogging = null;

        /// <summary>
        /// Created lazily by ShowUpdateFWMessage and reused by later calls until ClearAlertDialog
        /// sets it back to null.
        /// </summary>
        protected AlertSwitchDialog AlertDialog = null;

        /// <summary>
        /// Services are read once, at construction, so the locator and DependencyService must
        /// already be able to supply them when any derived view model is created.
        /// </summary>
        protected BaseViewModel()
        {
            this.ProductManager = RENNONORLocator.Instance.Resolve<IProductManager>();
            this.WorkflowManager = RENNONORLocator.Instance.Resolve<IWorkflowManager>();
            this.Navigation = RENNONORLocator.Instance.Resolve<INavigationService>();
            this.AnalyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogging>();
            this.ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManager>();
        }

        /// <summary>
        /// Overrides should call this base version, or the connection-state handler is never
        /// attached. Calling Start twice without a Resign attaches the handler twice, so each state
        /// change is handled twice.
        /// </summary>
        public virtual Task Start()
        {
            Logger.T();

            this.RegisterEventHandlers();

            return Task.FromResult (true);
        }
        
        public void AppConnectedFromLaunchEvent(Product product)
        {

            this.AnalyticsLogging.AppLaunchedSuccessConnectionEvent(GlobalState.Instance.PlatformInfo,product);

        }

        /// <summary>
        /// Collects the names of paired devices and sends them with the platform info and product
        /// to the connect-timeout analytics event.
        /// </summary>
        public void AppConnectTimeOutFromLaunchEvent(Product product)
        {
            // Fetches the status manager again if it is null, for example when none was supplied
            // at construction.
            if(this.ClassicBluetoothHDStatusManager == null)
            {
                this.ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManager>();
            }

            
            var pairedDevices = this.ClassicBluetoothHDStatusManager.GetPairedDevicesNames();
            this.AnalyticsLogging.AppConnectTimeoutFromLaunchEvent(pairedDevices, GlobalState.Instance.PlatformInfo, product);

        }

        public void FWCheckUpdates(Product product)
        {
            try{
                // Both versions must differ from default(FWVersion). Otherwise only a warning is
                // logged and no prompt is shown. A null product throws NullReferenceException
                // here, and the catch below does not handle it.
                if (product.LatestFirmwareVersion != default(FWVersion) && product.FirmwareVersion != default(FWVersion))
                {
                    // Prompts when the latest version is newer and its priority is MID or HIGH, or
                    // in STAGING mode whatever the versions are. Example: running 1.2 with latest
                    // 1.3 at LOW priority shows no prompt outside staging, but the same versions
                    // at HIGH priority do.
                    if ((product.LatestFirmwareVersion > product.FirmwareVersion && (product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.MID || product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.HIGH)) || GlobalState.Instance.RunMode == RUN_MODE.STAGING)
                    {
                        string message = "New firmware available.  Running version: " + $"{product.FirmwareVersion}," +
                                                $" latest version: {product.LatestFirmwareVersion}";

                        // The exception is caught just below, so it never reaches the caller. It
                        // only carries the title, body and link into the catch block, which shows
                        // the dialog.
                        throw new RENNONOR.Utilities.FirmwareUpdateException(message) 
                                    { 
                                        Title = Localized.UpdateAvailable,
                                        Body = Localized.PleaseUpdate,
                                        Link = Localized.GetAudioHubLink
                                     };
                    }
                    else
                    {
                        Logger.I("Firmware is up-to-date.");
                    }
                }
                else
                {
                    Logger.W("Unable to determine latest firmware version.");
                }
            }catch(RENNONOR.Utilities.FirmwareUpdateException ex)
            {
                Logger.I(ex.Message);
                // isHighPriority is true here, so the Dismiss button is hidden and the only choice
                // is Learn More.
                ShowUpdateFWMessage(ex.Title,ex.Body,ex.Link,true);
            }
        }

        #region Navigation callbacks
        /// <summary>
        /// Removes the event handlers before it checks the results. Any result that is not
        /// LandingViewModelResults, null included, throws HardwareConnectionException with the
        /// handlers already detached.
        /// </summary>
        protected virtual void Resign(ViewModelResults results)
        {
            Logger.T();

            this.UnregisterEventHandlers();

            LandingViewModelResults lr = results as LandingViewModelResults;

            if(lr == null)
            {
                throw new RENNONOR.Utilities.HardwareConnectionException(("Device unplugged exeption."));
            }

            this.OnViewModelResigned(lr.Product);
        }
        #endregion

        #region Overrideables
        /// <summary>
        /// Runs only for landing results. It replaces a null LatestFirmwareVersion with a new
        /// FWVersion, records launch analytics, sets the log level and then queues navigation to
        /// the home page for the product.
        /// </summary>
        private void OnViewModelResigned(Product product)
        {
            Logger.I();
            if(product.LatestFirmwareVersion == null)
            {
                product.LatestFirmwareVersion = new FWVersion();
            }
            
           
            this.AnalyticsLogging.AppConnectedFromLaunchEvent(GlobalState.Instance.PlatformInfo);
            this.AnalyticsLogging.LaunchingProductSuccessEvent(product);
            
            // Staging and development modes force TRACE logging. Other modes use the level saved
            // in PersistentState.
            Logger.Instance.Level = RENNONOR.Utilities.Utilities.IsStagingOrDevelopmentMode(GlobalState.Instance.RunMode) ? LoggerLevel.TRACE : PersistentState.Instance.LogLevel;


            // Navigation is queued on the UI thread and runs after this method returns. An
            // exception thrown inside the lambda, such as the not-implemented ones below, does not
            // reach the caller of Resign.
            Device.BeginInvokeOnMainThread(async () => 
            {
                switch (GlobalState.Instance.PlatformInfo.Platform)
                {
                    // iOS and Android use the same mapping. The first type check that matches
                    // navigates and breaks out, and a product matching none of them causes no
                    // navigation.
                    case Platform.NATIVE_PLATFORM.iOS:
                    case Platform.NATIVE_PLATFORM.Android:
                        if (product is ViperXProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeViperXMobileViewModel, Product>(product);
                            break;
                        }
                        if (product is ViperPProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeViperPMobileViewModel, Product>(product);
                            break;
                        }
                        if (product is S700v2XProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeS700v2XMobileViewModel, Product>(product);
                            break;
                        }
                        if (product is S700v2PProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeS700v2PMobileViewModel, Product>(product);
                            break;
                        }
                        if (product is S700v1PProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeS700v1PMobileViewModel, Product>(product);
                            break;
                        }
                        if (product is S700v1XProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeS700v1XMobileViewModel, Product>(product);
                            break;
                        }
                        break;
                    // Every other platform uses the desktop home view models. Viper products are
                    // the only ones with a desktop page, and each S700 variant throws here.
                    default:
                        if (product is ViperXProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeViperXDesktopViewModel, Product>(product);
                        }
                        if (product is ViperPProduct)
                        {
                            await this.Navigation.SetNewNavigationPageAsync<HomeViperPDesktopViewModel, Product>(product);
                            break;
                        }
                        if (product is S700v2XProduct)
                        {
                            throw new System.Exception("S700v2X not implemented on this platform.");
                        }
                        if (product is S700v2PProduct)
                        {
                            throw new System.Exception("S700v2P not implemented on this platform.");
                        } 
                        if (product is S700v1XProduct)
                        {
                            throw new System.Exception("S700v1X not implemented on this platform.");
                        }
                        if (product is S700v1PProduct)
                        {
                            throw new System.Exception("S700v1P not implemented on this platform.");
                        }                                                   
                        break;

                }

            });
        }
        #endregion

        #region INotifyPropertyChanged Info
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With CallerMemberName, a call from a property setter with no argument raises the event
        /// with that property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName=null)
        {
            PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Navigation Methods
        /// <summary>
        /// Fire-and-forget: GoBack returns once the call is queued on the UI thread, before
        /// navigation has finished.
        /// </summary>
        protected void GoBack()
        {
            Device.BeginInvokeOnMainThread(async () => 
            {
                await this.Navigation.GoBack();
            });
        }
        #endregion

        #region Product Event Handler Overridables
        /// <summary>
        /// These four hooks only log. Subclasses override them to react to connection changes and
        /// errors routed through the handlers below.
        /// </summary>
        protected virtual void OnProductConnected(Product product)
        {
            Logger.I("OnProductConnected(): " + product.GetType().Name);
        }

        protected virtual void OnProductDisconnected(Product product)
        {
            Logger.I("OnProductDisconnected(): " + product.GetType().Name);
        }

        protected virtual void OnProductConnecting(Product product)
        {
            Logger.I("[{0}] OnProductConnecting(): {1}", this.GetType().Name, product.GetType().Name);
        }

        protected virtual void OnProductError(Error error)
        {
            Logger.I("[{0}] OnProductError(): {1}",this.GetType().Name,error.GetType().Name); 
        }
        #endregion

        #region Event Handler Registration
        /// <summary>
        /// Subscribes only to connection-state changes. An override that adds subscriptions should
        /// remove the same ones in UnregisterEventHandlers, because Resign calls that method.
        /// </summary>
        protected virtual void RegisterEventHandlers()
        {
            Logger.T();

            Logger.T (string.Format ("this.ProductManager: {0}", this.ProductManager));
            this.ProductManager.ProductConnectionStateChangedEventHandler += this.HandleProductConnectionStateChangedEvent;
            
        }

        /// <summary>
        /// Must remove exactly the handler that RegisterEventHandlers added. Otherwise the product
        /// manager keeps a reference to this view model and keeps calling it after Resign.
        /// </summary>
        protected virtual void UnregisterEventHandlers()
        {
            Logger.T();

            this.ProductManager.ProductConnectionStateChangedEventHandler -= this.HandleProductConnectionStateChangedEvent;
            
        }

        /// <summary>
        /// Reuses the existing dialog or creates one. It clears the previous callbacks first, so an
        /// earlier dialog's actions cannot fire for this message. The close button and checkbox
        /// stay hidden.
        /// </summary>
        protected virtual void ShowUpdateFWMessage(string title, string body, string link,bool isHighPriority)
        {
            Logger.D("ShowUpdateFWMessage()");

            if(this.AlertDialog == null)
            {
                this.AlertDialog = new AlertSwitchDialog();
            }

            this.ClearAlertDialogActions();

            this.AlertDialog.TitleLabel = title;
            this.AlertDialog.ButtonOkLabel = Localized.LearnMore;
            this.AlertDialog.ButtonCancelLabel = Localized.Dismiss;
            this.AlertDialog.BodyLabel = body;
            this.AlertDialog.IsCancelButtonVisible = !isHighPriority;
            this.AlertDialog.IsCheckboxVisible = false;
            this.AlertDialog.IsCloseButtonVisible = false;

            // The lambda captures the link from this call, so each prompt opens its own link.
            this.AlertDialog.OkAction = async (param) => {
                await UpdateFWAlertDialogOkAction(link);
            };

            this.AlertDialog.InitAlertDialog();

            // Not awaited, so the method returns before the dialog has been pushed.
            this.Navigation.PushAlertDialogAsync(this.AlertDialog);

        }

        /// <summary>
        /// Uses Xamarin.Essentials Launcher to open the link in the platform's default handler.
        /// </summary>
        async Task UpdateFWAlertDialogOkAction(string link)
        {
            await Launcher.OpenAsync(link);
        }

        /// <summary>
        /// Clears the callbacks before dropping the dialog, so a dialog still shown cannot call
        /// back into this view model. The next ShowUpdateFWMessage then creates a new dialog.
        /// </summary>
        protected void ClearAlertDialog()
        {
            this.ClearAlertDialogActions();

            this.AlertDialog = null;

        }

        protected void ClearAlertDialogActions()
        {
            // Returns without doing anything when no dialog has been created yet.
            if(this.AlertDialog == null)
            {
                return;
            }

            this.AlertDialog.CloseAction = null;
            this.AlertDialog.OkAction = null;
            this.AlertDialog.CancelAction = null;
        }

//  Connection Event Handlers
        public void HandleProductConnectionStateChangedEvent(object sender, ProductConnectionStateChangedEventArgs args)
        {
            // Maps the connection state to one hook: CONNECTING goes to OnProductConnecting,
            // DISCONNECTING and DISCONNECTED both go to OnProductDisconnected, and CONNECTED goes
            // to OnProductConnected. Any other state is ignored.
            Logger.T();

            Product product = args.Product;

            if (args.ConnectionState == RENNONOR.Platform.CONNECTION_STATE.CONNECTING)
            {
                this.OnProductConnecting(product);
            }
            else if (args.ConnectionState == RENNONOR.Platform.CONNECTION_STATE.DISCONNECTING ||
                args.ConnectionState == RENNONOR.Platform.CONNECTION_STATE.DISCONNECTED)
            {
                this.OnProductDisconnected(product);
            }
            else if (args.ConnectionState == RENNONOR.Platform.CONNECTION_STATE.CONNECTED)
            {
                this.OnProductConnected(product);
            }
        }

        /// <summary>
        /// Logs the error description, then hands the error to the OnProductError hook.
        /// </summary>
        public void HandleProductErrorEvent(object sender, Error error)
        {
            Logger.T("[{0}] HandleProductErrorEvent() [{1}]",this.GetType().Name,error.Description); 
            this.OnProductError(error);
        }
        #endregion
    }

    /// <summary>
    /// For view models that need a typed argument at start. The parameterless Start from the base
    /// class is still inherited, and its handler registration applies only when it is called.
    /// </summary>
    public abstract class BaseViewModel<TParameter> : BaseViewModel
    {
        protected BaseViewModel() {}

        public abstract Task Start(TParameter parameter);
    }
}
