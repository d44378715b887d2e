using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Services.ClassicBluetoothStatus;
using RENNONOR.Core.Services.WebBrowsing;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// Generic view model that supports registration / un-registration and binding.
    /// </summary>
    public abstract class BaseViewModel : BindableObject
    {
        /// <summary>
        /// Applicaton-wide product management.
        /// 
        /// </summary>
        protected IProductManager ProductManager { get; set; }

        /// <summary>
        /// Resolved once in the constructor; nothing in this class reads it, so subclasses are the
        /// only users.
        /// </summary>
        protected IWorkflowManager WorkflowManager { get; set; }
        /// <summary>
        /// Webbrowser
        /// </summary>
        protected IWebBrowser WebBrowser;

        /// <summary>
        /// Analytics
        /// </summary>
        protected IAnalyticsLogger AnalyticsLogging;

        /// <summary>
        /// Classic Bluetooth manager
        /// </summary>
        protected IClassicBluetoothHSStatusManagerService ClassicBluetoothHDStatusManager { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected BaseViewModel()
        {
            // Services come from the locator at construction time, so the locator must be set up
            // before any view model is created.
            ProductManager = RENNONORLocator.Instance.Resolve<IProductManager>();
            WorkflowManager = RENNONORLocator.Instance.Resolve<IWorkflowManager>();
            AnalyticsLogging = RENNONORLocator.Instance.Resolve<IAnalyticsLogger>();
            // This one comes from the Forms DependencyService instead, and may be null until a
            // platform implementation is registered.
            ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManagerService>();
        }

        /// <summary>
        /// Transition in: get this view model ready to be shown.
        /// </summary>
        /// <returns></returns>
        public virtual Task Start()
        {
            Logger.T();

            // Each call to Start replaces the product manager handlers with this instance's, so
            // only the most recently started view model gets the events.
            RegisterEventHandlers();

            // Nothing here is asynchronous; the Task only lets subclasses await base.Start().
            return Task.FromResult(true);
        }

        /// <summary>
        /// Call when the app is launching and the product is connected from the launch event handler.
        /// </summary>
        /// <param name="product"> The product</param>
        public void AppConnectedFromLaunchEvent(Product product)
        {
            // Uses GlobalState's platform info, so GlobalState must be populated before launch
            // events are logged.
            AnalyticsLogging.AppLaunchedSuccessConnectionEvent(GlobalState.Instance.PlatformInfo, product);
        }

        /// <summary>
        /// Call when the app is launching but the connect from launch event handler timed out.
        /// </summary>
        /// <param name="product"> The product </param>
        public void AppConnectTimeOutFromLaunchEvent(Product product)
        {
            //The bluetooth device names paired with the computer
            List<string> pairedDevicesNames;

            //get classic bluetooth device
            if (ClassicBluetoothHDStatusManager == null)
                ClassicBluetoothHDStatusManager = DependencyService.Get<IClassicBluetoothHSStatusManagerService>();
            // Lazily resolved again because the constructor lookup can return null; if it is still
            // null, this call throws.
            pairedDevicesNames = ClassicBluetoothHDStatusManager.GetPairedDevicesNames();

            // The paired device names go into the timeout event alongside the platform and
            // product.
            AnalyticsLogging.AppConnectTimeoutFromLaunchEvent(pairedDevicesNames, GlobalState.Instance.PlatformInfo, product);
        }

        /// <summary>
        /// Resign: push yourself off the stack.
        /// </summary>
        protected virtual void Resign(ViewModelResults results)
        {
            Logger.T();

            // Handlers are detached before the checks below, so even a resign that throws leaves
            // this view model no longer listening.
            UnregisterEventHandlers();

            /*
             *  So far the only instance we get resigned with a
             *  null product is when we are unplugged during flash.
             */
            if (results?.Product == null)
            {
                // This throws when there are no results or they carry no product; the throw skips
                // OnViewModelResigned.
                throw new HardwareConnectionException("Device unplugged exeption.");
            }

            // Results and their product are both non-null here.
            OnViewModelResigned(results.Product);
        }

        /// <summary>
        /// Catch the upstream view model resign event
        /// </summary>
        /// <param name="product"> The Product. </param>
        protected virtual void OnViewModelResigned(Product product)
        {
            Logger.I();

            // The persistent state store is resolved as the analytics state service because it
            // supplies the stored log level.
            IAnalyticsState analyticsStateService = RENNONORLocator.Instance.Resolve<IPersistentState>();

            //Check to make sure we have an initialized Firmware version before we attempt to log information.
            if (product.LatestFirmwareVersion == null)
                product.LatestFirmwareVersion = new Version();

            //App connected to device from launch event handler
            AnalyticsLogging.AppConnectedFromLaunchEvent(GlobalState.Instance.PlatformInfo);

            //Track product Success event
            AnalyticsLogging.LaunchingProductSuccessEvent(product);

            //Set the log level. Staging or development mode traces everything, else the stored log level is used
            Logger.Instance.Level = RENNONOR.Core.Utilities.Utilities.IsStagingOrDevelopmentMode(GlobalState.Instance.RunMode) ? LoggerLevel.TRACE : analyticsStateService.GetLogLevel().Value;
        }

        /// <summary>
        /// Catch the product available event.
        /// </summary>
        /// <param name="product"> The product. </param>
        protected virtual void OnProductAvailable(Product product)
        {
            // The product must be non-null; GetType() on null throws.
            Logger.I($"product: {product.GetType().Name}");
        }

        /// <summary>
        /// Catch the unsupported product event.
        /// </summary>
        /// <param name="product"></param>
        protected virtual void OnUnsupportedProductAvailable(Product product)
        {
            Logger.I($"Unsupproted product: {product.GetType().Name}");
        }

        /// <summary>
        /// Catch the product unavailable event.
        /// </summary>
        /// <param name="product"> The product. </param>
        protected virtual void OnProductUnavailable(Product product)
        {
            Logger.I($"product: {product.GetType().Name}");
        }

        /// <summary>
        /// Catch the product unloaded event.
        /// </summary>
        /// <param name="product"> The Product.  </param>
        /// <param name="duringUpdate"></param>
        protected virtual void OnProductUnloaded(Product product, bool duringUpdate)
        {
            Logger.I($"product: {product}, duringUpdate: {duringUpdate}");
        }

        /// <summary>
        /// Register view and data model event handlers.
        /// </summary>
        protected virtual void RegisterEventHandlers()
        {
            Logger.T();

            //Remove all existing event handlers
            ProductManager.ProductAvailable = null;
            ProductManager.UnsupportedProductAvailable = null;
            ProductManager.ProductUnavailable = null;

            ProductManager.ProductAvailable = OnProductAvailable;
            ProductManager.UnsupportedProductAvailable = OnUnsupportedProductAvailable;
            ProductManager.ProductUnavailable = OnProductUnavailable;
        }

        /// <summary>
        /// UN-Register view and data model event handlers.
        /// </summary>
        protected virtual void UnregisterEventHandlers()
        {
            Logger.T();

            // The removal is followed by assigning null below, so every handler is cleared, not
            // just this instance's.
            ProductManager.ProductAvailable -= OnProductAvailable;
            ProductManager.ProductUnavailable -= OnProductUnavailable;
            // UnsupportedProductAvailable is left set and keeps pointing at this view model after
            // it unregisters.
            ProductManager.ProductAvailable = null;
            ProductManager.ProductUnavailable = null;
        }

        /// <summary>
        /// Detaches this view model from the product manager's events.
        /// </summary>
        public virtual void Dispose()
        {
            UnregisterEventHandlers();
        }

        /// <summary>
        /// Call method to launch webpage in webbrowserview in app or launch in separate app(System dependent).
        /// </summary>
        /// <param name="uri"></param>
        protected async Task OpenBrowserInAppOrApp(string uri)
        {
            if (WebBrowser == null)
            {
                // The browser is resolved on first use and kept for later calls.
                WebBrowser = RENNONORLocator.Instance.Resolve<IWebBrowser>();
            }
            // If the resolve yields null, the awaited expression is null and the await throws
            // NullReferenceException.
            await WebBrowser?.OpenWebBrowser(uri);
        }
    }

    /// <summary>
    /// Generic view model that supports initialization with a parameter.
    /// </summary>
    /// <typeparam name="TParameter"> Initialization parameter type. </typeparam>
    public abstract class BaseViewModel<TParameter> : BaseViewModel
    {
        /// <summary>
        /// Transition in: get this view model ready to be shown with a parameter.
        /// </summary>
        /// <param name="parameter"> Initialization parameter. </param>
        /// <returns></returns>
        public abstract Task Start(TParameter parameter);
    }
}
