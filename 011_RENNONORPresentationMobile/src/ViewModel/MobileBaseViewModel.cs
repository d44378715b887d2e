/*
 * Base for mobile view models. The navigation and rate services are resolved when the object is
 * built; the dialog and resignation services are resolved on first use and then cached in their
 * fields. FWCheckUpdates reports a newer, recommended or mandatory firmware release by throwing a
 * FirmwareUpdateException whose Title, Body, Link and flags carry the text for the update prompt.
 * When a product goes away, OnProductUnavailable hands loaded products to OnProductUnloaded. That
 * method compares the current screen's type name with known view models and either leaves the
 * landing view model to handle the loss or makes the landing page the new root with the status
 * DEVICE_LOST. The dialog helpers share one dialog service and do nothing while a dialog is
 * already showing.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Services.ConnectStatus;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.Rate;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Mobile base view model.  All mobile |view models should extend this class.
    /// </summary>
    public abstract class MobileBaseViewModel : BaseViewModel, IDisposable
    {
        /**** Properties ****/

        protected IMobileNavigationService MobileNavigation;
        /// <summary>
        /// Filled lazily from the locator by the first ShowUpdateFWMessage or ShowDialog call, then
        /// reused by all three of them.
        /// </summary>
        protected ICustomAlertDialog CustomAlertDialogs;
        protected IRateService RateService;
        /// <summary>
        /// Filled lazily through DependencyService, not the locator, by the two navigation helpers
        /// that need it.
        /// </summary>
        protected IViewModelResignedService ViewModelResign;


        /**** Constructor ****/

        public MobileBaseViewModel()
        {
            // Resolved at construction, so the locator must already be configured before any
            // mobile view model is created.
            MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            RateService = RENNONORLocator.Instance.Resolve<IRateService>();
        }


        /**** Methods ****/

        /// <summary>
        /// Compare the running firmware version against the latest one available.  Throw 
        /// and exception if a newer firmware version is available.  The exception message 
        /// will contain which product and versions we tried to connect to.
        /// </summary>
        /// <param name="product">connected product</param>
        /// <exception>FirmwareUpdateException</exception>
        public void FWCheckUpdates(Product product)
        {
            // Air products and the Evvezo app share the in-app update dialog; every other
            // product is sent to an app link instead.
            bool isAirPearlProduct = product is AirPearlProduct;
            // If either version is null, no exception is thrown and only a warning is logged.
            bool isAirChattyProduct = product is AirChattyProduct;

            if ((product.LatestFirmwareVersion != null) && (product.FirmwareVersion != null))
            {
                // Equal or older latest versions skip the prompt and fall through to the
                // up-to-date log below.
                if (product.LatestFirmwareVersion > product.FirmwareVersion)
                {
                    // A newer release with any other priority raises nothing, so it also reaches
                    // the up-to-date log.
                    if (product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.RECOMMENDED || product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.MANDATORY)
                    {
                        // Needed for the app name in the urgent body and for the app link on the
                        // non-Air path.
                        IConstants platformConstants = DependencyService.Get<IConstants>();

                        if (isAirPearlProduct || isAirChattyProduct || Utilities.Utilities.IsEvvezoApp())
                        {
                            // Example: AirPearl running 1.2 with latest 1.3 marked MANDATORY gets
                            // the Important title, the urgent body formatted with the app name,
                            // and IsHighPriority true.
                            bool isUrgent = product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.MANDATORY;
                            // On this path IsAirProduct is set and no Link is given. The message
                            // text holds both versions for logs.
                            throw new FirmwareUpdateException($"New firmware available.  Running version: {product.FirmwareVersion}," +
                                $" latest version: {product.LatestFirmwareVersion}")
                            {
                                Title = isUrgent ? Localization.Localized.Important : Localization.Localized.FirmwareUpdateAvailableTitle,
                                Body = isUrgent ? string.Format(Localization.Localized.UrgentUpdateBody, platformConstants.AppName) : Localization.Localized.FirmwareUpdateAvailableBody,
                                IsHighPriority = isUrgent,
                                IsAirProduct = true
                            };
                        }
                        else
                        {
                            // Other products get a generic title and body plus the app link.
                            // IsAirProduct keeps its default, and only MANDATORY sets
                            // IsHighPriority.
                            throw new FirmwareUpdateException($"New firmware available.  Running version: {product.FirmwareVersion}," +
                                $" latest version: {product.LatestFirmwareVersion}")
                            {
                                Title = Localization.Localized.UpdateAvailable,
                                Body = Localization.Localized.PleaseUpdate,
                                Link = platformConstants.GetAppLink,
                                IsHighPriority = product.LatestFirmwarePriority == FW_RELEASE_PRIORITY.MANDATORY
                            };
                        }
                    }
                }

                Logger.I("Firmware is up-to-date.");
            }
            else
            {
                Logger.W("Unable to determine latest firmware version.");
            }
        }

        /// <summary>
        /// Called when the current view model has resigned.  Perform cleanup here and navigate to 
        /// the next view model if required.  Updated version, has more specific navigations to update screens.
        /// </summary>
        /// <param name="product">connected product</param>
        protected override void OnViewModelResigned(Product product)
        {
            // The base cleanup runs before navigation, so it is finished before the resignation
            // service moves to another screen.
            base.OnViewModelResigned(product);
            // Each resignation of a mobile view model is routed to the home screen through the
            // resignation service.
            NavigateToHomeScreen(product);
        }

        /// <summary>
        /// Navigate to the Home screen.
        /// </summary>
        protected void NavigateToHomeScreen(Product product)
        {
            if (ViewModelResign == null)
            {
                ViewModelResign = DependencyService.Get<IViewModelResignedService>();
            }
            // Only the product is passed; both other arguments are null.
            ViewModelResign.OnViewModelResigned(product, null, null);
        }

        /// <summary>
        /// Navigate to the previous screen
        /// </summary>
        protected void NavigateToPreviousScreen()
        {
            // The work is queued on the UI thread, so this method returns before the back
            // navigation has finished.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.GoBack();
                // Explicitly perform garbage collection in order to collect disposed objects
                Logger.Info($"Memory before GC Collect: {GC.GetTotalMemory(false)}");
                // Collects generation 0 only, after the page has been popped. The two log lines
                // show the effect on managed memory.
                GC.Collect(0);
                Logger.Info($"Memory after GC Collect: {GC.GetTotalMemory(false)}");
                return;
            });
        }

        /// <summary>
        /// Navigate to the previous screen
        /// </summary>
        protected void NavigateToPreviousScreenFromLandscape()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Same sequence as NavigateToPreviousScreen, using the landscape-specific back
                // navigation.
                await MobileNavigation.GoBackFromLandscape();
                // Explicitly perform garbage collection in order to collect disposed objects
                Logger.Info($"Memory before GC Collect: {GC.GetTotalMemory(false)}");
                GC.Collect(0);
                Logger.Info($"Memory after GC Collect: {GC.GetTotalMemory(false)}");
                return;
            });
        }

        /// <summary>
        /// Navigate to the firmware update screen.
        /// </summary>
        protected void NavigateToFirmwareUpdateScreen(Product product)
        {
            if (ViewModelResign == null)
            {
                ViewModelResign = DependencyService.Get<IViewModelResignedService>();
            }
            // If no implementation is registered, nothing happens and no navigation takes place.
            if (ViewModelResign != null)
            {
                ViewModelResign.NavigateToFirmwareUpdate(product);
            }
        }

        /// <summary>
        /// The loaded product going away (unplugged) while a mobile screen listens is its unload:
        /// the landing page with the device lost, unless it goes away for its firmware update's
        /// restart (UnloadDuringUpdating). A product that was never loaded is not handed on.
        /// </summary>
        protected override void OnProductUnavailable(Product product)
        {
            base.OnProductUnavailable(product);
            if (product.IsLoaded)
            {
                // The product's own UnloadDuringUpdating flag becomes duringUpdate, so an unload
                // for the update restart skips the landing redirect.
                OnProductUnloaded(product, product.UnloadDuringUpdating);
            }
        }

        /// <summary>
        /// Example: the Home screen is showing and the product unloads with duringUpdate false. The
        /// code throws, the catch sets DEVICE_LOST and makes the landing page the new root. On the
        /// AirPearl firmware update screen with both flags false, the else branch does the same.
        /// With duringUpdate true, no navigation happens.
        /// </summary>
        protected override void OnProductUnloaded(Product product, bool duringUpdate)
        {
            Logger.I($"product: {product}, duringUpdate: {duringUpdate}");
            // Screens are identified by comparing this string with view model type names.
            string currentView = MobileNavigation.LatestViewModel;
            // Only unexpected unloads on screens other than the AirPearl firmware update screen
            // enter the try block.
            if (!duringUpdate && (currentView != typeof(FirmwareUpdateViewModel.AirPearl.FirmwareUpdateViewModel).Name))
            {
                try
                {
                    Logger.I("Our product has disconnected.");

                    // On the landing screen the failure is passed to that view model; a home still
                    // listening while the landing shows leaves it to the landing.
                    if (currentView == typeof(LandingViewModel.LandingViewModel).Name)
                    {
                        (this as LandingViewModel.LandingViewModel)?.OnProductLoadFailed(product, null, duringUpdate);
                    }
                    else
                    {
                        // Thrown only to reach the catch block below, which performs the redirect.
                        throw new HardwareConnectionException($"Our product has disconnected");
                    }
                }
                catch (HardwareConnectionException hcex)
                {
                    // On the landing screen the failure has already been passed to the landing
                    // view model, so nothing further is done.
                    if (currentView == typeof(LandingViewModel.LandingViewModel).Name)
                    {
                        return;
                    }

                    if ((!duringUpdate) && (currentView != typeof(FirmwareUpdateViewModel.AirPearl.FirmwareUpdateViewModel).Name))
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            Logger.E("Caught exception: " + hcex.Message);
                            // The status is set before the landing page is made the new navigation
                            // root.
                            RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus = IConnectStatusService.AppConnectStatus.DEVICE_LOST;
                            await MobileNavigation.SetNewNavigationPageAsync<LandingViewModel.LandingViewModel>();
                        });
                    }
                }
            }
            else
            {
                // On the firmware update screen, a redirect happens only when neither the argument
                // nor the product flag marks the unload as part of the update.
                if (!duringUpdate && (!product.UnloadDuringUpdating) && (currentView == typeof(FirmwareUpdateViewModel.AirPearl.FirmwareUpdateViewModel).Name))
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        RENNONORLocator.Instance.Resolve<IConnectStatusService>().ConnectedStatus = IConnectStatusService.AppConnectStatus.DEVICE_LOST;
                        await MobileNavigation.SetNewNavigationPageAsync<LandingViewModel.LandingViewModel>();
                    });
                }
            }
            // The flag is cleared after each unload, so the next unload counts as unexpected
            // unless the flag is set again.
            product.UnloadDuringUpdating = false;
        }

        /// <summary>
        /// Builds a two-button simple dialog with caller-supplied button texts and actions.
        /// </summary>
        public virtual void ShowUpdateFWMessage(string title,
                                                string body,
                                                string okText,
                                                string cancelText,
                                                Action<bool> okAction,
                                                Action<bool> cancelAction)
        {
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            // A request made while a dialog is visible is dropped, not queued, so the first dialog
            // wins.
            if (CustomAlertDialogs.IsVisible())
            {
                return;
            }

            CustomAlertDialogs.BuildSimpleDialog(title, body, okText, cancelText, okAction, cancelAction);
            CustomAlertDialogs.Show();
        }

        /// <summary>
        /// Builds the firmware-update dialog variant. Its build call receives the cancel action
        /// before the ok action.
        /// </summary>
        public virtual void ShowUpdateFWMessage(string title,
                                                string body,
                                                bool isHighPriority,
                                                Action<bool> okAction,
                                                Action<bool> cancelAction)
        {
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            if (CustomAlertDialogs.IsVisible())
            {
                return;
            }

            CustomAlertDialogs.BuildFWUpdateDialog(title, body, cancelAction, okAction);
            CustomAlertDialogs.Show();
        }

        /// <summary>
        /// Single-button dialog: null fills the second action slot, and okAction may also be null.
        /// </summary>
        public virtual void ShowDialog(string title,
                               string body,
                               string okText,
                               bool isPrimary,
                               Action<bool> okAction = null)
        {
            if (CustomAlertDialogs == null)
            {
                CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            }

            if (CustomAlertDialogs.IsVisible())
            {
                return;
            }

            CustomAlertDialogs.BuildSimpleDialog(title, body, okText, isPrimary, null, okAction);
            CustomAlertDialogs.Show();
        }

        /// <summary>
        /// Adds no cleanup of its own and forwards to the base disposal.
        /// </summary>
        public virtual void Dispose()
        {
            base.Dispose();
        }
    }

}
