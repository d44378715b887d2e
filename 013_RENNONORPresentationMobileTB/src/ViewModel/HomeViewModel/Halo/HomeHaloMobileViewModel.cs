using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.ViewModel.AutoShutOffViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.SuperHumanHearingPresetViewModel.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo
{
    /// <summary>
    /// Home screen of the Halo headsets (receiver side), five pages: game (volume, Superhuman
    /// Hearing, noise cancellation, chat, game EQ), microphone (mute, sensitivity, noise gate,
    /// monitor, mic EQ), Bluetooth EQ, the wheel, button, shut-off and prompt settings, and the
    /// about page. While the transmitter pairs, an overlay replaces the pages. Listens to the
    /// product while the screen shows. Switches write to the product when they change; a slider
    /// writes when the user lets go of it (its On…SliderChanged command), and only a value that
    /// differs from what the product holds, so values that came from the product are not sent back.
    /// The EQ pages are in HomeHaloMobileViewModel.Equalizer.cs.
    /// </summary>
    public abstract partial class HomeHaloMobileViewModel : HomeMobileViewModel, IHaloSettingsListener
    {
        private bool _isTXPairing;
        private bool _isGameChatSupported;
        private bool _isTransmitterConnected;
        private DUAL_MODE _transmitterMode = DUAL_MODE.UNKNOWN;
        private TX_STATE _txState = TX_STATE.DISCONNECTED;
        private bool _isSHHEnabled;
        private float _shhLevel;
        private string _shhPresetTitle = string.Empty;
        private bool _isANCEnabled;
        private float _activeNoiseCancellationLevel;
        private bool _isMicMuteEnabled;
        private float _sensitivityLevel;
        private bool _isNoiseGateEnabled;
        private float _noiseGateLevel;
        private bool _isMicMonitorEnabled;
        private float _micMonitorVolumeLevel;
        private float _tonesLevel;
        private float _voicePromptsLevel;
        private string _autoShutOffValue = string.Empty;
        private string _headphoneWheelName = string.Empty;
        private string _buttonFunctionName = string.Empty;

        private ICommand _onSHHSliderChanged;
        private ICommand _onANCSliderChanged;
        private ICommand _onMicSensitivitySliderChanged;
        private ICommand _onNoiseGateSliderChanged;
        private ICommand _onMicMonitoringVolumeSliderChanged;
        private ICommand _shhPresetClickedCommand;
        private ICommand _autoShutOffClickedCommand;
        private ICommand _wheelClickedCommand;
        private ICommand _modeClickedCommand;

        protected HaloProduct HaloProduct { get; set; }

        protected HomeHaloMobileViewModel()
        {
            InitPresetModeLists();
        }

        public override async Task Start(Product product)
        {
            HaloProduct = product as HaloProduct;
            await base.Start(product);
        }

        /// <summary>
        /// Shows what the product holds now (a preset or function may have changed on its own
        /// screen) and listens to it from now on.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (HaloProduct == null) return;

            HaloProduct.SettingsListener = this;
            HaloProduct.AdvancedEQSettingsListener = this;

            OnBatteryInfoChanged(HaloProduct.BatteryInfo);
            OnTXStateChanged(HaloProduct.TXState);

            OnSHHEnabledChanged(HaloProduct.SHHEnabled);
            OnSHHLevelChanged(HaloProduct.SHHLevel);
            OnSHHPresetChanged(HaloProduct.SHHPreset);
            OnANCEnabledChanged(HaloProduct.ANCEnabled);
            OnANCLevelChanged(HaloProduct.ANCLevel);

            OnMicMuteEnabledChanged(HaloProduct.MicMuteEnabled);
            OnMicSensitivityLevelChanged(HaloProduct.MicSensitivityLevel);
            OnMicNoiseGateEnabledChanged(HaloProduct.MicNoiseGateEnabled);
            OnMicNoiseGateThresholdChanged(HaloProduct.MicNoiseGateThreshold);
            OnMicMonitorEnabledChanged(HaloProduct.MicMonitorEnabled);
            OnMicMonitorLevelChanged(HaloProduct.MicMonitorLevel);

            OnTonesLevelChanged(HaloProduct.TonesLevel);
            OnVoicePromptsLevelChanged(HaloProduct.VoicePromptsLevel);
            OnAutoShutoffTimeChanged(HaloProduct.AutoShutoffTime);
            UpdateFunctionNames();

            OnEqualizersAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            if (HaloProduct == null) return;

            if (HaloProduct.SettingsListener == this)
            {
                HaloProduct.SettingsListener = null;
            }
            if (HaloProduct.AdvancedEQSettingsListener == this)
            {
                HaloProduct.AdvancedEQSettingsListener = null;
            }
        }

        /// <summary>
        /// Opens the screen that assigns the wheel's functions.
        /// </summary>
        protected abstract void WheelCommand();

        /// <summary>
        /// Opens the screen that assigns the button's functions.
        /// </summary>
        protected abstract void ModeCommand();

        /// <summary>
        /// The transmitter in PC mode, or none, uses the PC functions; in a console mode, the
        /// console functions.
        /// </summary>
        protected bool IsConsoleMode => _txState != TX_STATE.DISCONNECTED && _txState != TX_STATE.PC && _txState != TX_STATE.TX_STATE_POWERED_PC;

        /// <summary>
        /// Names the functions the wheel and the button have in the transmitter's current mode.
        /// </summary>
        private void UpdateFunctionNames()
        {
            if (HaloProduct == null) return;

            bool isConsole = IsConsoleMode;
            REMAPPABLE_ENCODER_FUNCTION encoder = isConsole ? HaloProduct.ConsoleModeRemappableEncoderFunction : HaloProduct.PCModeRemappableEncoderFunction;
            REMAPPABLE_BUTTON_FUNCTION button = isConsole ? HaloProduct.ConsoleModeRemappableButtonFunction : HaloProduct.PCModeRemappableButtonFunction;

            HeadphoneWheelName = encoder.LocalizedName(isConsole, HaloProduct);
            ButtonFunctionName = button.LocalizedName(HaloProduct, IsHaloX && isConsole);
        }

        #region IHaloSettingsListener

        public void OnGameEQModeChanged(EQ_MODE mode)
        {
            Logger.D($"mode: {mode}");
            ShowGameEQMode(mode);
        }

        public void OnMicEQModeChanged(EQ_MODE mode)
        {
            Logger.D($"mode: {mode}");
            ShowMicEQMode(mode);
        }

        public void OnBluetoothEQModeChanged(EQ_MODE mode)
        {
            Logger.D($"mode: {mode}");
            ShowBluetoothEQMode(mode);
        }

        public void OnGameBasicEQChanged(GAME_BASIC_EQ preset)
        {
            Logger.D($"preset: {preset}");
            OnPresetModeChanged((GAME_OPTION_PRESET)(byte)preset);
        }

        public void OnMicBasicEQChanged(MIC_BASIC_EQ preset)
        {
            Logger.D($"preset: {preset}");
            OnMicPresetModeChanged((MIC_OPTION_PRESET)(byte)preset);
        }

        public void OnBluetoothBasicEQChanged(BLUETOOTH_BASIC_EQ preset)
        {
            Logger.D($"preset: {preset}");
            OnBluetoothPresetModeChanged((BLUETOOTH_OPTION_PRESET)(byte)preset);
        }

        public void OnGameVolumeChanged(float level)
        {
            Logger.D($"level: {level}");
            GameLevel = level;
        }

        public void OnBatteryInfoChanged(BatteryInfo info)
        {
            Logger.D($"info: {info}");
            if (info == null) return;
            ShowBatteryLevel(info.PercentFull);
        }

        public void OnMicMuteEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsMicMuteEnabled = enabled;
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

        public void OnMicMonitorLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            MicMonitorVolumeLevel = level;
        }

        public void OnMicMonitorEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsMicMonitorEnabled = enabled;
        }

        public void OnTonesLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            TonesLevel = level;
        }

        public void OnVoicePromptsLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            VoicePromptsLevel = level;
        }

        /// <summary>
        /// The game level shows the game volume; the master volume has no row.
        /// </summary>
        public void OnMasterVolumeChanged(float level)
        {
            Logger.D($"level: {level}");
        }

        public void OnConsoleRadioLinkActiveChanged(bool active)
        {
            Logger.D($"active: {active}");
        }

        public void OnMicNoiseGateEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsNoiseGateEnabled = enabled;
        }

        public void OnAutoShutoffTimeChanged(byte time)
        {
            Logger.D($"time: {time}");
            AutoShutOffValue = ((AUTO_SHUTOFF_TIME)time).LocalizedName();
        }

        public void OnConsoleModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
            Logger.D($"function: {function}");
            UpdateFunctionNames();
        }

        public void OnPCModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
            Logger.D($"function: {function}");
            UpdateFunctionNames();
        }

        public void OnConsoleModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
            Logger.D($"function: {function}");
            UpdateFunctionNames();
        }

        public void OnPCModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
            Logger.D($"function: {function}");
            UpdateFunctionNames();
        }

        /// <summary>
        /// The transmitter's state: connected or not, pairing (the overlay shows), and its mode,
        /// which decides the functions the wheel and the button show. The subclasses map the state
        /// to the mode shown.
        /// </summary>
        public virtual void OnTXStateChanged(TX_STATE state)
        {
            Logger.D($"state: {state}");
            _txState = state;
            IsTransmitterConnected = state != TX_STATE.DISCONNECTED;
            ISTXPairing = state == TX_STATE.BIND;
            UpdateFunctionNames();
        }

        public void OnANCEnabledChanged(bool enabled)
        {
            Logger.D($"enabled: {enabled}");
            IsANCEnabled = enabled;
        }

        public void OnANCLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            ActiveNoiseCancellationLevel = level;
        }

        public void OnMicSensitivityLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            SensitivityLevel = level;
        }

        public void OnMicNoiseGateThresholdChanged(float threshold)
        {
            Logger.D($"threshold: {threshold}");
            NoiseGateLevel = threshold;
        }

        public void OnSHHPresetChanged(SHH_PRESET preset)
        {
            Logger.D($"preset: {preset}");
            SHHPresetTitle = preset.LocalizedName();
        }

        public void OnTrebleBoostLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            GamePresetTrebleBoostValue = level;
        }

        public void OnBassBoostLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            GamePresetBassBoostValue = level;
        }

        public void OnDialogBoostLevelChanged(float level)
        {
            Logger.D($"level: {level}");
            GamePresetInGameDialogBoostValue = level;
        }

        #endregion

        #region Slider actions

        private void OnSHHSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.SHHLevel == value) return;
            HaloProduct.SHHLevel = value;
        }

        private void OnANCSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.ANCLevel == value) return;
            HaloProduct.ANCLevel = value;
        }

        private void OnMicSensitivitySliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.MicSensitivityLevel == value) return;
            HaloProduct.MicSensitivityLevel = value;
        }

        private void OnNoiseGateSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.MicNoiseGateThreshold == value) return;
            HaloProduct.MicNoiseGateThreshold = value;
        }

        private void OnMicMonitoringVolumeSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.MicMonitorLevel == value) return;
            HaloProduct.MicMonitorLevel = value;
        }

        #endregion

        #region Properties

        public abstract bool IsHaloX { get; }

        public abstract CONSOLE_TYPE Console { get; }

        public abstract string GamePlatformTitle { get; }

        public abstract string GameVolumeTitle { get; }

        /// <summary>
        /// The game volume the headset reports (its wheel sets it).
        /// </summary>
        public abstract float GameLevel { get; set; }

        public abstract bool IsChatBoostEnabled { get; set; }

        /// <summary>
        /// While the transmitter pairs, an overlay replaces the pages.
        /// </summary>
        public bool ISTXPairing
        {
            get => _isTXPairing;
            set
            {
                if (_isTXPairing == value) return;
                _isTXPairing = value;
                OnPropertyChanged(nameof(ISTXPairing));
            }
        }

        /// <summary>
        /// True when the headset has chat boost and the game/chat mix.
        /// </summary>
        public bool IsGameChatSupported
        {
            get => _isGameChatSupported;
            set
            {
                if (_isGameChatSupported == value) return;
                _isGameChatSupported = value;
                OnPropertyChanged(nameof(IsGameChatSupported));
            }
        }

        public bool IsTransmitterConnected
        {
            get => _isTransmitterConnected;
            set
            {
                if (_isTransmitterConnected == value) return;
                _isTransmitterConnected = value;
                OnPropertyChanged(nameof(IsTransmitterConnected));
            }
        }

        public DUAL_MODE TransmitterMode
        {
            get => _transmitterMode;
            set
            {
                if (_transmitterMode == value) return;
                _transmitterMode = value;
                OnPropertyChanged(nameof(TransmitterMode));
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

                if (HaloProduct == null || HaloProduct.SHHEnabled == value) return;
                HaloProduct.SHHEnabled = value;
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
            }
        }

        /// <summary>
        /// The name of the Superhuman Hearing preset.
        /// </summary>
        public string SHHPresetTitle
        {
            get => _shhPresetTitle;
            set
            {
                _shhPresetTitle = value;
                OnPropertyChanged(nameof(SHHPresetTitle));
            }
        }

        public bool IsANCEnabled
        {
            get => _isANCEnabled;
            set
            {
                if (_isANCEnabled == value) return;
                _isANCEnabled = value;
                OnPropertyChanged(nameof(IsANCEnabled));

                if (HaloProduct == null || HaloProduct.ANCEnabled == value) return;
                HaloProduct.ANCEnabled = value;
            }
        }

        public float ActiveNoiseCancellationLevel
        {
            get => _activeNoiseCancellationLevel;
            set
            {
                if (_activeNoiseCancellationLevel == value) return;
                _activeNoiseCancellationLevel = value;
                OnPropertyChanged(nameof(ActiveNoiseCancellationLevel));
            }
        }

        /// <summary>
        /// While the mic is muted, its settings are dimmed and disabled.
        /// </summary>
        public bool IsMicMuteEnabled
        {
            get => _isMicMuteEnabled;
            set
            {
                if (_isMicMuteEnabled == value) return;
                _isMicMuteEnabled = value;
                OnPropertyChanged(nameof(IsMicMuteEnabled));

                if (HaloProduct == null || HaloProduct.MicMuteEnabled == value) return;
                HaloProduct.MicMuteEnabled = value;
            }
        }

        public float SensitivityLevel
        {
            get => _sensitivityLevel;
            set
            {
                if (_sensitivityLevel == value) return;
                _sensitivityLevel = value;
                OnPropertyChanged(nameof(SensitivityLevel));
            }
        }

        public bool IsNoiseGateEnabled
        {
            get => _isNoiseGateEnabled;
            set
            {
                if (_isNoiseGateEnabled == value) return;
                _isNoiseGateEnabled = value;
                OnPropertyChanged(nameof(IsNoiseGateEnabled));

                if (HaloProduct == null || HaloProduct.MicNoiseGateEnabled == value) return;
                HaloProduct.MicNoiseGateEnabled = value;
            }
        }

        public float NoiseGateLevel
        {
            get => _noiseGateLevel;
            set
            {
                if (_noiseGateLevel == value) return;
                _noiseGateLevel = value;
                OnPropertyChanged(nameof(NoiseGateLevel));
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

                if (HaloProduct == null || HaloProduct.MicMonitorEnabled == value) return;
                HaloProduct.MicMonitorEnabled = value;
            }
        }

        public float MicMonitorVolumeLevel
        {
            get => _micMonitorVolumeLevel;
            set
            {
                if (_micMonitorVolumeLevel == value) return;
                _micMonitorVolumeLevel = value;
                OnPropertyChanged(nameof(MicMonitorVolumeLevel));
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

                if (HaloProduct == null || HaloProduct.TonesLevel == value) return;
                HaloProduct.TonesLevel = value;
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

                if (HaloProduct == null || HaloProduct.VoicePromptsLevel == value) return;
                HaloProduct.VoicePromptsLevel = value;
            }
        }

        /// <summary>
        /// The name of the time after which the headset turns itself off.
        /// </summary>
        public string AutoShutOffValue
        {
            get => _autoShutOffValue;
            set
            {
                _autoShutOffValue = value;
                OnPropertyChanged(nameof(AutoShutOffValue));
            }
        }

        /// <summary>
        /// The name of the function the wheel has in the transmitter's mode.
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
        /// The name of the function the button has in the transmitter's mode.
        /// </summary>
        public string ButtonFunctionName
        {
            get => _buttonFunctionName;
            set
            {
                _buttonFunctionName = value;
                OnPropertyChanged(nameof(ButtonFunctionName));
            }
        }

        #endregion

        #region Commands

        public ICommand OnSHHSliderChanged => _onSHHSliderChanged ?? (_onSHHSliderChanged = new Command(value =>
            OnSHHSliderChangedAction((float)value)));

        public ICommand OnANCSliderChanged => _onANCSliderChanged ?? (_onANCSliderChanged = new Command(value =>
            OnANCSliderChangedAction((float)value)));

        public ICommand OnMicSensitivitySliderChanged => _onMicSensitivitySliderChanged ?? (_onMicSensitivitySliderChanged = new Command(value =>
            OnMicSensitivitySliderChangedAction((float)value)));

        public ICommand OnNoiseGateSliderChanged => _onNoiseGateSliderChanged ?? (_onNoiseGateSliderChanged = new Command(value =>
            OnNoiseGateSliderChangedAction((float)value)));

        public ICommand OnMicMonitoringVolumeSliderChanged => _onMicMonitoringVolumeSliderChanged ?? (_onMicMonitoringVolumeSliderChanged = new Command(value =>
            OnMicMonitoringVolumeSliderChangedAction((float)value)));

        public ICommand SHHPresetClickedCommand => _shhPresetClickedCommand ?? (_shhPresetClickedCommand = new Command(() =>
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.NavigateToAsync<SHHHaloMobileViewModel, Product>(HaloProduct))));

        public ICommand AutoShutOffClickedCommand => _autoShutOffClickedCommand ?? (_autoShutOffClickedCommand = new Command(() =>
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.NavigateToAsync<AutoShutOffHaloMobileViewModel, Product>(HaloProduct))));

        public ICommand WheelClickedCommand => _wheelClickedCommand ?? (_wheelClickedCommand = new Command(WheelCommand));

        public ICommand ModeClickedCommand => _modeClickedCommand ?? (_modeClickedCommand = new Command(ModeCommand));

        #endregion
    }
}
