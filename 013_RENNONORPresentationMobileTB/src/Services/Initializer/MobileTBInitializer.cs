/*
 * Adds this app's registrations on top of a shared base initializer. Each public method first
 * calls the matching MobileInitializer method and then adds its own entries. RegisterMappings
 * pairs each view model type with the page type the navigation service shows for it.
 * RegisterServices registers those view models with the locator and ends by building it. Many
 * pages serve more than one view model, such as the P and X variants of a device, so a page type
 * appears several times while each view model type is mapped once.
 */
using RENNONOR.Core.Locator;
using RENNONOR.Core.Services.Initializer;
using RENNONOR.Presentation.Mobile.Services.Initializer;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.TB.View.AirChatty;
using RENNONOR.Presentation.Mobile.TB.View.Dialogs;
using RENNONOR.Presentation.Mobile.TB.View.Halo;
using RENNONOR.Presentation.Mobile.TB.View.S700v1;
using RENNONOR.Presentation.Mobile.TB.View.S700v2;
using RENNONOR.Presentation.Mobile.TB.View.Viper;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Dynamic;
using RENNONOR.Presentation.Mobile.TB.ViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.AutoShutOffViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomBluetoothPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomColorPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomMicPreset.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomStreamPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic1.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic2.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic3.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic4.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v1;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.S700v2P;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.S700v2X;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedColor.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedModePreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MPP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MXP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2P;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2X;
using RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.SuperHumanHearingPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.ViewModel.LandingViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide;
using RENNONOR.Presentation.Mobile.ViewModel.PairingGuide.Objects;

namespace RENNONOR.Presentation.Mobile.TB.Services.Initializer
{
    public class MobileTBInitializer : IInitializer
    {
        /// <summary>
        /// A private base initializer created with this object. Both methods call into it first, so
        /// the base mappings and services are in place before the ones below are added.
        /// </summary>
        private MobileInitializer MobileInitializer = new MobileInitializer();

        /// <summary>
        /// Always the shared RENNONORLocator singleton, the same object RegisterMappings resolves
        /// the navigation service from.
        /// </summary>
        public ILocator Locator => RENNONORLocator.Instance;

        public void RegisterMappings()
        {
            // Runs before the resolve below, so the base registrations are made before this
            // method's own mappings are added.
            MobileInitializer.RegisterMappings();

            // Resolved once and used for every mapping below. The call relies on
            // IMobileNavigationService being resolvable from the locator at this point.
            var mobileNavigationService = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();

            // Landing and pairing guide pages come from the shared Mobile.View namespace, not from
            // this app's View namespace.
            mobileNavigationService.RegisterViewMapping(typeof(LandingViewModel), typeof(Mobile.View.Landing.LandingPage));
            mobileNavigationService.RegisterViewMapping(typeof(PairingGuideMenuViewModel), typeof(Mobile.View.PairingGuide.PairingGuideMenuScreen));
            mobileNavigationService.RegisterViewMapping(typeof(PairingGuidePopupViewModel), typeof(Mobile.View.PairingGuide.PairingGuidePopup));

            // Air Chatty

            mobileNavigationService.RegisterViewMapping(typeof(HomeAirChattyViewModel), typeof(View.AirChatty.HomeScreen));
            // The view model is written with its full path under
            // ViewModel.FirmwareUpdateViewModel.AirChatty, while the page is named without a
            // namespace.
            mobileNavigationService.RegisterViewMapping(typeof(ViewModel.FirmwareUpdateViewModel.AirChatty.FirmwareUpdateViewModel), typeof(FirmwareUpdateScreen));

            // Viper

            mobileNavigationService.RegisterViewMapping(typeof(HomeViperXMobileViewModel), typeof(View.Viper.HomeScreen));
            // The X and P view models are different types but navigate to the same
            // View.Viper.HomeScreen page type.
            mobileNavigationService.RegisterViewMapping(typeof(HomeViperPMobileViewModel), typeof(View.Viper.HomeScreen));

            mobileNavigationService.RegisterViewMapping(typeof(SurroundPresetViperMobileViewModel), typeof(SurroundModePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(GamePresetViperMobileViewModel), typeof(View.Viper.GamePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomGamePresetViperMobileViewModel), typeof(View.Viper.CustomGamePresetScreen));

            // Four numbered dynamic view models, each with its own page type.
            mobileNavigationService.RegisterViewMapping(typeof(Dynamic1ViperMobileViewModel), typeof(Dynamic1Screen));
            mobileNavigationService.RegisterViewMapping(typeof(Dynamic2ViperMobileViewModel), typeof(Dynamic2Screen));
            mobileNavigationService.RegisterViewMapping(typeof(Dynamic3ViperMobileViewModel), typeof(Dynamic3Screen));
            mobileNavigationService.RegisterViewMapping(typeof(Dynamic4ViperMobileViewModel), typeof(Dynamic4Screen));

            mobileNavigationService.RegisterViewMapping(typeof(LedColorViperMobileViewModel), typeof(LedColorScreen));
            mobileNavigationService.RegisterViewMapping(typeof(LedModePresetViperMobileViewModel), typeof(LedModePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomColorPresetViperMobileViewModel), typeof(CustomColorPresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(StreamPresetViperMobileViewModel), typeof(StreamPresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomStreamPresetViperMobileViewModel), typeof(CustomStreamPresetScreen));

            // S700v2

            mobileNavigationService.RegisterViewMapping(typeof(HomeQuick7MXPViewModel), typeof(View.S700v2.HomeScreen));
            // The Quick7MXP and Quick7MPP view models use the same S700v2 home, headphone wheel
            // and mode button pages as the S700v2P and S700v2X view models below.
            mobileNavigationService.RegisterViewMapping(typeof(HomeQuick7MPPViewModel), typeof(View.S700v2.HomeScreen));

            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelQuick7MPPMobileViewModel), typeof(View.S700v2.HeadphoneWheelScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelQuick7MXPMobileViewModel), typeof(View.S700v2.HeadphoneWheelScreen));

            mobileNavigationService.RegisterViewMapping(typeof(ModeQuick7MXPMobileViewModel), typeof(View.S700v2.ModeButtonScreen));
            mobileNavigationService.RegisterViewMapping(typeof(ModeQuick7MPPMobileViewModel), typeof(View.S700v2.ModeButtonScreen));

            // S700v2P & S700v2X

            mobileNavigationService.RegisterViewMapping(typeof(HomeS700v2PMobileViewModel), typeof(View.S700v2.HomeScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HomeS700v2XMobileViewModel), typeof(View.S700v2.HomeScreen));

            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelS700v2PMobileViewModel), typeof(View.S700v2.HeadphoneWheelScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelS700v2XMobileViewModel), typeof(View.S700v2.HeadphoneWheelScreen));

            mobileNavigationService.RegisterViewMapping(typeof(ModeS700v2PMobileViewModel), typeof(View.S700v2.ModeButtonScreen));
            mobileNavigationService.RegisterViewMapping(typeof(ModeS700v2XMobileViewModel), typeof(View.S700v2.ModeButtonScreen));

            // The game preset and custom game preset in this group have one view model each,
            // shared by the P and X variants, not a P/X pair.
            mobileNavigationService.RegisterViewMapping(typeof(GamePresetS700v2MobileViewModel), typeof(View.S700v2.GamePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomGamePresetS700v2MobileViewModel), typeof(View.S700v2.CustomGamePresetScreen));

            // S700v1

            mobileNavigationService.RegisterViewMapping(typeof(HomeS700v1XMobileViewModel), typeof(View.S700v1.HomeScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HomeS700v1PMobileViewModel), typeof(View.S700v1.HomeScreen));

            // SurroundPresetScreen is a different page type from the SurroundModePresetScreen
            // mapped for Viper.
            mobileNavigationService.RegisterViewMapping(typeof(SurroundPresetS700v1MobileViewModel), typeof(SurroundPresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(GamePresetS700v1MobileViewModel), typeof(View.S700v1.GamePresetScreen));

            //Halo

            mobileNavigationService.RegisterViewMapping(typeof(HomeHaloPMobileViewModel), typeof(View.Halo.HomeScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HomeHaloXMobileViewModel), typeof(View.Halo.HomeScreen));
            // The rotate-device dialog is mapped in the same way as a page, through
            // RegisterViewMapping.
            mobileNavigationService.RegisterViewMapping(typeof(RotateDeviceDialogViewModel), typeof(RotateDevicePopup));
            mobileNavigationService.RegisterViewMapping(typeof(SHHHaloMobileViewModel), typeof(SHHPresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomGamePresetHaloMobileViewModel), typeof(View.Halo.CustomGamePresetScreen));
            // The mic and Bluetooth custom preset view models reuse the Halo custom game preset
            // page, so three view models map to View.Halo.CustomGamePresetScreen.
            mobileNavigationService.RegisterViewMapping(typeof(CustomMicPresetHaloMobileViewModel), typeof(View.Halo.CustomGamePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(CustomBluetoothPresetHaloMobileViewModel), typeof(View.Halo.CustomGamePresetScreen));
            mobileNavigationService.RegisterViewMapping(typeof(AutoShutOffHaloMobileViewModel), typeof(AutoShutOffScreen));

            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelHaloXMobileViewModel), typeof(View.Halo.HeadphoneWheelScreen));
            mobileNavigationService.RegisterViewMapping(typeof(HeadphoneWheelHaloPMobileViewModel), typeof(View.Halo.HeadphoneWheelScreen));

            mobileNavigationService.RegisterViewMapping(typeof(ModeHaloXMobileViewModel), typeof(View.Halo.ModeButtonScreen));
            mobileNavigationService.RegisterViewMapping(typeof(ModeHaloPMobileViewModel), typeof(View.Halo.ModeButtonScreen));
        }

        /// <summary>
        /// Registers base services first, then this app's view models, then builds the locator.
        /// Three registration calls are used: RegisterWithLifeTimeScope for the pairing guide and
        /// AirChatty view models, RegisterWithoutSingleInstance for PairingGuideData, and plain
        /// Register for all device view models.
        /// </summary>
        public void RegisterServices()
        {
            MobileInitializer.RegisterServices();

            // The pairing guide view models are registered here even though they map to pages from
            // the shared Mobile.View namespace.
            Locator.RegisterWithLifeTimeScope<PairingGuideMenuViewModel>();
            Locator.RegisterWithLifeTimeScope<PairingGuidePopupViewModel>();
            // The popup's data: PairingGuideMenuViewModel makes each popup with its own data, a
            // popup resolved from the locator gets an empty guide.
            Locator.RegisterWithoutSingleInstance<PairingGuideData>();

            // AirChatty uses the same lifetime-scope registration as the pairing guide, unlike the
            // Viper, S700 and Halo view models below, which use plain Register.
            Locator.RegisterWithLifeTimeScope<HomeAirChattyViewModel>();
            Locator.RegisterWithLifeTimeScope<ViewModel.FirmwareUpdateViewModel.AirChatty.FirmwareUpdateViewModel>();

            // Every view model mapped in RegisterMappings except LandingViewModel is registered in
            // this method, and PairingGuideData is registered without any page mapping. A new
            // mapped view model needs an entry here as well as a mapping.
            Locator.Register<HomeViperXMobileViewModel>();
            Locator.Register<HomeViperPMobileViewModel>();
            Locator.Register<SurroundPresetViperMobileViewModel>();
            Locator.Register<GamePresetViperMobileViewModel>();
            Locator.Register<CustomGamePresetViperMobileViewModel>();

            Locator.Register<Dynamic1ViperMobileViewModel>();
            Locator.Register<Dynamic2ViperMobileViewModel>();
            Locator.Register<Dynamic3ViperMobileViewModel>();
            Locator.Register<Dynamic4ViperMobileViewModel>();

            Locator.Register<LedColorViperMobileViewModel>();
            Locator.Register<LedModePresetViperMobileViewModel>();
            Locator.Register<CustomColorPresetViperMobileViewModel>();
            Locator.Register<StreamPresetViperMobileViewModel>();
            Locator.Register<CustomStreamPresetViperMobileViewModel>();



            // The Quick7 view models are registered in Home, HeadphoneWheel, Mode order, the same
            // grouping used for their mappings.
            Locator.Register<HomeQuick7MXPViewModel>();
            Locator.Register<HomeQuick7MPPViewModel>();


            Locator.Register<HeadphoneWheelQuick7MPPMobileViewModel>();
            Locator.Register<HeadphoneWheelQuick7MXPMobileViewModel>();


            Locator.Register<ModeQuick7MXPMobileViewModel>();
            Locator.Register<ModeQuick7MPPMobileViewModel>();


            Locator.Register<HomeS700v2PMobileViewModel>();
            Locator.Register<HomeS700v2XMobileViewModel>();


            Locator.Register<HeadphoneWheelS700v2PMobileViewModel>();
            Locator.Register<HeadphoneWheelS700v2XMobileViewModel>();


            Locator.Register<ModeS700v2PMobileViewModel>();
            Locator.Register<ModeS700v2XMobileViewModel>();

            Locator.Register<GamePresetS700v2MobileViewModel>();
            Locator.Register<CustomGamePresetS700v2MobileViewModel>();


            // For S700v1 the P variant is registered before X, the reverse of the order in
            // RegisterMappings; the two lists are not kept in the same order.
            Locator.Register<HomeS700v1PMobileViewModel>();
            Locator.Register<HomeS700v1XMobileViewModel>();

            Locator.Register<SurroundPresetS700v1MobileViewModel>();
            Locator.Register<GamePresetS700v1MobileViewModel>();

            Locator.Register<HomeHaloPMobileViewModel>();
            Locator.Register<HomeHaloXMobileViewModel>();

            Locator.Register<AutoShutOffHaloMobileViewModel>();
            Locator.Register<SHHHaloMobileViewModel>();
            Locator.Register<CustomGamePresetHaloMobileViewModel>();
            Locator.Register<CustomMicPresetHaloMobileViewModel>();
            Locator.Register<CustomBluetoothPresetHaloMobileViewModel>();

            Locator.Register<ModeHaloXMobileViewModel>();
            Locator.Register<ModeHaloPMobileViewModel>();

            Locator.Register<HeadphoneWheelHaloXMobileViewModel>();
            Locator.Register<HeadphoneWheelHaloPMobileViewModel>();

            // The dialog view model is registered last, apart from the Halo block it sits next to
            // in RegisterMappings.
            Locator.Register<RotateDeviceDialogViewModel>();
            // The final step, after the base services and every view model above, so new
            // registrations belong before this call.
            Locator.Build();
        }
    }
}
