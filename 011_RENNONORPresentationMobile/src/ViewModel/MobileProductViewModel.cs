using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel;
using RENNONOR.Core.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Mobile and product view model.
    /// </summary>
    public abstract class MobileProductViewModel : MobileBaseViewModel<Product>
    {
        /**** Properties ****/

        private const int EASTEREGG_COUNT = 5;
        /// <summary>
        /// Counts taps up to EASTEREGG_COUNT and then stops, so it never grows past 5.
        /// </summary>
        protected int _easterEgg = 0;

        protected IPersistentState PersistentState;
        protected const string TRADEMARK_SYMBOL = "™";

        public Product Product
        {
            get;
            set;
        }

        private string _productName = string.Empty;
        private bool _isDiagnosticsVisible;

        private string _platformName = string.Empty;

        private string _appVersion = string.Empty;

        private string _firmwareVersion = string.Empty;

        private ICommand _easterEggClickedCommand;

        private ICommand _diagnosticsClickedCommand;

        private ICommand _privacyPolicyClickedCommand;

        private ICommand _feedbackClickedCommand;

        /**** Constructor ****/

        protected MobileProductViewModel()
        {
            PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
        }

        /**** Methods ****/

        /// <summary>
        /// Check to see if there is new firmware available.
        /// </summary>
        /// <returns><c>true</c> if this instance is stage mode development mode; otherwise, <c>false</c>.</returns>
        protected bool CheckFirmwareUpdate()
        {
            if (Product == null)
            {
                return false;
            }

            // Staging and development builds always report an update, so the update path can be
            // exercised without newer firmware.
            return RENNONOR.Core.Utilities.Utilities.IsStagingOrDevelopmentMode(GlobalState.Instance.RunMode) || (Product.LatestFirmwareVersion > Product.FirmwareVersion);
        }

        /// <summary>
        /// Called when someone taps the easter egg.  Diagnostics become visible after enough taps.
        /// </summary>
        private void VerifyEasterEggAccess()
        {
            if (_easterEgg < EASTEREGG_COUNT)
            {
                _easterEgg++;
                // Becomes true on the fifth tap; this literal must match EASTEREGG_COUNT, and the
                // value is persisted through the setter.
                IsDiagnosticsVisible = _easterEgg >= 5;
            }
        }

        /// <summary>
        /// Called when someone taps on the Console and Console Version text.  Navigate to the 
        /// Diagnostics screen.
        /// </summary>
        private async Task DiagnosticsCommand()
        {
            await MobileNavigation.NavigateToAsync<DiagnosticsViewModel.DiagnosticsViewModel, Product>(Product);
        }

        /// <summary>
        /// Start the view model.  Call this |method after the constructor and any required
        /// parameters have been set.
        /// </summary>
        /// <param name="parameter">optional parameter</param>
        public override async Task Start(Product product)
        {
            // A null product throws here, so a Product is required even though the doc calls the
            // parameter optional.
            Logger.T(product.GetType().Name);
            Product = product;

            ProductName = Product.MarketingName;
            ConsoleName = Product.ConsoleName;

            // Unlike FWCheckUpdates, this assumes FirmwareVersion is non-null.
            FirmwareVersion = Product.FirmwareVersion.ToString();
            // Do NOT localize the app version parameters
            AppVersion = GlobalState.Instance.BuildInfo.VersionString + " (" + GlobalState.Instance.BuildInfo.BuildString + ")";

            await base.Start();
        }

        /// <summary>
        /// Called when the current view model has resigned.  Perform cleanup here and navigate to 
        /// the next view model if required.
        /// </summary>
        /// <param name="results">ViewModel results.</param>
        protected override void Resign(ViewModelResults results)
        {
            Logger.T("");
            base.Resign(results);
        }

        public string ProductCodeNameTm
        {
            get
            {
                // For example, a marketing name "X" gives "X™".
                return (Product.MarketingName + TRADEMARK_SYMBOL);
            }
        }

        // Add 'virtual' for test cases.

        public virtual string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
                OnPropertyChanged("ProductName");
            }
        }

        public virtual string ConsoleName
        {
            get
            {
                return _platformName;
            }
            set
            {
                _platformName = value;
                OnPropertyChanged("ConsoleName");
            }
        }

        public virtual string AppVersion
        {
            get
            {
                return _appVersion;
            }
            set
            {
                _appVersion = value;
                OnPropertyChanged("AppVersion");
            }
        }

        public virtual string FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }
            set
            {
                _firmwareVersion = value;
                OnPropertyChanged("FirmwareVersion");
            }
        }

        public bool IsDiagnosticsVisible
        {
            get
            {
                // Each read reloads the stored flag and calls .Value, so the store must already
                // hold a value; this also keeps the cache in step with the setter's change check.
                _isDiagnosticsVisible = PersistentState.GetIsDiagnosticsEnabled().Value;
                return _isDiagnosticsVisible;
            }
            set
            {
                // Persists and raises a change notice only when the value differs from the last
                // one read or written.
                if (_isDiagnosticsVisible != value)
                {
                    PersistentState.StoreDiagnosticsEnabled(value);
                    _isDiagnosticsVisible = value;
                    OnPropertyChanged("IsDiagnosticsVisible");
                }
            }
        }

        /// <summary>
        /// Commands are created lazily and cached, so bindings always get the same instance.
        /// </summary>
        public ICommand EasterEggClickedCommand => _easterEggClickedCommand ?? (_easterEggClickedCommand = new Command(VerifyEasterEggAccess));

        public ICommand DiagnosticsClickedCommand => _diagnosticsClickedCommand ?? (_diagnosticsClickedCommand = new Command(async () => await DiagnosticsCommand()));

        public ICommand PrivacyPolicyClickedCommand => _privacyPolicyClickedCommand ?? (_privacyPolicyClickedCommand = new Command(async () =>
         {
             IConstants platformConstants = DependencyService.Get<IConstants>();
             await base.OpenBrowserInAppOrApp(platformConstants.PrivacyPolicyLink);
         }));

        /// <summary>
        /// The "Send feedback" row of the about page: opens the feedback screen in its feedback mode.
        /// </summary>
        public ICommand FeedbackClickedCommand => _feedbackClickedCommand ?? (_feedbackClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<FeedbackViewModel.FeedbackViewModel, FEEDBACK_MODE>(FEEDBACK_MODE.FEEDBACK_FEEDBACK)));

    }
}
