/*
 * Routes the app to a product-specific home page, to a firmware update page, or to the pairing
 * guide menu, through a navigation service taken from the service locator. OnViewModelResigned and
 * NavigateToFirmwareUpdate move to the UI thread with Device.BeginInvokeOnMainThread. They then
 * replace the navigation page, choosing the target view model by the runtime type of the product.
 * NavigateToPairingGuide pushes its page on the caller's thread. All three share one navigation
 * service field, filled by whichever method runs first.
 */
using System;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Quick7MPP;
using RENNONOR.Core.Products.S700v2.Quick7MXP;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.TB.ViewModel.FirmwareUpdateViewModel.AirChatty;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.ViewModel.FirmwareUpdateViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Threading.Tasks;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;

namespace RENNONOR.Presentation.Mobile.TB.Services.Resign
{
    public class ViewModelResignedManager : IViewModelResignedService
    {
        /// <summary>
        /// Resolved lazily rather than in the constructor, so the locator only needs to hold the
        /// navigation service by the first navigation call; each method checks for null before
        /// using it.
        /// </summary>
        IMobileNavigationService MobileNavigation = null;

        public ViewModelResignedManager()
        {

        }

        /// <summary>
        /// Replaces the navigation root with the home view model that matches the product's
        /// concrete type. The first matching type check wins. A null or unrecognised product
        /// matches no branch and leaves navigation unchanged. The method returns before any
        /// navigation happens, because the work is only queued.
        /// </summary>
        public void OnViewModelResigned(Product product, FW_RELEASE_PRIORITY? softwarePriority, ReleaseNotes releaseNotes)
        {
            // OnViewModelResigned called on a background thread
            // need to get back to main thread to safely manage the ui

            if (MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }

            // Queued, not awaited: the async lambda runs later on the main thread, so exceptions
            // from the navigation call surface there and not to the caller of this method.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Every branch passes the same product as the navigation parameter, so the chosen
                // home view model gets the instance that triggered the call.
                if (product is ViperXProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeViperXMobileViewModel, Product>(product);
                }
                else if (product is ViperPProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeViperPMobileViewModel, Product>(product);
                }
                else if (product is HaloXRXProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<ViewModel.HomeViewModel.Halo.HaloX.HomeHaloXMobileViewModel, Product>(product);
                }
                else if (product is HaloPRXProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<ViewModel.HomeViewModel.Halo.HaloP.HomeHaloPMobileViewModel, Product>(product);
                }
                else if(product is Quik7MXPRXBlackProduct || product is Quik7MXPRXBlueProduct)
                {
                    // The Black and Blue variants share one home page.
                    await MobileNavigation.SetNewNavigationPageAsync<HomeQuick7MXPViewModel, Product>(product);
                }
                else if (product is QuikMPPRXProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeQuick7MPPViewModel, Product>(product);
                }
                else if (product is S700v2XProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeS700v2XMobileViewModel, Product>(product);
                }
                else if(product is S700v2PProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeS700v2PMobileViewModel, Product>(product);
                }
                else if(product is S700v1PProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeS700v1PMobileViewModel, Product>(product);
                }
                else if (product is S700v1XProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeS700v1XMobileViewModel, Product>(product);
                }
                else if (product is AirChattyProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<HomeAirChattyViewModel, Product>(product);
                }
                else if(product is AirPearlProduct)
                {
                    // Written in full because this type is simply named HomeViewModel, which would
                    // be confused with the imported HomeViewModel namespaces.
                    await MobileNavigation.SetNewNavigationPageAsync<RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl.HomeViewModel, Product>(product);
                }
            });
        }

        /// <summary>
        /// Unlike the other two methods, this one does not dispatch to the main thread. It pushes
        /// the pairing guide menu onto the current stack, and the returned task completes when the
        /// navigation call does.
        /// </summary>
        public async Task NavigateToPairingGuide()
        {
            if (MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }
            await MobileNavigation.NavigateToAsync<PairingGuideMenuViewModel>();
        }

        /// <summary>
        /// Chooses between two firmware update pages. AirChatty products get the
        /// FirmwareUpdateViewModel from the AirChatty import, and every other product, including
        /// null, goes to the AirPearl page.
        /// </summary>
        public void NavigateToFirmwareUpdate(Product product)
        {
            if(MobileNavigation == null)
            {
                MobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (product is AirChattyProduct)
                {
                    await MobileNavigation.SetNewNavigationPageAsync<FirmwareUpdateViewModel, Product>(product);
                }
                else
                {
                    // Fully qualified because the AirPearl page shares the FirmwareUpdateViewModel
                    // name with the AirChatty type used above.
                    await MobileNavigation.SetNewNavigationPageAsync<Mobile.ViewModel.FirmwareUpdateViewModel.AirPearl.FirmwareUpdateViewModel, Product>(product);
                }
            });
        }
    }
}
