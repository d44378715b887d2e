/*
 * Home-screen view model for a HaloX receiver. Start keeps the product as a HaloXRXProduct, then
 * calls OnAppearing. Unlike the HaloP version, OnAppearing always registers as the settings
 * listener and enables game/chat. It then loads volume, chat boost, the mix level and transmitter
 * state. Chat boost changes go through the IsChatBoostEnabled setter, which writes to the product
 * only when the product's value differs. The slider command sends the mix level straight to the
 * product without updating GameAndChatMixLevel, which changes only when its setter runs, as
 * OnGameChatMixLevelChanged does.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Presentation.Mobile;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloX;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloP;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloX;
using Xamarin.Forms;
using Localized = RENNONOR.Presentation.Mobile.Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.HaloX
{
    public class HomeHaloXMobileViewModel : HomeHaloMobileViewModel, IHaloXSettingsListener
    {
        private bool _isChatBoostEnabled;
        private float _gameChatAndMixLevel;

        private ICommand _onGameAndChatMixSliderChanged;

        protected override async void WheelCommand()
        {
            await MobileNavigation.NavigateToAsync<HeadphoneWheelHaloXMobileViewModel, Product>(HaloXProduct);
        }

        protected override async void ModeCommand()
        {
            await MobileNavigation.NavigateToAsync<ModeHaloXMobileViewModel, Product>(HaloXProduct);
        }

        /// <summary>
        /// Stays null when Start receives a product that is not a HaloXRXProduct; OnAppearing then
        /// does nothing.
        /// </summary>
        private HaloXRXProduct HaloXProduct { get; set; }

        /// <summary>
        /// Starts at -1 so that a first level of 0 still raises a change notification.
        /// </summary>
        private float _gameLevel = -1f;

        public HomeHaloXMobileViewModel()
        {
        }

        /// <summary>
        /// The product is assigned first because OnAppearing returns early while it is null.
        /// </summary>
        public override async Task Start(Product product)
        {
            HaloXProduct = product as HaloXRXProduct;
            OnAppearing();
            await base.Start(product);
        }

        public override void OnAppearing()
        {
            if (HaloXProduct == null) return;

            // The listener is registered before the current values are loaded, and OnDisappearing
            // clears it.
            HaloXProduct.XSettingsListener = this;
            IsGameChatSupported = true;
            OnGameVolumeChanged(HaloXProduct.GameVolume);
            // These product values are not nullable, so unlike the HaloP version they go straight
            // into the handlers with no null default.
            OnChatBoostEnabledChanged(HaloXProduct.ChatBoostEnabled);
            OnGameChatMixLevelChanged(HaloXProduct.GameChatMixLevelSetting);
            // Transmitter state is applied last, after the chat values.
            OnTXStateChanged(HaloXProduct.TXState);

            base.OnAppearing();
        }


        public override void OnDisappearing()
        {
            base.OnDisappearing();
            HaloXProduct.XSettingsListener = null;
        }

        
        /// <summary>
        /// PC, XBOX and DISCONNECTED map to their DUAL_MODE values, and a PS state or any other
        /// value becomes UNKNOWN.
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
                case TX_STATE.XBOX:
                    mode = DUAL_MODE.XBOX;
                    break;
                default:
                    mode = DUAL_MODE.UNKNOWN;
                    break;
            }

            TransmitterMode = mode;
        }

        #region IHaloXSettingsListener implementation

        public void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($"OnChatBoostEnabledChanged: {enabled}");
            IsChatBoostEnabled = enabled;
        }

        public void OnChatBoostVolumeChanged(float level)
        {
        }

        public void OnGameChatMixLevelChanged(float level)
        {
            Logger.D($" : {level}");
            GameAndChatMixLevel = level;
        }

        #endregion
        
        
        #region Getters Setters

        /// <summary>
        /// Writes the slider value to the product only when it is non-null and holds a different
        /// value. For example, with a product value of 0.3 and a slider value of 0.3, nothing is
        /// written. This path leaves the cached mix level and its notification untouched.
        /// </summary>
        private void OnGameAndChatMixSliderChangedAction(float value)
        {
            if (HaloXProduct == null) return;
            if (HaloXProduct.GameChatMixLevelSetting == value) return;
            HaloXProduct.GameChatMixLevelSetting = value;
        }
        

        public override bool IsHaloX => true;
        
        public override CONSOLE_TYPE Console => CONSOLE_TYPE.XBOX;
        public override string GamePlatformTitle => TB_Localization.Localized.PlatformXbox;
        public override string GameVolumeTitle => Mobile.Localization.Localized.GameVolume;

        /// <summary>
        /// The cache updates and notifies first, then the product is written only if it differs, so
        /// values from OnChatBoostEnabledChanged are not echoed back.
        /// </summary>
        public override bool IsChatBoostEnabled
        {
            get => _isChatBoostEnabled;
            set
            {
                if (_isChatBoostEnabled == value) return;
                _isChatBoostEnabled = value;
                OnPropertyChanged(nameof(IsChatBoostEnabled));

                if (HaloXProduct.ChatBoostEnabled == value) return;
                HaloXProduct.ChatBoostEnabled = value;
            }
        }

        /// <summary>
        /// Only notifies the view and never writes to the product.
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
        /// Setting this both notifies the view and writes a differing value to the product, using
        /// exact float comparison.
        /// </summary>
        public float GameAndChatMixLevel
        {
            get => _gameChatAndMixLevel;
            set
            {
                if (_gameChatAndMixLevel == value) return;
                _gameChatAndMixLevel = value;
                OnPropertyChanged(nameof(GameAndChatMixLevel));

                if (HaloXProduct.GameChatMixLevelSetting == value) return;
                HaloXProduct.GameChatMixLevelSetting = value;
            }
        }

        
        /// <summary>
        /// Created on first access and then reused; the command argument is cast to float, so the
        /// binding must pass a float value.
        /// </summary>
        public ICommand OnGameAndChatMixSliderChanged => _onGameAndChatMixSliderChanged ??
                                               (_onGameAndChatMixSliderChanged = new Command(value => OnGameAndChatMixSliderChangedAction((float) value)));

        #endregion
    }
}
