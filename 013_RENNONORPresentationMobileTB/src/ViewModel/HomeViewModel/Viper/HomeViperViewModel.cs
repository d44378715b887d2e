using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products.Viper.Listeners;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic1.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic2.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic3.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic4.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedColor.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedModePreset.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper
{
    /// <summary>
    /// Home screen of the SuperAmp (Viper) amplifiers, four pages: the chat and game settings, the
    /// dynamic screens and mic, the LED and stream settings, and the about page with the PC/console
    /// configuration switch. Listens to the product while the screen shows; a change the user makes
    /// goes to the product only when it differs from what the product holds, so values that came
    /// from the product are not sent back.
    /// </summary>
    public abstract class HomeViperViewModel : HomeMobileViewModel, IViperSettingsListener
    {
        private float _gameChatMix;
        private float _micMonitorLevel;
        private bool _isSuperhumanHearingEnabled;
        private bool _isChatBoostEnabled;
        private bool _isMicNoiseGateEnabled;
        private float _voicePromptsLevel;
        private float _tonesLevel;
        private float _streamOutGameLevel;
        private float _streamOutMicLevel;
        private float _ledBrightness;
        private bool _isMCUModeConsole;
        private string _gamePresetName = string.Empty;
        private string _streamPresetName = string.Empty;
        private string _ledModeName = string.Empty;
        private string _ledColorName = string.Empty;

        private ICommand _gamePresetClickedCommand;
        private ICommand _surroundPresetClickedCommand;
        private ICommand _dynamic1ClickedCommand;
        private ICommand _dynamic2ClickedCommand;
        private ICommand _dynamic3ClickedCommand;
        private ICommand _dynamic4ClickedCommand;
        private ICommand _ledModeClickedCommand;
        private ICommand _ledColorClickedCommand;
        private ICommand _streamPresetClickedCommand;
        private ICommand _mcuModeClickedCommand;

        protected ViperProduct ViperProduct { get; set; }

        protected HomeViperViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            ViperProduct = product as ViperProduct;
            await base.Start(product);
            OnAppearing();
        }

        /// <summary>
        /// Shows what the product holds now (a preset or colour may have changed on another screen)
        /// and listens to it from now on.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperProduct == null) return;

            ViperProduct.SettingsListener = this;

            OnGameChatMixChanged(ViperProduct.GameChatMix);
            OnMicMonitorLevelChanged(ViperProduct.MicMonitorLevel);
            OnSHHEnabledChanged(ViperProduct.SHHEnabled);
            OnChatBoostEnabledChanged(ViperProduct.ChatBoostEnabled);
            OnMicNoiseGateEnabledChanged(ViperProduct.MicNoiseGateEnabled);
            OnVoicePromptsLevelChanged(ViperProduct.VoicePromptsLevel);
            OnTonesLevelChanged(ViperProduct.TonesLevel);
            OnStreamOutGameLevelChanged(ViperProduct.StreamOutGameLevel);
            OnStreamOutMicLevelChanged(ViperProduct.StreamOutMicLevel);
            OnLEDBrightnessChanged(ViperProduct.LEDBrightness);
            OnMCUModeChanged(ViperProduct.MCUMode);

            GamePresetName = Utilities.Utilities.SelectedGamePresetName(ViperProduct);
            StreamPresetName = Utilities.Utilities.SelectedStreamPresetName(ViperProduct);
            LedModeName = Utilities.Utilities.LocalizedName(ViperProduct.LEDMode);
            LEDColorName = ViperProduct.LEDColor?.Name;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (ViperProduct != null && ViperProduct.SettingsListener == this)
            {
                ViperProduct.SettingsListener = null;
            }
        }

        /// <summary>
        /// Navigates on the UI thread to a screen that takes the product.
        /// </summary>
        protected void NavigateTo<TViewModel>() where TViewModel : Mobile.ViewModel.MobileBaseViewModel<Product>
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<TViewModel, Product>(ViperProduct);
            });
        }

        /// <summary>
        /// The surround mode exists on the PlayStation model only.
        /// </summary>
        protected virtual void SurroundPresetClicked()
        {
        }

        /// <summary>
        /// The configuration switch: the amplifier's PC mode and its console mode.
        /// </summary>
        protected abstract MCU_MODE PCMCUMode { get; }
        protected abstract MCU_MODE ConsoleMCUMode { get; }

        /// <summary>
        /// Flips the amplifier between its PC and console configurations.
        /// </summary>
        private void MCUModeClicked()
        {
            if (ViperProduct == null) return;

            MCU_MODE mode = ViperProduct.MCUMode == ConsoleMCUMode ? PCMCUMode : ConsoleMCUMode;
            Logger.D($"MCUMode: {ViperProduct.MCUMode} -> {mode}");
            ViperProduct.MCUMode = mode;
            IsMCUModeConsole = mode == ConsoleMCUMode;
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

        public void OnSHHEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsSuperhumanHearingEnabled = enabled;
        }

        public void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsChatBoostEnabled = enabled;
        }

        public void OnVoicePromptsLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            VoicePromptsLevel = level;
        }

        public void OnTonesLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            TonesLevel = level;
        }

        public void OnMicNoiseGateEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsMicNoiseGateEnabled = enabled;
        }

        public void OnStreamOutGameLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            StreamOutGameLevel = level;
        }

        public void OnStreamOutMicLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            StreamOutMicLevel = level;
        }

        public void OnMCUModeChanged(MCU_MODE mode)
        {
            Logger.D($"mode: {mode}");
            IsMCUModeConsole = mode == ConsoleMCUMode;
        }

        public void OnLEDBrightnessChanged(float brightness)
        {
            Logger.D($"brightness: {brightness}");
            LEDBrightness = brightness;
        }

        #endregion

        #region Properties

        public abstract string GamePlatformTitle { get; }

        /// <summary>
        /// The name of the console the configuration switch sets.
        /// </summary>
        public abstract string ConfigurationSwitchConsoleLabel { get; }

        public virtual string SubText => string.Empty;

        public virtual bool IsPProduct => false;

        public virtual string SurroundModeName { get; set; } = string.Empty;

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

        public bool IsSuperhumanHearingEnabled
        {
            get => _isSuperhumanHearingEnabled;
            set
            {
                if (_isSuperhumanHearingEnabled == value) return;
                _isSuperhumanHearingEnabled = value;
                OnPropertyChanged(nameof(IsSuperhumanHearingEnabled));

                if (ViperProduct == null || ViperProduct.SHHEnabled == value) return;
                ViperProduct.SHHEnabled = value;
            }
        }

        public bool IsChatBoostEnabled
        {
            get => _isChatBoostEnabled;
            set
            {
                if (_isChatBoostEnabled == value) return;
                _isChatBoostEnabled = value;
                OnPropertyChanged(nameof(IsChatBoostEnabled));

                if (ViperProduct == null || ViperProduct.ChatBoostEnabled == value) return;
                ViperProduct.ChatBoostEnabled = value;
            }
        }

        public bool IsMicNoiseGateEnabled
        {
            get => _isMicNoiseGateEnabled;
            set
            {
                if (_isMicNoiseGateEnabled == value) return;
                _isMicNoiseGateEnabled = value;
                OnPropertyChanged(nameof(IsMicNoiseGateEnabled));

                if (ViperProduct == null || ViperProduct.MicNoiseGateEnabled == value) return;
                ViperProduct.MicNoiseGateEnabled = value;
            }
        }

        public float VoicePromptsLevel
        {
            get => _voicePromptsLevel;
            set
            {
                if (_voicePromptsLevel == value) return;
                _voicePromptsLevel = value;
                OnPropertyChanged(nameof(VoicePromptsLevel));

                if (ViperProduct == null || ViperProduct.VoicePromptsLevel == value) return;
                ViperProduct.VoicePromptsLevel = value;
            }
        }

        public float TonesLevel
        {
            get => _tonesLevel;
            set
            {
                if (_tonesLevel == value) return;
                _tonesLevel = value;
                OnPropertyChanged(nameof(TonesLevel));

                if (ViperProduct == null || ViperProduct.TonesLevel == value) return;
                ViperProduct.TonesLevel = value;
            }
        }

        public float StreamOutGameLevel
        {
            get => _streamOutGameLevel;
            set
            {
                if (_streamOutGameLevel == value) return;
                _streamOutGameLevel = value;
                OnPropertyChanged(nameof(StreamOutGameLevel));

                if (ViperProduct == null || ViperProduct.StreamOutGameLevel == value) return;
                ViperProduct.StreamOutGameLevel = value;
            }
        }

        public float StreamOutMicLevel
        {
            get => _streamOutMicLevel;
            set
            {
                if (_streamOutMicLevel == value) return;
                _streamOutMicLevel = value;
                OnPropertyChanged(nameof(StreamOutMicLevel));

                if (ViperProduct == null || ViperProduct.StreamOutMicLevel == value) return;
                ViperProduct.StreamOutMicLevel = value;
            }
        }

        public float LEDBrightness
        {
            get => _ledBrightness;
            set
            {
                if (_ledBrightness == value) return;
                _ledBrightness = value;
                OnPropertyChanged(nameof(LEDBrightness));

                if (ViperProduct == null || ViperProduct.LEDBrightness == value) return;
                ViperProduct.LEDBrightness = value;
            }
        }

        /// <summary>
        /// True while the amplifier is in its console configuration.
        /// </summary>
        public bool IsMCUModeConsole
        {
            get => _isMCUModeConsole;
            set
            {
                if (_isMCUModeConsole == value) return;
                _isMCUModeConsole = value;
                OnPropertyChanged(nameof(IsMCUModeConsole));
            }
        }

        public string GamePresetName
        {
            get => _gamePresetName;
            set
            {
                _gamePresetName = value;
                OnPropertyChanged(nameof(GamePresetName));
            }
        }

        public string StreamPresetName
        {
            get => _streamPresetName;
            set
            {
                _streamPresetName = value;
                OnPropertyChanged(nameof(StreamPresetName));
            }
        }

        public string LedModeName
        {
            get => _ledModeName;
            set
            {
                _ledModeName = value;
                OnPropertyChanged(nameof(LedModeName));
            }
        }

        public string LEDColorName
        {
            get => _ledColorName;
            set
            {
                _ledColorName = value;
                OnPropertyChanged(nameof(LEDColorName));
            }
        }

        #endregion

        #region Commands

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command(() =>
            NavigateTo<GamePresetViperMobileViewModel>()));

        public ICommand SurroundPresetClickedCommand => _surroundPresetClickedCommand ?? (_surroundPresetClickedCommand = new Command(() =>
            SurroundPresetClicked()));

        public ICommand Dynamic1ClickedCommand => _dynamic1ClickedCommand ?? (_dynamic1ClickedCommand = new Command(() =>
            NavigateTo<Dynamic1ViperMobileViewModel>()));

        public ICommand Dynamic2ClickedCommand => _dynamic2ClickedCommand ?? (_dynamic2ClickedCommand = new Command(() =>
            NavigateTo<Dynamic2ViperMobileViewModel>()));

        public ICommand Dynamic3ClickedCommand => _dynamic3ClickedCommand ?? (_dynamic3ClickedCommand = new Command(() =>
            NavigateTo<Dynamic3ViperMobileViewModel>()));

        public ICommand Dynamic4ClickedCommand => _dynamic4ClickedCommand ?? (_dynamic4ClickedCommand = new Command(() =>
            NavigateTo<Dynamic4ViperMobileViewModel>()));

        public ICommand LEDModeClickedCommand => _ledModeClickedCommand ?? (_ledModeClickedCommand = new Command(() =>
            NavigateTo<LedModePresetViperMobileViewModel>()));

        public ICommand LEDColorClickedCommand => _ledColorClickedCommand ?? (_ledColorClickedCommand = new Command(() =>
            NavigateTo<LedColorViperMobileViewModel>()));

        public ICommand StreamPresetClickedCommand => _streamPresetClickedCommand ?? (_streamPresetClickedCommand = new Command(() =>
            NavigateTo<StreamPresetViperMobileViewModel>()));

        public ICommand MCUModeClickedCommand => _mcuModeClickedCommand ?? (_mcuModeClickedCommand = new Command(() =>
            MCUModeClicked()));

        #endregion
    }
}
