/*
 * Moves the desktop UI to the screen that matches a product's family: the home screen after a
 * resign, the firmware update screen, or the landing page's pairing guide. Each entry point
 * resolves the navigation service from the locator on first use and keeps it in a field. The two
 * product-based methods post their navigation to the main thread, so they return before any page
 * is pushed. Products matching none of the type checks cause no navigation.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Presentation.Desktop.Mobile.Services.Navigation;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;
using Xamarin.Forms;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel;

namespace RENNONOR.Presentation.Desktop.Services.Resign
{
    public class ViewModelResignedManager : IViewModelResignedService
    {
        /// <summary>
        /// Null until the first call to any method, then reused by all later calls.
        /// </summary>
        private ICSNavigationService CSNavigation;

        public ViewModelResignedManager()
        {
        }

        public void OnViewModelResigned(Product product, FW_RELEASE_PRIORITY? softwarePriority = FW_RELEASE_PRIORITY.PRIORITY_OPTIONAL, ReleaseNotes softwareReleaseNotes = null)
        {
            if (CSNavigation == null)
            {
                CSNavigation = RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            }

            // A null priority becomes PRIORITY_OPTIONAL, the same as the default, so passing null
            // and omitting the argument behave alike.
            var priority = softwarePriority == null ? FW_RELEASE_PRIORITY.PRIORITY_OPTIONAL : softwarePriority.Value;

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (product is DaggerProduct)
                {
                    // The three values travel as one tuple with TParameter object, so the target
                    // view model must accept an object parameter.
                    var args = new Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>(product, priority, softwareReleaseNotes);

                    // This overload does not catch, so navigation errors surface inside the posted
                    // lambda rather than to the caller of OnViewModelResigned.
                    await CSNavigation.NavigateToAsync<HomeAtlasViewModel, object>(args);
                }
                else if (product is LongbowTXProduct)
                {
                    var args = new Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>(product, priority, softwareReleaseNotes);
                    await CSNavigation.NavigateToAsync<HomeAtlasViewModel, object>(args);
                }
                else if (product is HaloXTXProduct || product is HaloXRXProduct)
                {
                    var args = new Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>(product, priority, softwareReleaseNotes);

                    await CSNavigation.NavigateToAsync<HomeHaloXViewModel, object>(args);
                }
                else if (product is HaloPTXProduct || product is HaloPRXProduct)
                {
                    var args = new Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>(product, priority, softwareReleaseNotes);

                    await CSNavigation.NavigateToAsync<HomeHaloPViewModel, object>(args);
                }
            });
        }

        /// <summary>
        /// The desktop shows the pairing guide as a dialog of the landing page, so this goes back
        /// to the landing page and opens it there.
        /// </summary>
        public async Task NavigateToPairingGuide()
        {
            if (CSNavigation == null)
            {
                CSNavigation = RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            }

            // GoRoot is awaited first so the command runs only after the stack is back at the
            // landing screen. GoRoot does nothing when the stack is empty.
            await CSNavigation.GoRoot();
            // The command runs on whichever LandingViewModel instance the locator returns.
            RENNONORLocator.Instance.Resolve<LandingViewModel>().PairingGuideClickedCommand.Execute(null);
        }

        /// <summary>
        /// Pushes the firmware update screen of the product's model, with the product as its
        /// parameter; other products have no desktop firmware update screen.
        /// </summary>
        public void NavigateToFirmwareUpdate(Product product)
        {
            if (CSNavigation == null)
            {
                CSNavigation = RENNONORLocator.Instance.Resolve<ICSNavigationService>();
            }

            // Posted to the main thread, so this method returns before the page is pushed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (product is HaloXTXProduct || product is HaloXRXProduct)
                {
                    // The product itself is the parameter, not a tuple, so analytics logs the
                    // product's own type name.
                    await CSNavigation.NavigateToAsync<FirmwareUpdateHaloXViewModel, object>(product);
                }
                else if (product is HaloPTXProduct || product is HaloPRXProduct)
                {
                    await CSNavigation.NavigateToAsync<FirmwareUpdateHaloPViewModel, object>(product);
                }
            });
        }
    }
}
