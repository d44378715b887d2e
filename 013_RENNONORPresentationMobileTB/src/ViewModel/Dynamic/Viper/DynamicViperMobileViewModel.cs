using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Viper.Listeners;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic.Viper
{
    /// <summary>
    /// What the four dynamic screens of the SuperAmp share: each shows a few of the amplifier's
    /// settings on one page, always the game/chat mix and the mic monitor. The screen listens to the
    /// product from its start (the fourth screen reports no appearing); the home screen takes the
    /// listener back when it shows again. A change the user makes goes to the product only when it
    /// differs from what the product holds.
    /// </summary>
    public abstract class DynamicViperMobileViewModel : MobileProductViewModel, IViperSettingsListener
    {
        private float _gameChatMix;
        private float _micMonitorLevel;

        private ICommand _backClickedCommand;

        protected ViperProduct ViperProduct { get; set; }

        protected DynamicViperMobileViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            ViperProduct = product as ViperProduct;
            await base.Start(product);
            OnAppearing();
        }

        /// <summary>
        /// Shows what the product holds now and listens to it.
        /// </summary>
        public virtual void OnAppearing()
        {
            if (ViperProduct == null) return;

            ViperProduct.SettingsListener = this;
            OnGameChatMixChanged(ViperProduct.GameChatMix);
            OnMicMonitorLevelChanged(ViperProduct.MicMonitorLevel);
        }

        public virtual void OnDisappearing()
        {
            if (ViperProduct != null && ViperProduct.SettingsListener == this)
            {
                ViperProduct.SettingsListener = null;
            }
        }

        /// <summary>
        /// Navigates on the UI thread to a screen that takes the product.
        /// </summary>
        protected void NavigateTo<TViewModel>() where TViewModel : MobileBaseViewModel<Product>
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<TViewModel, Product>(ViperProduct);
            });
        }

        #region IViperSettingsListener

        public void OnGameChatMixChanged(float mix)
        {
            Logger.D($"mix: {mix}");
            GameChatMix = mix;
        }

        public void OnMicMonitorLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            MicMonitorLevel = level;
        }

        // The settings a dynamic screen does not show: the screens that show one override it.

        public virtual void OnSHHEnabledChanged(bool enabled)
        {
        }

        public virtual void OnChatBoostEnabledChanged(bool enabled)
        {
        }

        public virtual void OnVoicePromptsLevelChanged(float level)
        {
        }

        public virtual void OnTonesLevelChanged(float level)
        {
        }

        public virtual void OnMicNoiseGateEnabledChanged(bool enabled)
        {
        }

        public virtual void OnStreamOutGameLevelChanged(float level)
        {
        }

        public virtual void OnStreamOutMicLevelChanged(float level)
        {
        }

        public virtual void OnMCUModeChanged(MCU_MODE mode)
        {
        }

        public virtual void OnLEDBrightnessChanged(float brightness)
        {
        }

        #endregion

        #region Properties

        public float GameChatMix
        {
            get => _gameChatMix;
            set
            {
                if (_gameChatMix == value) return;
                _gameChatMix = value;
                OnPropertyChanged(nameof(GameChatMix));

                if (ViperProduct == null || ViperProduct.GameChatMix == value) return;
                ViperProduct.GameChatMix = value;
            }
        }

        public float MicMonitorLevel
        {
            get => _micMonitorLevel;
            set
            {
                if (_micMonitorLevel == value) return;
                _micMonitorLevel = value;
                OnPropertyChanged(nameof(MicMonitorLevel));

                if (ViperProduct == null || ViperProduct.MicMonitorLevel == value) return;
                ViperProduct.MicMonitorLevel = value;
            }
        }

        #endregion

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
        {
            OnDisappearing();
            NavigateToPreviousScreen();
        }));

        public override void Dispose()
        {
            OnDisappearing();
            base.Dispose();
        }
    }
}
