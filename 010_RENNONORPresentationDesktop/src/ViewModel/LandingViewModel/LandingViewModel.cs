using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Network;
using RENNONOR.Core.Network.Client;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Workflows.AppVersion.Tasks;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel
{
    /// <summary>
    /// First desktop screen: waits for a headset, loads the first supported product that becomes
    /// available and then resigns, so the home screen of that product is shown. It also hosts the
    /// pairing guide, the diagnostics dialog, the "switch to PC mode" hint of a console dongle and,
    /// in development run mode, the fake-load buttons.
    /// </summary>
    public class LandingViewModel : DesktopDialogBaseViewModel
    {
        #region Fields

        private bool _connectingAnimationVisible;
        private bool _startProgressAnimation;
        private bool _debugIsVisible;
        private bool _isFakeLoadEnabled;
        private string _appVersionBuildNumber;
        private bool _isXBOXModeVisible;
        private bool _isAlertDriverDialogVisible;

        private ICommand _easterEggsClickedCommand;
        private ICommand _showDiagnosticsAlertDialog;
        private ICommand _pairingGuideClickedCommand;
        private ICommand _fakeLoadClickedCommand;
        private ICommand _alertDriverDialogClickedCommand;

        #endregion

        /// <summary>
        /// The product being loaded; null while the screen waits for a headset. Only this product's
        /// load callbacks are attached.
        /// </summary>
        protected Product Product { get; set; }

        public DialogDiagnosticAlertViewModel DiagnosticDialogVM { get; set; }

        public LandingViewModel() : base()
        {
            UpdateRunMode();
        }

        #region Lifecycle

        /// <summary>
        /// Runs on every appearance, also when the app comes back here from a home screen: the
        /// product manager events are taken back from the screen that had them, and the wait for a
        /// headset starts again unless a product is already being loaded.
        /// </summary>
        public virtual void OnAppearing()
        {
            Logger.I();
            UpdateRunMode();
            RegisterEventHandlers();

            if (Product != null)
            {
                LoadingState();
                return;
            }

            WaitingState();

            // A product that became available while another screen was shown (or that is still
            // attached after its home screen closed) is not announced again, so it is loaded now.
            Product available = ProductManager.AvailableProducts.FirstOrDefault(product => !product.IsLoaded);
            if (available != null)
            {
                LoadProduct(available);
            }
            else
            {
                ProductManager.StartDiscovery();
            }
        }

        /// <summary>
        /// Stops the animations; a load in progress keeps its callbacks so its result still
        /// arrives here.
        /// </summary>
        public virtual void OnDisappearing()
        {
            Logger.I();
            ConnectingAnimationVisible = false;
            StartProgressAnimation = false;
            DiagnosticDialogVM?.Hide();
        }

        #endregion

        #region Product events

        protected override void OnProductAvailable(Product product)
        {
            base.OnProductAvailable(product);

            product.GipProductConnected = OnGipProductConnected;

            // The first product found is the one loaded; others that appear meanwhile are ignored
            // until this one is loaded or gone.
            if (Product != null)
            {
                Logger.W($"Already loading {Product.GetType().Name}; ignoring {product.GetType().Name}.");
                return;
            }

            LoadProduct(product);
        }

        protected override void OnProductUnavailable(Product product)
        {
            base.OnProductUnavailable(product);

            product.GipProductConnected = null;
            Device.BeginInvokeOnMainThread(() => IsXBOXModeVisible = false);

            if (product != Product)
            {
                return;
            }

            // The headset went away while loading: back to waiting for one.
            ReleaseProduct();
            Device.BeginInvokeOnMainThread(WaitingState);
            ProductManager.StartDiscovery();
        }

        private void OnProductLoaded(Product product, Version runningFWVersion, Version latestFWVersion, FW_RELEASE_PRIORITY fwReleasePriority, ReleaseNotes fwReleaseNotes, bool forUpdateRetry)
        {
            Logger.I($"product: {product.GetType().Name}, running: {runningFWVersion}, latest: {latestFWVersion}, priority: {fwReleasePriority}");

            if (product != Product)
            {
                return;
            }

            ReleaseProduct();
            product.GipProductConnected = null;
            Device.BeginInvokeOnMainThread(() => IsXBOXModeVisible = false);

            CheckSoftwareUpdate(product);
        }

        private void OnProductLoadFailed(Product product, Error error, bool forUpdateRetry)
        {
            Logger.E($"product: {product.GetType().Name}, error: {error}");

            if (product != Product)
            {
                return;
            }

            ReleaseProduct();
            Device.BeginInvokeOnMainThread(WaitingState);

            // Search again while the app is shown; a product that is plugged in again is
            // announced anew.
            if (GlobalState.Instance.IsAppInForeground)
            {
                ProductManager.StartDiscovery();
            }
        }

        /// <summary>
        /// Raised by a transmitter that is in console (Xbox/PlayStation) mode: it cannot be used
        /// from the PC until it is switched to PC mode, so the hint is shown while it stays so.
        /// Every available product reports here until it goes away or is loaded.
        /// </summary>
        private void OnGipProductConnected(bool connected)
        {
            Logger.I($"connected: {connected}");
            Device.BeginInvokeOnMainThread(() => IsXBOXModeVisible = connected);
        }

        #endregion

        #region Load

        private void LoadProduct(Product product, bool mock = false)
        {
            Logger.I($"product: {product.GetType().Name}, mock: {mock}");

            Product = product;
            Product.Loaded = OnProductLoaded;
            Product.LoadFailed = OnProductLoadFailed;

            Device.BeginInvokeOnMainThread(LoadingState);

            if (!mock)
            {
                ProductManager.StopDiscovery();
            }

            product.Load(updateFW: mock, activateUpdate: false, startDiscovery: true);
        }

        private void ReleaseProduct()
        {
            if (Product == null)
            {
                return;
            }

            Product.Loaded = null;
            Product.LoadFailed = null;
            Product = null;
        }

        /// <summary>
        /// Loads a product without a headset, from its mock settings. Only offered in development
        /// run mode; the parameter is the name on the page's button.
        /// </summary>
        private void FakeLoad(string productName)
        {
            if (!IsFakeLoadEnabled || Product != null)
            {
                return;
            }

            Product product;
            switch (productName)
            {
                case "Longbow":
                    product = new LongbowTXProduct();
                    break;
                case "Dagger":
                    product = new DaggerProduct();
                    break;
                case "HaloX":
                    product = new HaloXTXProduct();
                    break;
                case "HaloP":
                    product = new HaloPTXProduct();
                    break;
                default:
                    Logger.W($"Unknown product to fake load: {productName}");
                    return;
            }

            LoadProduct(product, mock: true);
        }

        #endregion

        #region Software update

        /// <summary>
        /// Once a product has loaded, the backend is asked for the app's latest version on this
        /// platform and, when it is newer than the running one, for its release priority and notes.
        /// SWCheckUpdates keeps them for the home screen or asks at once, in the software alert:
        /// Update opens the software update screen, Later (not offered for a forced release) goes on
        /// to the home screen. Without an answer from the backend the home screen follows, with no
        /// offer. Resigning hands the product to the home screen that matches its type.
        /// </summary>
        private async void CheckSoftwareUpdate(Product product)
        {
            try
            {
                var platform = GlobalState.Instance.PlatformInfo.Platform;
                var platformName = Core.ViewModel.Utilities.Utilities.LocalizedName(platform);
                var appVersionService = new AppVersionService(new HttpClientService());
                var running = System.Version.Parse(GlobalState.Instance.BuildInfo.VersionString);
                var runningVersion = new Version { Major = running.Major, Minor = running.Minor, Release = running.Build };
                var latestVersion = await appVersionService.GetAppVersionAsync<Version>(platformName);
                Logger.I($"software running: {runningVersion}, latest: {latestVersion}");

                if (latestVersion > runningVersion)
                {
                    var priority = await appVersionService.GetAppSoftwareVersionAsync<FW_RELEASE_PRIORITY>(platformName);
                    SWCheckUpdates(priority, await FetchSoftwareReleaseNotes(platform, runningVersion, latestVersion));
                }
            }
            catch (SoftwareUpdateException e)
            {
                Logger.I(e.Message);
                // Passed on with the priority, so the home screen's software prompt shows them too.
                SoftwareReleaseNotes = e.ReleaseNotes;
                ShowAlertSWDialog(e.Title, e.Body, Localization.Localized.UpdateNow, e.IsHighPriority ? "" : Localization.Localized.Later, e.ReleaseNotes?.ReleaseNoteRows,
                                  okAction: update => CSNavigation.NavigateToAsync<SoftwareUpdateViewModel.SoftwareUpdateViewModel>(),
                                  secondaryAction: later => Resign(new ViewModelResults(product)));
                return;
            }
            catch (Exception e)
            {
                Logger.W($"Unable to determine the latest software version: {e.Message}");
            }

            Resign(new ViewModelResults(product));
        }

        /// <summary>
        /// The latest version's release notes in the app's language (else English), as Core's
        /// GetSWReleaseNotesTask reads them from the backend; null when it finds none.
        /// </summary>
        private static Task<ReleaseNotes> FetchSoftwareReleaseNotes(NATIVE_PLATFORM platform, Version runningVersion, Version latestVersion)
        {
            var releaseNotes = new TaskCompletionSource<ReleaseNotes>();
            var task = new GetSWReleaseNotesTask
            {
                Finished = (finished, output) => releaseNotes.TrySetResult(output["swReleaseNotes"] as ReleaseNotes),
                Failed = (failed, error, critical) => releaseNotes.TrySetResult(null),
            };
            Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, true, out DEVELOPMENT_LANGUAGE language);
            task.StaticInput["platform"] = platform;
            task.StaticInput["runningSWVersion"] = runningVersion;
            task.StaticInput["latestSWVersion"] = latestVersion;
            task.StaticInput["runningLanguage"] = language;
            task.Start();
            return releaseNotes.Task;
        }

        #endregion

        #region States

        /// <summary>
        /// No product: the connecting view with its wave animation and the pairing guide button.
        /// </summary>
        private void WaitingState()
        {
            StartProgressAnimation = false;
            ConnectingAnimationVisible = true;
        }

        /// <summary>
        /// A product is found and loading: the logo animation runs instead.
        /// </summary>
        private void LoadingState()
        {
            ConnectingAnimationVisible = false;
            StartProgressAnimation = true;
        }

        /// <summary>
        /// Called at start and after the diagnostics dialog changed the run mode.
        /// </summary>
        private void UpdateRunMode()
        {
            AppVersionBuildNumber = GetAppVersion();
            DebugIsVisible = GlobalState.Instance.RunMode != RUN_MODE.Release;
            IsFakeLoadEnabled = GlobalState.Instance.RunMode == RUN_MODE.Debug;
        }

        #endregion

        #region Dialogs

        protected async void ShowDiagnostisAlertDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                DiagnosticDialogVM ??= new DialogDiagnosticAlertViewModel();
                DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
                DiagnosticDialogVM.UpdateRunModeUI = UpdateRunMode;
                DiagnosticDialogVM.ShowAction = SetAlertDiagnosticsialogIsVisibleAction;
                SetAlertDiagnosticsBindingContext?.Invoke();
                DiagnosticDialogVM.Show();
            });
        }

        #endregion

        #region Commands

        public ICommand EasterEggsClickedCommand =>
            _easterEggsClickedCommand ??= new Command(() => EasterEggsCommand(ShowDiagnostisAlertDialog));

        public ICommand ShowDiagnosticsAlertDialog =>
            _showDiagnosticsAlertDialog ??= new Command(ShowDiagnostisAlertDialog);

        public ICommand PairingGuideClickedCommand =>
            _pairingGuideClickedCommand ??= new Command(() =>
                ShowPairingGuideDialog(closeAction: close => HidePairingGuideDialog(),
                                       easterEggsAction: tapped => EasterEggsCommand(ShowDiagnostisAlertDialog)));

        public ICommand FakeLoadClickedCommand =>
            _fakeLoadClickedCommand ??= new Command<string>(FakeLoad);

        /// <summary>
        /// The driver dialog's buttons pass "true" (Yes) or "false" (No); either answer closes it.
        /// </summary>
        public ICommand AlertDriverDialogClickedCommand =>
            _alertDriverDialogClickedCommand ??= new Command<string>(answer =>
            {
                bool.TryParse(answer, out bool install);
                Logger.I($"Driver installation accepted: {install}");
                IsAlertDriverDialogVisible = false;
            });

        #endregion

        #region Properties

        /// <summary>
        /// True while waiting for a headset (connecting view); false while a product loads (logo
        /// animation).
        /// </summary>
        public bool ConnectingAnimationVisible
        {
            get => _connectingAnimationVisible;
            set
            {
                if (_connectingAnimationVisible != value)
                {
                    _connectingAnimationVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool StartProgressAnimation
        {
            get => _startProgressAnimation;
            set
            {
                if (_startProgressAnimation != value)
                {
                    _startProgressAnimation = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool DebugIsVisible
        {
            get => _debugIsVisible;
            set
            {
                if (_debugIsVisible != value)
                {
                    _debugIsVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsFakeLoadEnabled
        {
            get => _isFakeLoadEnabled;
            set
            {
                if (_isFakeLoadEnabled != value)
                {
                    _isFakeLoadEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public string AppVersionBuildNumber
        {
            get => _appVersionBuildNumber;
            set
            {
                if (_appVersionBuildNumber != value)
                {
                    _appVersionBuildNumber = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsXBOXModeVisible
        {
            get => _isXBOXModeVisible;
            set
            {
                if (_isXBOXModeVisible != value)
                {
                    _isXBOXModeVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsAlertDriverDialogVisible
        {
            get => _isAlertDriverDialogVisible;
            set
            {
                if (_isAlertDriverDialogVisible != value)
                {
                    _isAlertDriverDialogVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion
    }
}
