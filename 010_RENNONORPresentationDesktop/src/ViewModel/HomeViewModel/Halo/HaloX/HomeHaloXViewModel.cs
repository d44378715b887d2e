/*
 * Sets up the Halo X home screen in the same shape as the Halo P one, but builds the wheel and
 * mode preset actions with true. Start unpacks either a bare product or a tuple with firmware
 * priority and release notes, keeps the product as HaloXProduct and passes it to the base start.
 * Whenever the screen appears with a HaloXProduct, this object becomes the product's X settings
 * listener and seeds the dashboard with the current mix level and chat boost state. OnDisappearing
 * detaches it before the base handler runs.
 */
using System.Threading.Tasks;
using System;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo.HaloX;
using RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo.HaloX;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloX
{
    public class HomeHaloXViewModel : HomeHaloViewModel, IHaloXSettingsListener
    {
        /// <summary>
        /// Null when Start was given anything other than a HaloXProduct.
        /// </summary>
        private HaloXProduct HaloXProduct { get; set; }

        public HomeHaloXViewModel()
        {
            HeadsetDescriptionVM = new HeadsetDescriptionHaloXViewModel();

            DashboardHaloVM = new DashboardHaloXViewModel();
            DashboardHaloVM.GamePresetsAction = new HaloGamePresetsActions();
            DashboardHaloVM.SHHPresetsAction = new HaloSHHPresetsActions();
            DashboardHaloVM.MicPresetsAction = new HaloMicPresetsActions();

            EqualizerHaloVM = new EqualizerHaloXViewModel();
            EqualizerHaloVM.IEqualizerPresetsAction = new EqualizerHaloPresetsAction();

            CustomizeHaloVM = new CustomizeHaloXViewModel();
            CustomizeHaloVM.AutoShutOffPresetsAction = new HaloAutoShutOffPresetsActions();
            CustomizeHaloVM.PCWheelPresetAction = new HaloPCWheelPresetActions(true);
            CustomizeHaloVM.PCModePresetAction = new HaloPCModePresetActions(true);
            CustomizeHaloVM.ConsoleWheelPresetAction = new HaloConsoleWheelPresetActions(true);
            CustomizeHaloVM.ConsoleModePresetAction = new HaloConsoleModePresetActions(true);

            HotkeysHaloVM = new HotkeysHaloXViewModel();
        }

        public override async Task Start(object objProduct)
        {
            Product product = null;
            // A bare Product keeps the previous SoftwarePriority and SoftwareReleaseNotes; an
            // unrecognised argument leaves product null, and null still goes to the base Start.
            if (objProduct is Product productOnly)
                product = productOnly;
            else if (objProduct is Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes> softTupple)
            {
                product = softTupple.Item1;
                SoftwarePriority = softTupple.Item2;
                SoftwareReleaseNotes = softTupple.Item3;
            }

            HaloXProduct = product as HaloXProduct;

            await base.Start(product);
        }

        public override void OnAppearing()
        {
            // Without a product, the base OnAppearing is skipped as well.
            if (HaloXProduct == null)
                return;
            // Unlike Halo P, registration does not depend on a release flag, and the current
            // values are passed straight through to seed the dashboard.
            HaloXProduct.XSettingsListener = this;
            OnGameChatMixLevelChanged(HaloXProduct.GameChatMixLevelSetting);
            OnChatBoostEnabledChanged(HaloXProduct.ChatBoostEnabled);
            base.OnAppearing();
        }
        
         public override void OnDisappearing()
         {
             // The listener is cleared before the base handler runs, so no setting event reaches
             // this screen during or after it.
             if (HaloXProduct != null)
                 HaloXProduct.XSettingsListener = null;
             base.OnDisappearing();
         }

        public override void OkFirmwareUpdateAction()
        {
            // Navigates with the stored HaloXProduct rather than the Start argument; the returned
            // task is not awaited.
            CSNavigation.NavigateToAsync<FirmwareUpdateHaloXViewModel, object>(HaloXProduct);
        }

        /// <summary>
        /// Required by the listener interface; chat boost volume changes have no effect on this
        /// screen.
        /// </summary>
        public void OnChatBoostVolumeChanged(float level)
        {
        }

        /// <summary>
        /// Called by the product as listener and from OnAppearing; writes straight to the dashboard
        /// view model.
        /// </summary>
        public void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($" : {enabled}");
            DashboardHaloVM.IsChatBoostEnabled = enabled;
        }

        public void OnGameChatMixLevelChanged(float level)
        {
            Logger.D($" : {level}");
            DashboardHaloVM.GameAndChatMixLevel = level;
        }
    }
}
