/*
 * Navigation entry points used when a view model resigns: they send a product to its home screen,
 * open the pairing guide, or open firmware update. The navigation service is resolved from the
 * locator on the first call and cached in a field for later calls. Both product navigations are
 * queued onto the UI thread and return before navigation finishes. The pairing-guide navigation is
 * awaited directly.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Presentation.Mobile.Evvezo.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;

namespace RENNONOR.Presentation.Mobile.Evvezo.Services.Resign
{


    public class ViewModelResignedManager : IViewModelResignedService
    {
        #region Private Fields

        /// <summary>
        /// Null until the first navigation call fills it from the locator.
        /// </summary>
        IMobileNavigationService MobileNavigation;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelResignedManager"/> class.
        /// </summary>
        public ViewModelResignedManager()
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calls when [view model resigned].
        /// </summary>
        /// <param name="product">Product to navigate to</param>
        /// <param name="softwarePriority">Enum referencing how important the release actually is</param>
        /// <param name="releaseNotes">ReleaseNotes to display</param>
        public void OnViewModelResigned(Product product, FW_RELEASE_PRIORITY? softwarePriority, ReleaseNotes releaseNotes)
        {
            if (MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }

            // Queues the work and returns at once, so the caller cannot observe when navigation
            // completes or whether it fails.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Only SynBudsProduct instances lead to navigation; any other product leaves the
                // current screen as it is.
                if (product is Core.Products.Air.SynBudsProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeViewModel, Product>(product);
                }
            });
        }
        #endregion

        public async Task NavigateToPairingGuide()
        {
            if (MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }

            // Awaited on the caller's thread rather than queued, so callers can wait for the push
            // to complete.
            await MobileNavigation.NavigateToAsync<PairingGuideViewModel>();
        }

        public void NavigateToFirmwareUpdate(Product product)
        {
            if (MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Accepts any product type, unlike OnViewModelResigned, and passes it to
                // FirmwareUpdateViewModel as the navigation parameter.
                await MobileNavigation.SetNewNavigationPageAsync<FirmwareUpdateViewModel, Product>(product);
            });
        }
    }
}
