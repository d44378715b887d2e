/*
 * Home-screen view model for a HaloP receiver. Start keeps the product as a HaloPRXProduct and
 * calls OnAppearing before the base Start. OnAppearing loads game volume and transmitter state
 * from the product. When the product is not an MP release, it also registers as the product's
 * settings listener and loads the chat boost and game/chat mix values. Listener callbacks and the
 * slider command all go through the IsChatBoostEnabled and GameAndChatMixLevel setters, which
 * notify the view and write to the product only when the product's value differs.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.HaloP;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Presentation.Mobile;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloP;
using Xamarin.Forms;
using Localized = RENNONOR.Presentation.Mobile.Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloP
{
    public class HomeHaloPMobileViewModel : HomeHaloMobileViewModel, IHaloPSettingsListener
    {
        private bool _isChatBoostEnabled;
        private float _gameAndChatMixLevel;

        private ICommand _onGameAndChatMixSliderChanged;

        /// <summary>
        /// Passes HaloPProduct to the wheel page, so the value set in Start is what that page
        /// receives.
        /// </summary>
        protected override async void WheelCommand()
        {
            await MobileNavigation.NavigateToAsync<HeadphoneWheelHaloPMobileViewModel, Product>(HaloPProduct);
        }

        protected override async void ModeCommand()
        {
            await MobileNavigation.NavigateToAsync<ModeHaloPMobileViewModel, Product>(HaloPProduct);
        }

        /// <summary>
        /// Set only by the as-cast in Start, so it stays null when Start receives a product that is
        /// not a HaloPRXProduct; OnAppearing returns early in that case.
        /// </summary>
        private HaloPRXProduct HaloPProduct { get; set; }

        /// <summary>
        /// Starts at -1 so that a first level of 0 still counts as a change and raises a
        /// notification.
        /// </summary>
        private float _gameLevel = -1f;

        public HomeHaloPMobileViewModel()
        {

        }


        /// <summary>
        /// The product must be assigned before OnAppearing, which does nothing while HaloPProduct
        /// is null; the base Start runs only after the values are loaded.
        /// </summary>
        public override async Task Start(Product product)
        {
            HaloPProduct = product as HaloPRXProduct;
            OnAppearing();
            await base.Start(product);
        }
        
        public override void OnAppearing()
        {
            if (HaloPProduct == null) return;
            OnGameVolumeChanged(HaloPProduct.GameVolume);
            OnTXStateChanged(HaloPProduct.TXState);

            // Chat boost, the mix level and the listener registration apply only to products that
            // are not MP releases; otherwise IsGameChatSupported is not set here.
            if (!HaloPProduct.IsMPRelease)
            {
                Logger.D("Adding MR1Settings: ChatBoostEnabled & GameChatMixLevel");
                HaloPProduct.PSettingsListener = this;
                IsGameChatSupported = true;
                // A null ChatBoostEnabled counts as false; the cache also starts false, so the
                // setter returns before writing anything to the product.
                OnChatBoostEnabledChanged(HaloPProduct.ChatBoostEnabled.HasValue && HaloPProduct.ChatBoostEnabled.Value);
                // A null mix setting shows as 0, and a value of 0.4 shows as 0.4; a null setting
                // is not written back unless the cached level was already non-zero.
                OnGameChatMixLevelChanged(HaloPProduct.GameChatMixLevelSetting == null ? 0 : HaloPProduct.GameChatMixLevelSetting.Value);
            }
            
            base.OnAppearing();
        }


        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Undoes the listener registration made in OnAppearing after the base teardown.
            HaloPProduct.PSettingsListener = null;
        }

        
        /// <summary>
        /// PC, PS and DISCONNECTED map to their DUAL_MODE values, and every other state becomes
        /// UNKNOWN.
        /// </summary>
        public override void OnTXStateChanged(TX_STATE state)
        {
            base.OnTXStateChanged(state);

            DUAL_MODE mode;

            switch (state)
            {
                case TX_STATE.DISCONNECTED:
                    mode = DUAL_MODE.DISCONNECT;
                    break;
                case TX_STATE.PC:
                    mode = DUAL_MODE.PC;
                    break;
                case TX_STATE.PS:
                    mode = DUAL_MODE.PLAYSTATION;
                    break;
                default:
                    mode = DUAL_MODE.UNKNOWN;
                    break;
            }

            TransmitterMode = mode;
        }

        #region IHaloPSettingsLister implementation

        /// <summary>
        /// OnAppearing also calls this with the product's current value, so the view and the
        /// listener share one path.
        /// </summary>
        public void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($" enabled: {enabled}");
            IsChatBoostEnabled = enabled;
        }


     

        public void OnGameChatMixLevelChanged(float level)
        {
            Logger.D($" : {level}");
            GameAndChatMixLevel = level;
        }

        #endregion

        #region Getters Setters
        
        public override bool IsHaloX => false;

        public override CONSOLE_TYPE Console => CONSOLE_TYPE.PLAYSTATION;

        public override string GamePlatformTitle => TB_Localization.Localized.PlatformPlaystation;

        public override string GameVolumeTitle => Mobile.Localization.Localized.MasterVolume;

        /// <summary>
        /// Unlike the chat properties, this setter only notifies the view and never writes to the
        /// product.
        /// </summary>
        public override float GameLevel
        {
            get => _gameLevel;
            set
            {
                if (_gameLevel == value) return;
                _gameLevel = value;
                OnPropertyChanged(nameof(GameLevel));
            }
        }

        /// <summary>
        /// The cache updates and notifies first, then the product is written only if it differs.
        /// For example, with a product value of null and an input of true, the product gets true;
        /// with a product value of true, nothing is written, so a value that came from the product
        /// is not sent back to it.
        /// </summary>
        public override bool IsChatBoostEnabled
        {
            get => _isChatBoostEnabled;
            set
            {
                if (_isChatBoostEnabled == value) return;
                _isChatBoostEnabled = value;
                OnPropertyChanged(nameof(IsChatBoostEnabled));

                if (HaloPProduct.ChatBoostEnabled != null && HaloPProduct.ChatBoostEnabled.Value == value) return;
                HaloPProduct.ChatBoostEnabled = value;
            }
        }

        /// <summary>
        /// Same order as IsChatBoostEnabled, using exact float equality, so the slider's 0.5 and a
        /// product value of 0.5 match and no write happens.
        /// </summary>
        public float GameAndChatMixLevel
        {
            get => _gameAndChatMixLevel;
            set
            {
                if (_gameAndChatMixLevel == value) return;
                _gameAndChatMixLevel = value;
                OnPropertyChanged(nameof(GameAndChatMixLevel));

                if (HaloPProduct.GameChatMixLevelSetting != null && HaloPProduct.GameChatMixLevelSetting.Value == value) return;
                HaloPProduct.GameChatMixLevelSetting = value;
            }
        }

        /// <summary>
        /// The Dot1 mix slider's report; the value goes through GameAndChatMixLevel to the product.
        /// </summary>
        public ICommand OnGameAndChatMixSliderChanged => _onGameAndChatMixSliderChanged ??
                                               (_onGameAndChatMixSliderChanged = new Command(value => GameAndChatMixLevel = (float) value));
        #endregion

    }
}
