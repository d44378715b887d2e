using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v2;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2
{
    /// <summary>
    /// Home screen of the second Stealth 700 headsets and the Quick7 receivers, three pages: the
    /// audio settings and game preset, the transmitter (Quick7), the wheel and button functions and
    /// the prompt levels, and the about page. The battery shows in the title bar. Listens to the
    /// product while the screen shows; a change the user makes goes to the product only when it
    /// differs from what the product holds, so values that came from the product are not sent back.
    /// </summary>
    public abstract class HomeS700v2ViewModel : HomeMobileViewModel, IS700v2SettingsListener
    {
        private float _gameLevel = -1;
        private bool _isTransmitterConnected;
        private DUAL_MODE _transmitterMode = DUAL_MODE.UNKNOWN;
        private bool _isSHHEnabled;
        private float _shhLevel;
        private bool _isMicMonitorEnabled;
        private float _micMonitorLevel;
        private bool _isChatBoostEnabled;
        private bool _isMicNoiseGateEnabled;
        private float _voicePromptsLevel;
        private float _tonesLevel;
        private string _gamePresetName = string.Empty;
        private string _headphoneWheelName = string.Empty;
        private string _modeName = string.Empty;

        private ICommand _gamePresetClickedCommand;
        private ICommand _wheelClickedCommand;
        private ICommand _modeClickedCommand;

        protected S700v2Product S700v2Product { get; set; }

        protected HomeS700v2ViewModel()
        {
        }

        public override async Task Start(Product product)
        {
            S700v2Product = product as S700v2Product;
            await base.Start(product);
        }

        /// <summary>
        /// Shows what the product holds now (the functions and preset may have changed on their
        /// own screens) and listens to it from now on.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (S700v2Product == null) return;

            S700v2Product.SettingsListener = this;

            OnBatteryInfoChanged(S700v2Product.BatteryInfo);
            OnConsoleConnectionChanged(S700v2Product.IsConsoleConnected);
            OnSHHEnabledChanged(S700v2Product.SHHEnabled);
            OnSHHLevelChanged(S700v2Product.SHHLevel);
            OnMicMonitorEnabledChanged(S700v2Product.MicMonitorSetting);
            OnMicMonitorLevelChanged(S700v2Product.MicMonitorLevel);
            OnChatBoostEnabledChanged(S700v2Product.ChatBoostEnabled);
            OnMicNoiseGateEnabledChanged(S700v2Product.MicNoiseGateEnabled);
            OnVoicePromptsLevelChanged(S700v2Product.VoicePromptsLevel);
            OnTonesLevelChanged(S700v2Product.TonesLevel);
            OnGamePresetChanged(S700v2Product.ActiveGamePreset.Mode);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (S700v2Product != null && S700v2Product.SettingsListener == this)
            {
                S700v2Product.SettingsListener = null;
            }
        }

        /// <summary>
        /// Opens the screen that assigns the wheel's function.
        /// </summary>
        protected abstract void WheelClicked();

        /// <summary>
        /// Opens the screen that assigns the button's function.
        /// </summary>
        protected abstract void ModeClicked();

        #region IS700v2SettingsListener

        public void OnBatteryInfoChanged(BatteryInfo info)
        {
            Logger.D($"info: {info}");
            if (info == null) return;
            ShowBatteryLevel(info.PercentFull);
        }

        public void OnConsoleConnectionChanged(bool isConnected)
        {
            Logger.D($"isConnected: {isConnected}");
            IsTransmitterConnected = isConnected;
        }

        public virtual void OnGameLevelChanged(float level)
        {
            Logger.D($"GameLevel: {level}");
            GameLevel = level;
        }

        public void OnSHHEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsSHHEnabled = enabled;
        }

        public void OnSHHLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            SHHLevel = level;
        }

        public void OnMicMonitorEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsMicMonitorEnabled = enabled;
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

        public void OnRemappableEncoderFunctionChanged(S700V2_REMAPPABLE_ENCODER_FUNCTION func)
        {
            Logger.D($"func: {func}");
            HeadphoneWheelName = Utilities.Utilities.LocalizedName(func);
        }

        public void OnRemappableButtonFunctionChanged(S700V2_REMAPPABLE_BUTTON_FUNCTION func)
        {
            Logger.D($"func: {func}");
            ModeName = Utilities.Utilities.LocalizedName(func);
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

        public void OnGamePresetChanged(GAME_PRESET_MODE preset)
        {
            Logger.D($"preset: {preset}");
            GamePresetName = Utilities.Utilities.LocalizedName(preset);
        }

        #endregion

        #region Properties

        public abstract string GamePlatformTitle { get; }

        public virtual string GameVolumeTitle => Mobile.Localization.Localized.GameVolume;

        public virtual CONSOLE_TYPE Console => CONSOLE_TYPE.OTHER;

        public virtual String SubText => "GEN 2";

        public virtual String ProductImage => "ic_700v2_x";

        public virtual bool IsGameVolumenLevelVisible => true;

        /// <summary>
        /// The Quick7 receivers show their transmitter on the second page.
        /// </summary>
        public virtual bool IsQuick7 => false;

        /// <summary>
        /// A receiver with PC and console functions names the row "Button"; the others "Mode".
        /// </summary>
        public virtual bool IsDualModeFunctionsVisible => IsQuick7;

        /// <summary>
        /// The PlayStation models have no chat boost.
        /// </summary>
        public bool IsPProduct => S700v2Product is S700v2PProduct;

        public virtual bool IsTransmitterConnected
        {
            get => _isTransmitterConnected;
            set
            {
                if (_isTransmitterConnected == value) return;
                _isTransmitterConnected = value;
                OnPropertyChanged(nameof(IsTransmitterConnected));
            }
        }

        public virtual DUAL_MODE TransmitterMode
        {
            get => _transmitterMode;
            set
            {
                if (_transmitterMode == value) return;
                _transmitterMode = value;
                OnPropertyChanged(nameof(TransmitterMode));
            }
        }

        /// <summary>
        /// The game volume the headset reports (its wheel sets it).
        /// </summary>
        public virtual float GameLevel
        {
            get => _gameLevel;
            set
            {
                if (_gameLevel == value) return;
                _gameLevel = value;
                OnPropertyChanged(nameof(GameLevel));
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

                if (S700v2Product == null || S700v2Product.SHHEnabled == value) return;
                S700v2Product.SHHEnabled = value;
            }
        }

        public float SHHLevel
        {
            get => _shhLevel;
            set
            {
                if (_shhLevel == value) return;
                _shhLevel = value;
                OnPropertyChanged(nameof(SHHLevel));

                if (S700v2Product == null || S700v2Product.SHHLevel == value) return;
                S700v2Product.SHHLevel = value;
            }
        }

        public bool IsMicMonitorEnabled
        {
            get => _isMicMonitorEnabled;
            set
            {
                if (_isMicMonitorEnabled == value) return;
                _isMicMonitorEnabled = value;
                OnPropertyChanged(nameof(IsMicMonitorEnabled));

                if (S700v2Product == null || S700v2Product.MicMonitorSetting == value) return;
                S700v2Product.MicMonitorSetting = value;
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

                if (S700v2Product == null || S700v2Product.MicMonitorLevel == value) return;
                S700v2Product.MicMonitorLevel = value;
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

                if (S700v2Product == null || S700v2Product.ChatBoostEnabled == value) return;
                S700v2Product.ChatBoostEnabled = value;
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

                if (S700v2Product == null || S700v2Product.MicNoiseGateEnabled == value) return;
                S700v2Product.MicNoiseGateEnabled = value;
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

                if (S700v2Product == null || S700v2Product.VoicePromptsLevel == value) return;
                S700v2Product.VoicePromptsLevel = value;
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

                if (S700v2Product == null || S700v2Product.TonesLevel == value) return;
                S700v2Product.TonesLevel = value;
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

        /// <summary>
        /// The name of the function the wheel has.
        /// </summary>
        public string HeadphoneWheelName
        {
            get => _headphoneWheelName;
            set
            {
                _headphoneWheelName = value;
                OnPropertyChanged(nameof(HeadphoneWheelName));
            }
        }

        /// <summary>
        /// The name of the function the button has.
        /// </summary>
        public string ModeName
        {
            get => _modeName;
            set
            {
                _modeName = value;
                OnPropertyChanged(nameof(ModeName));
            }
        }

        #endregion

        #region Commands

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command(() =>
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.NavigateToAsync<GamePresetS700v2MobileViewModel, Product>(S700v2Product))));

        public ICommand WheelClickedCommand => _wheelClickedCommand ?? (_wheelClickedCommand = new Command(WheelClicked));

        public ICommand ModeClickedCommand => _modeClickedCommand ?? (_modeClickedCommand = new Command(ModeClicked));

        #endregion
    }
}
