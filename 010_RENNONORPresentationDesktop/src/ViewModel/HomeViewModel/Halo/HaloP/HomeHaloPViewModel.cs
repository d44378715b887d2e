/*
 * Sets up the Halo P home screen. The constructor builds the child view models for description,
 * dashboard, equalizer, customize and hotkeys, and gives each its Halo preset action objects.
 * Start accepts either a bare product or a tuple that also carries firmware priority and release
 * notes, keeps the product cast to HaloPProduct and hands it to the base start. While the screen
 * is shown and the product is not an MP release, this object is the product's settings listener,
 * so chat boost and game/chat mix changes flow into the dashboard view model.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo.HaloP;
using RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo.HaloP;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo.HaloP
{
    public class HomeHaloPViewModel : HomeHaloViewModel, IHaloPSettingsListener
    {
        /// <summary>
        /// Null when Start received something other than a HaloPProduct; the lifecycle methods then
        /// skip their listener work.
        /// </summary>
        private HaloPProduct HaloPProduct { get; set; }

        public HomeHaloPViewModel()
        {
            HeadsetDescriptionVM = new HeadsetDescriptionHaloPViewModel();

            DashboardHaloVM = new DashboardHaloPViewModel();
            DashboardHaloVM.GamePresetsAction = new HaloGamePresetsActions();
            DashboardHaloVM.SHHPresetsAction = new HaloSHHPresetsActions();
            DashboardHaloVM.MicPresetsAction = new HaloMicPresetsActions();

            EqualizerHaloVM = new EqualizerHaloPViewModel();
            EqualizerHaloVM.IEqualizerPresetsAction = new EqualizerHaloPresetsAction();

            CustomizeHaloVM = new CustomizeHaloPViewModel();
            CustomizeHaloVM.AutoShutOffPresetsAction = new HaloAutoShutOffPresetsActions();
            // The false argument is what sets these wheel and mode actions apart from the Halo X
            // screen, which passes true.
            CustomizeHaloVM.PCWheelPresetAction = new HaloPCWheelPresetActions(false);
            CustomizeHaloVM.PCModePresetAction = new HaloPCModePresetActions(false);
            CustomizeHaloVM.ConsoleWheelPresetAction = new HaloConsoleWheelPresetActions(false);
            CustomizeHaloVM.ConsoleModePresetAction = new HaloConsoleModePresetActions(false);

            HotkeysHaloVM = new HotkeysHaloPViewModel();
        }

        public override async Task Start(object objProduct)
        {
            Product product = null;
            // A bare Product leaves SoftwarePriority and SoftwareReleaseNotes untouched. Any other
            // argument type leaves product null, which is still passed to the base Start.
            if (objProduct is Product productOnly)
                product = productOnly;
            else if (objProduct is Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes> softTupple)
            {
                product = softTupple.Item1;
                SoftwarePriority = softTupple.Item2;
                SoftwareReleaseNotes = softTupple.Item3;
            }

            HaloPProduct = product as HaloPProduct;

            await base.Start(product);
        }

        public override void OnAppearing()
        {
             // A null product returns early, so base.OnAppearing is not called either.
             if (HaloPProduct == null)
                return;
            // Only non-MP releases register as listener; for MP releases neither dashboard value
            // is seeded here.
            if(!HaloPProduct.IsMPRelease)
            {
                Logger.D("Adding MR1Settings: ChatBoostEnabled & GameChatMixLevel");
                HaloPProduct.PSettingsListener = this;
                // Seeds the dashboard with the current values before any change event arrives: a
                // null ChatBoostEnabled counts as off, and a null mix setting as 0.
                OnChatBoostEnabledChanged(HaloPProduct.ChatBoostEnabled.HasValue && HaloPProduct.ChatBoostEnabled.Value);
                OnGameChatMixLevelChanged(HaloPProduct.GameChatMixLevelSetting != null ? HaloPProduct.GameChatMixLevelSetting.Value : 0);
            }
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clearing the listener means a screen that is no longer shown receives no further
            // setting events.
            if (HaloPProduct != null)
                HaloPProduct.PSettingsListener = null;
        }

        public override void OkFirmwareUpdateAction()
        {
            // Passes the stored HaloPProduct, not the original Start argument, so a tuple's
            // release data is not forwarded; the returned task is not awaited.
            CSNavigation.NavigateToAsync<FirmwareUpdateHaloPViewModel, object>(HaloPProduct);
        }

        /// <summary>
        /// Listener callback, also called directly from OnAppearing to seed the initial state.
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
