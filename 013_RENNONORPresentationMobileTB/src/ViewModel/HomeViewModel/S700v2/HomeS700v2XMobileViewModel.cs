/*
 * Drives the home screen for an S700v2X headset by mirroring the product's game and chat levels
 * and the localized names of its remappable wheel and button functions. Start keeps the product
 * typed as S700v2XProduct, then OnAppearing registers this view model as the product's X settings
 * listener, pulls the current levels and names, and OnDisappearing unregisters it. Device
 * callbacks update the bound properties. Only ChatLevel is written back to the product. Wheel and
 * mode taps open the matching S700v2X settings pages with the same product.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2X;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.S700v2X;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2
{
    public class HomeS700v2XMobileViewModel : HomeS700v2ViewModel, IS700v2XSettingsListener
    {
        protected S700v2XProduct S700v2XProduct { get; set; }

        /// <summary>
        /// Both levels start at -1, so the first assignment in OnAppearing raises PropertyChanged
        /// unless the product itself reports -1.
        /// </summary>
        private float _gameLevel = -1;
        private float _chatLevel = -1;

        public HomeS700v2XMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            // The `as` cast yields null for any other product type, in which case OnAppearing
            // returns before registering the listener or reading levels.
            S700v2XProduct = product as S700v2XProduct;
            return base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (S700v2XProduct is null)
            {
                return;
            }
            // Registering here makes OnGameLevelChanged and OnChatLevelChanged arrive while the
            // page is shown; OnDisappearing clears it again.
            S700v2XProduct.XSettingsListener = this;

            GameLevel = S700v2XProduct.GameLevel;
            ChatLevel = S700v2XProduct.ChatLevel;

            HeadphoneWheelName = Utilities
                .Utilities
                .LocalizedName(S700v2Product.RemappableEncoderFunction);

            ModeName = Utilities
                .Utilities
                .LocalizedName(S700v2XProduct.RemappableButtonFunction);


            HeadphoneWheelName = Utilities
                .Utilities
                .LocalizedName(S700v2XProduct.RemappableEncoderFunction);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            S700v2XProduct.XSettingsListener = null;
        }

        protected override void WheelClicked()
        {
            Logger.T("");
            // The navigation is posted to the main thread, and the same product is passed as the
            // parameter of the wheel settings page.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<HeadphoneWheelS700v2XMobileViewModel, Product>(S700v2XProduct);
            });            
        }

        protected override void ModeClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<ModeS700v2XMobileViewModel, Product>(S700v2XProduct);
            });
        }

        public override void OnGameLevelChanged(float level)
        {
            // The base handler runs first, then the local GameLevel is updated so only a changed
            // value notifies the view.
            base.OnGameLevelChanged(level);
            GameLevel = level;
        }

        /// <summary>
        /// Implements the IS700v2XSettingsListener callback; unlike the game level there is no base
        /// handler, so only the bound property is updated.
        /// </summary>
        public void OnChatLevelChanged(float level)
        {
            Logger.D($"ChatLevel: {level}");
            ChatLevel = level;
        }

        public override string GamePlatformTitle => "Xbox";

        public override String GameVolumeTitle => Localized.GameVolumeLevel;

        public override CONSOLE_TYPE Console => CONSOLE_TYPE.XBOX;

        /// <summary>
        /// Plain auto-property, so setting it raises no PropertyChanged.
        /// </summary>
        public override bool IsTransmitterConnected { get; set; }

        public override float GameLevel
        {
            get => _gameLevel;
            set
            {
                // Exact float comparison: only a bit-identical value is treated as unchanged and
                // skips the notification.
                if (_gameLevel == value)
                {
                    return;
                }
                _gameLevel = value;
                OnPropertyChanged();
            }
        }

        public float ChatLevel
        {
            get => _chatLevel;
            set
            {
                if (_chatLevel == value)
                {
                    return;
                }
                _chatLevel = value;
                OnPropertyChanged();

                // Skips writing to the product when it already holds the value, so the level read
                // from the product in OnAppearing is not sent back to it.
                if (S700v2XProduct.ChatLevel == value)
                {
                    return;
                }
                S700v2XProduct.ChatLevel = value;
            }
        }
    }
}
