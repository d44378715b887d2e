using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.S700v1.Listeners;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v1;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1
{
    /// <summary>
    /// Home screen of the first Stealth 700 headsets, three pages: the audio settings and presets,
    /// the prompt levels and noise gate, and the about page. Listens to the product while the screen
    /// shows; a change the user makes goes to the product only when it differs from what the
    /// product holds, so values that came from the product are not sent back.
    /// </summary>
    public abstract class HomeS700v1ViewModel : HomeMobileViewModel, IS700v1SettingsListener
    {
        private float _micMonitorLevel;
        private bool _isSHHEnabled;
        private bool _isChatBoostEnabled;
        private bool _isMicNoiseGateEnabled;
        private float _voicePromptsLevel;
        private float _tonesLevel;
        private string _gamePresetName = string.Empty;

        private ICommand _gamePresetClickedCommand;
        private ICommand _surroundPresetClickedCommand;

        protected S700v1Product S700v1Product { get; set; }

        protected HomeS700v1ViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            S700v1Product = product as S700v1Product;
            await base.Start(product);
            OnAppearing();
        }

        /// <summary>
        /// Shows what the product holds now (the game preset may have changed on its own screen) and
        /// listens to it from now on.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (S700v1Product == null) return;

            S700v1Product.SettingsListener = this;

            OnMicMonitorLevelChanged(S700v1Product.MicMonitorLevel);
            OnSHHEnabledChanged(S700v1Product.SHHEnabled);
            OnChatBoostEnabledChanged(S700v1Product.ChatBoostEnabled);
            OnMicNoiseGateEnabledChanged(S700v1Product.MicNoiseGateEnabled);
            OnVoicePromptsLevelChanged(S700v1Product.VoicePromptsLevel);
            OnTonesLevelChanged(S700v1Product.TonesLevel);

            var gamePreset = S700v1Product.GamePresetModeSetting;
            GamePresetName = gamePreset == null ? string.Empty : Mobile.ViewModel.Utilities.Utilities.LocalizedName(gamePreset.Mode);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (S700v1Product != null && S700v1Product.SettingsListener == this)
            {
                S700v1Product.SettingsListener = null;
            }
        }

        #region IS700v1SettingsListener

        public void OnSHHEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsSHHEnabled = enabled;
        }

        public void OnMicMonitorLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            MicMonitorLevel = level;
        }

        public void OnChatBoostEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsChatBoostEnabled = enabled;
        }

        /// <summary>
        /// No page shows the voice cancellation.
        /// </summary>
        public void OnActiveVoiceCancellationEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
        }

        public void OnMicNoiseGateEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsMicNoiseGateEnabled = enabled;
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

        #endregion

        #region Properties

        public abstract string GamePlatformTitle { get; }

        public virtual string SurroundModeName { get; set; } = string.Empty;

        public virtual string SubText => string.Empty;

        /// <summary>
        /// The PlayStation model has the surround mode.
        /// </summary>
        public bool IsPProduct => S700v1Product is S700v1PProduct;

        public float MicMonitorLevel
        {
            get => _micMonitorLevel;
            set
            {
                if (_micMonitorLevel == value) return;
                _micMonitorLevel = value;
                OnPropertyChanged(nameof(MicMonitorLevel));

                if (S700v1Product == null || S700v1Product.MicMonitorLevel == value) return;
                S700v1Product.MicMonitorLevel = value;
            }
        }

        public bool IsSHHEnabled
        {
            get => _isSHHEnabled;
            set
            {
                if (_isSHHEnabled == value) return;
                _isSHHEnabled = value;
                OnPropertyChanged(nameof(IsSHHEnabled));

                if (S700v1Product == null || S700v1Product.SHHEnabled == value) return;
                S700v1Product.SHHEnabled = value;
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

                if (S700v1Product == null || S700v1Product.ChatBoostEnabled == value) return;
                S700v1Product.ChatBoostEnabled = value;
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

                if (S700v1Product == null || S700v1Product.MicNoiseGateEnabled == value) return;
                S700v1Product.MicNoiseGateEnabled = value;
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

                if (S700v1Product == null || S700v1Product.VoicePromptsLevel == value) return;
                S700v1Product.VoicePromptsLevel = value;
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

                if (S700v1Product == null || S700v1Product.TonesLevel == value) return;
                S700v1Product.TonesLevel = value;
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

        #endregion

        #region Commands

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command(() =>
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.NavigateToAsync<GamePresetS700v1MobileViewModel, Product>(S700v1Product))));

        /// <summary>
        /// The row shows on the PlayStation model only.
        /// </summary>
        public ICommand SurroundPresetClickedCommand => _surroundPresetClickedCommand ?? (_surroundPresetClickedCommand = new Command(() =>
        {
            if (!IsPProduct) return;
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.NavigateToAsync<SurroundPresetS700v1MobileViewModel, Product>(S700v1Product));
        }));

        #endregion
    }
}
