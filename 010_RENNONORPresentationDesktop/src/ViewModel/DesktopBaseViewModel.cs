/*
 * Forms the shared base for desktop view models. The constructor resolves navigation and
 * filesystem services, and the class also builds the version text shown to users. It checks
 * firmware and software update priorities and reports any needed update by throwing an exception
 * that carries dialog title, body and release notes. SWCheckUpdates records the software priority
 * and release notes, and NavigateToHomeScreen later passes them to the resigned service, so the
 * check should run before the view model resigns. The minimize and close commands are created on
 * first access and resolve platform utilities at click time.
 */
using System.Windows.Input;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public abstract class DesktopBaseViewModel : Core.ViewModel.BaseViewModel
    {
        protected ICSNavigationService CSNavigation;
        protected IFilesystemManager FilesystemManager;
        protected Core.Services.Resign.IViewModelResignedService ViewModelResignedService;
        /// <summary>
        /// Written only by SWCheckUpdates and handed to the resigned service by
        /// NavigateToHomeScreen; it keeps the enum's default value until SWCheckUpdates runs.
        /// </summary>
        protected FW_RELEASE_PRIORITY SoftwarePriority;
        /// <summary>
        /// Only the MEDIUM branch of SWCheckUpdates stores notes here; the other branches leave any
        /// earlier value in place.
        /// </summary>
        protected ReleaseNotes SoftwareReleaseNotes;
        /// <summary>
        /// Public and filled lazily by the window commands; it stays null until first click unless
        /// assigned from outside.
        /// </summary>
        public IPlatformUtilities PlatformUtilities;

        /// <summary>
        /// Navigation comes from the app locator, while the filesystem manager comes from the
        /// Xamarin.Forms DependencyService; both are resolved once per instance.
        /// </summary>
        public DesktopBaseViewModel()
        {
            CSNavigation = RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            FilesystemManager = DependencyService.Get<IFilesystemManager>();
        }

        /// <summary>
        /// The mode text is appended directly after the closing parenthesis, so version 2.1.0,
        /// build 345 and mode text M yield "2.1.0 (345)M"; any separator must come from
        /// FriendlyName.
        /// </summary>
        protected string GetAppVersion()
        {
            string mode = HomeViewModel.Atlas.Utilities.Utilities.FriendlyName(Core.GlobalState.Instance.RunMode);
            string version = Core.GlobalState.Instance.BuildInfo.VersionString;
            string build = Core.GlobalState.Instance.BuildInfo.BuildString;

            return $"{version} ({build}){mode}";
        }

        /// <summary>
        /// Base handling runs first, then control returns to the home screen through the resigned
        /// service.
        /// </summary>
        protected override void OnViewModelResigned(Product product)
        {
            base.OnViewModelResigned(product);
            NavigateToHomeScreen(product);
        }

        /// <summary>
        /// Resolves the resigned service on the first call and reuses it afterwards, passing
        /// whatever priority and notes SWCheckUpdates last recorded.
        /// </summary>
        protected void NavigateToHomeScreen(Product product)
        {
            if (ViewModelResignedService == null)
            {
                ViewModelResignedService = DependencyService.Get<Core.Services.Resign.IViewModelResignedService>();
            }

            ViewModelResignedService.OnViewModelResigned(product, SoftwarePriority, SoftwareReleaseNotes);
        }

        /// <summary>
        /// A needed update is signalled by throwing FirmwareUpdateException, so callers must catch
        /// it to show the dialog; a normal return means no reported update or no way to compare
        /// versions.
        /// </summary>
        public void FWCheckUpdates(Product product)
        {
            // Atlas and Dagger products return at once, with no check and no log entry.
            if (product is AtlasProduct || product is DaggerProduct)
            {
                return;
            }

            // Bootloader mode is tested before any version comparison, so a product in that mode
            // is reported as high priority even when its versions are null.
            if (product.IsInBootloaderMode)
            {
                FirmwareUpdateException e = new FirmwareUpdateException("New firmware available.," + $" latest version: {product.LatestFirmwareVersion}")
                {
                    Title = Localization.Localized.Important,
                    Body = string.Format(Localization.Localized.ImportantTextFWUpdate, product.MarketingName),
                    IsHighPriority = true
                };

                throw e;
            }

            // Both versions must be known to compare them; otherwise only a warning is logged.
            if (product.LatestFirmwareVersion != null && product.FirmwareVersion != null)
            {
                // Only a strictly newer latest version can raise an exception; equal versions fall
                // through to the up-to-date log.
                if (product.LatestFirmwareVersion > product.FirmwareVersion)
                {
                    // A newer release with LOW or MEDIUM priority skips this block and is logged
                    // as up to date.
                    if (product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.HIGH || product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.VERY_HIGH)
                    {
                        Utilities.IConstants constants = DependencyService.Get<Utilities.IConstants>();
                        FirmwareUpdateException e;
                        switch (product.LatestFirmwarePriority)
                        {
                            case FW_RELEASE_PRIORITY.LOW:
                            case FW_RELEASE_PRIORITY.MEDIUM:
                            default:
                                return;
                            // HIGH uses the normal update title and text, and IsHighPriority
                            // evaluates to false in this branch.
                            case FW_RELEASE_PRIORITY.HIGH:
                                e = new FirmwareUpdateException($"New firmware available.  Running version: {product.FirmwareVersion}," +
                                                                        $" latest version: {product.LatestFirmwareVersion}")
                                {
                                    Title = Localization.Localized.FirmwareUpdate,
                                    Body = string.Format(Localization.Localized.NormalTextFWUpdate, product.MarketingName),
                                    ReleaseNotes = product.LatestFirmwareReleaseNotes,
                                    IsHighPriority = product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.VERY_HIGH,
                                };

                                throw e;
                            // VERY_HIGH uses the important title and text, and IsHighPriority
                            // evaluates to true.
                            case FW_RELEASE_PRIORITY.VERY_HIGH:
                                e = new FirmwareUpdateException($"New firmware available.  Running version: {product.FirmwareVersion}," +
                                                                        $" latest version: {product.LatestFirmwareVersion}")
                                {
                                    Title = Localization.Localized.Important,
                                    Body = string.Format(Localization.Localized.ImportantTextFWUpdate,
                                                                      product.MarketingName),
                                    ReleaseNotes = product.LatestFirmwareReleaseNotes,
                                    IsHighPriority = product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.VERY_HIGH,
                                };

                                throw e;
                        }
                    }
                }
                // Reached when the versions match, when the installed version is newer, or when a
                // newer release has a priority other than HIGH or VERY_HIGH.
                Core.Logger.I("Firmware is up-to-date.");
            }
            else
            {
                Core.Logger.W("Unable to determine latest firmware version.");
            }
        }

        /// <summary>
        /// The priority field is set before any throw, so NavigateToHomeScreen still sees the value
        /// after the exception has been handled.
        /// </summary>
        public void SWCheckUpdates(FW_RELEASE_PRIORITY softwareUpdatePriority, ReleaseNotes releaseNotes)
        {
            switch (softwareUpdatePriority)
            {
                // VERY_HIGH shows the important title and alert text and marks the exception high
                // priority.
                case FW_RELEASE_PRIORITY.VERY_HIGH:
                    SoftwarePriority = FW_RELEASE_PRIORITY.VERY_HIGH;

                    SoftwareUpdateException veryHighe = new SoftwareUpdateException("New Software available.")
                    {
                        Title = Localization.Localized.Important,
                        Body = Localization.Localized.ImportantTextSWAlert,
                        ReleaseNotes = releaseNotes,
                        IsHighPriority = softwareUpdatePriority == FW_RELEASE_PRIORITY.VERY_HIGH,
                    };

                    throw veryHighe;
                // HIGH uses the regular software update title and subtitle, and IsHighPriority is
                // false here.
                case FW_RELEASE_PRIORITY.HIGH:
                    SoftwarePriority = FW_RELEASE_PRIORITY.HIGH;

                    SoftwareUpdateException highe = new SoftwareUpdateException("New Software available.")
                    {
                        Title = Localization.Localized.SoftwareUpdate,
                        Body = Localization.Localized.SoftwareUpdateSubtitleDialog,
                        ReleaseNotes = releaseNotes,
                        IsHighPriority = softwareUpdatePriority == FW_RELEASE_PRIORITY.VERY_HIGH,
                    };

                    throw highe;
                // MEDIUM raises no dialog now; the release notes are kept so NavigateToHomeScreen
                // can pass them on.
                case FW_RELEASE_PRIORITY.MEDIUM:
                    SoftwarePriority = FW_RELEASE_PRIORITY.MEDIUM;
                    SoftwareReleaseNotes = releaseNotes;
                    return;
                // LOW and any other value are recorded as LOW, and the stored release notes are
                // left unchanged.
                default:
                    SoftwarePriority = FW_RELEASE_PRIORITY.LOW;
                    return;
            }
        }

        #region Properties

        /// <summary>
        /// Each command is built on first access and the same instance is returned afterwards.
        /// </summary>
        private ICommand _minimizeButtonClickedCommand;
        private ICommand _closeButtonClickedCommand;

        public ICommand MinimizeButtonClickedCommand => _minimizeButtonClickedCommand ??
                                                        (_minimizeButtonClickedCommand = new Command(
                                                            () =>
                                                            {
                                                                // Resolution is deferred until the first click, and
                                                                // the null-conditional call below does nothing if no
                                                                // implementation is registered.
                                                                if (PlatformUtilities == null)
                                                                {
                                                                    PlatformUtilities =
                                                                        DependencyService
                                                                            .Get<IPlatformUtilities>();
                                                                }

                                                                PlatformUtilities?.MinimizeWindowAction();
                                                            }));

        public ICommand CloseButtonClickedCommand => _closeButtonClickedCommand ??
                                                     (_closeButtonClickedCommand = new Command(
                                                         () =>
                                                         {
                                                             // Same deferred resolution as the minimize command,
                                                             // so whichever command is clicked first fills the
                                                             // shared field.
                                                             if (PlatformUtilities == null)
                                                             {
                                                                 PlatformUtilities =
                                                                     DependencyService
                                                                         .Get<IPlatformUtilities>();
                                                             }

                                                             PlatformUtilities?.CloseWindowAction();
                                                         }));

        #endregion
    }
}
