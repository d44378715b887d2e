using System;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo
{
    /// <summary>
    /// Dashboard tab of the Halo home: game EQ (basic presets and treble/bass/dialog boost), active
    /// noise cancellation, superhuman hearing and the microphone. The home screen fills the
    /// properties from the headset's reports (through the IDashboard* listeners it sets); a switch
    /// writes its property to the HaloProduct, a slider writes through its *ValueChanged command
    /// once the user lets go of it.
    /// </summary>
    public abstract class DashboardHaloViewModel : BindableObject, ILifecycleObject
    {
        #region Members
        bool _isBasicGameActive;
        bool _isANCEnabled;
        bool _isSHHEnabled;
        bool _isChatBoostEnabled;
        bool _isMicMuteEnabled;
        bool _isMicMonitoringEnabled;
        bool _isMicNoiseGateEnabled;
        float _trebleBoostLevel;
        float _bassBoostLevel;
        float _inGameDialogBoostLevel;
        float _activeNoiseCancellationLevel;
        float _shhLevel;
        float _gameAndChatMixLevel;
        float _micMonitoringVolumeLevel;
        float _micNoiseGateLevel;
        float _micSensitivityLevel;

        ICommand _sliderTrebleBoostValueChanged;
        ICommand _sliderBassBoostValueChanged;
        ICommand _sliderDialogBoostValueChanged;
        ICommand _sliderANCValueChanged;
        ICommand _sliderSHHValueChanged;
        ICommand _sliderGameChatMixValueChanged;
        ICommand _sliderMicMonitoringValueChanged;
        ICommand _sliderMicNoiseGateValueChanged;
        ICommand _sliderMicSensitivityValueChanged;
        #endregion Members

        #region Properties
        protected HaloProduct HaloProduct { get; set; }

        public IDashboardGame IDashboardGame { get; set; }
        public IDashboardANC IDashboardANC { get; set; }
        public IDashboardMic IDashboardMic { get; set; }
        public IDashboardSHH IDashboardSHH { get; set; }

        public IModeListener<GAME_BASIC_EQ> GamePresetsAction { get; set; }
        public IModeListener<SHH_PRESET> SHHPresetsAction { get; set; }
        public IModeListener<MIC_BASIC_EQ> MicPresetsAction { get; set; }
        #endregion Properties

        #region Start / Appearing / Disappearing
        /// <summary>
        /// The preset actions must be assigned before Start. A product that is not a HaloProduct
        /// leaves HaloProduct null, and the writes below do nothing.
        /// </summary>
        public virtual void Start(Product product)
        {
            HaloProduct = product as HaloProduct;

            foreach (var action in PresetsActions())
            {
                action.Start(product);
            }

            GamePresetsAction?.SetFunctionList();
            SHHPresetsAction?.SetFunctionList();
            MicPresetsAction?.SetFunctionList();

            OnAppearing();
        }

        /// <summary>
        /// Asks the home screen (the IDashboard* listeners) to show the product's current values,
        /// as the headset's reports would.
        /// </summary>
        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
            {
                return;
            }

            IDashboardGame?.OnGameEQModeChanged(HaloProduct.GameEQMode);
            IDashboardGame?.OnGameBasicEQChanged(HaloProduct.GameBasicEQ);
            IDashboardGame?.OnTrebleBoostLevelChanged(HaloProduct.TrebleBoostLevel);
            IDashboardGame?.OnBassBoostLevelChanged(HaloProduct.BassBoostLevel);
            IDashboardGame?.OnDialogBoostLevelChanged(HaloProduct.DialogBoostLevel);

            IDashboardANC?.OnANCEnabledChanged(HaloProduct.ANCEnabled);
            IDashboardANC?.OnANCLevelChanged(HaloProduct.ANCLevel);

            IDashboardSHH?.OnSHHEnabledChanged(HaloProduct.SHHEnabled);
            IDashboardSHH?.OnSHHLevelChanged(HaloProduct.SHHLevel);
            IDashboardSHH?.OnSHHPresetChanged(HaloProduct.SHHPreset);

            IDashboardMic?.OnMicMuteEnabledChanged(HaloProduct.MicMuteEnabled);
            IDashboardMic?.OnMicMonitorEnabledChanged(HaloProduct.MicMonitorEnabled);
            IDashboardMic?.OnMicMonitorLevelChanged(HaloProduct.MicMonitorLevel);
            IDashboardMic?.OnMicNoiseGateEnabledChanged(HaloProduct.MicNoiseGateEnabled);
            IDashboardMic?.OnMicNoiseGateThresholdChanged(HaloProduct.MicNoiseGateThreshold);
            IDashboardMic?.OnMicSensitivityLevelChanged(HaloProduct.MicSensitivityLevel);
            IDashboardMic?.OnMicBasicEQChanged(HaloProduct.MicBasicEQ);

            foreach (var action in PresetsActions())
            {
                action.OnAppearing();
            }
        }

        public virtual void OnDisappearing()
        {
            foreach (var action in PresetsActions())
            {
                action.OnDisappearing();
            }
        }

        ILifecycleObject[] PresetsActions()
        {
            return Array.FindAll(new ILifecycleObject[] { GamePresetsAction, SHHPresetsAction, MicPresetsAction }, action => action != null);
        }
        #endregion

        #region Game
        /// <summary>
        /// On: the basic (3-band) game EQ with its presets; off: the advanced (N-band) EQ of the
        /// audio settings tab.
        /// </summary>
        public bool IsBasicGameActive
        {
            get { return _isBasicGameActive; }
            set
            {
                _isBasicGameActive = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.GameEQMode = value ? EQ_MODE.BASIC : EQ_MODE.NBAND;
            }
        }

        public float TrebleBoostLevel
        {
            get { return _trebleBoostLevel; }
            set { _trebleBoostLevel = value; OnPropertyChanged(); }
        }

        public float BassBoostLevel
        {
            get { return _bassBoostLevel; }
            set { _bassBoostLevel = value; OnPropertyChanged(); }
        }

        public float InGameDialogBoostLevel
        {
            get { return _inGameDialogBoostLevel; }
            set { _inGameDialogBoostLevel = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Halo X: the chat boost setting; Halo P: the same, from the MR1 firmware on.
        /// </summary>
        public bool IsChatBoostEnabled
        {
            get { return _isChatBoostEnabled; }
            set
            {
                _isChatBoostEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                ApplyChatBoostEnabled(value);
            }
        }

        public float GameAndChatMixLevel
        {
            get { return _gameAndChatMixLevel; }
            set { _gameAndChatMixLevel = value; OnPropertyChanged(); }
        }

        protected abstract void ApplyChatBoostEnabled(bool enabled);

        protected abstract void ApplyGameChatMixLevel(float level);
        #endregion

        #region ANC / SHH
        public bool IsANCEnabled
        {
            get { return _isANCEnabled; }
            set
            {
                _isANCEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.ANCEnabled = value;
            }
        }

        public float ActiveNoiseCancellationLevel
        {
            get { return _activeNoiseCancellationLevel; }
            set { _activeNoiseCancellationLevel = value; OnPropertyChanged(); }
        }

        public bool IsSHHEnabled
        {
            get { return _isSHHEnabled; }
            set
            {
                _isSHHEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.SHHEnabled = value;
            }
        }

        public float SHHLevel
        {
            get { return _shhLevel; }
            set { _shhLevel = value; OnPropertyChanged(); }
        }
        #endregion

        #region Mic
        public bool IsMicMuteEnabled
        {
            get { return _isMicMuteEnabled; }
            set
            {
                _isMicMuteEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.MicMuteEnabled = value;
            }
        }

        public bool IsMicMonitoringEnabled
        {
            get { return _isMicMonitoringEnabled; }
            set
            {
                _isMicMonitoringEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.MicMonitorEnabled = value;
            }
        }

        public float MicMonitoringVolumeLevel
        {
            get { return _micMonitoringVolumeLevel; }
            set { _micMonitoringVolumeLevel = value; OnPropertyChanged(); }
        }

        public bool IsMicNoiseGateEnabled
        {
            get { return _isMicNoiseGateEnabled; }
            set
            {
                _isMicNoiseGateEnabled = value;
                OnPropertyChanged();

                if (HaloProduct == null)
                    return;

                HaloProduct.MicNoiseGateEnabled = value;
            }
        }

        public float MicNoiseGateLevel
        {
            get { return _micNoiseGateLevel; }
            set { _micNoiseGateLevel = value; OnPropertyChanged(); }
        }

        public float MicSensitivityLevel
        {
            get { return _micSensitivityLevel; }
            set { _micSensitivityLevel = value; OnPropertyChanged(); }
        }
        #endregion

        #region Slider Commands
        /// <summary>
        /// Each slider command takes the slider's value (a float from 0 to 1) and writes it to the
        /// product, which sends it only when it differs from the headset's value.
        /// </summary>
        ICommand SliderCommand(Action<HaloProduct, float> apply)
        {
            return new Command((value) =>
            {
                if (HaloProduct == null)
                    return;

                apply(HaloProduct, Convert.ToSingle(value));
            });
        }

        public ICommand SliderTrebleBoostValueChanged =>
            _sliderTrebleBoostValueChanged ?? (_sliderTrebleBoostValueChanged = SliderCommand((product, level) => product.TrebleBoostLevel = level));

        public ICommand SliderBassBoostValueChanged =>
            _sliderBassBoostValueChanged ?? (_sliderBassBoostValueChanged = SliderCommand((product, level) => product.BassBoostLevel = level));

        public ICommand SliderDialogBoostValueChanged =>
            _sliderDialogBoostValueChanged ?? (_sliderDialogBoostValueChanged = SliderCommand((product, level) => product.DialogBoostLevel = level));

        public ICommand SliderANCValueChanged =>
            _sliderANCValueChanged ?? (_sliderANCValueChanged = SliderCommand((product, level) => product.ANCLevel = level));

        public ICommand SliderSHHValueChanged =>
            _sliderSHHValueChanged ?? (_sliderSHHValueChanged = SliderCommand((product, level) => product.SHHLevel = level));

        public ICommand SliderGameChatMixValueChanged =>
            _sliderGameChatMixValueChanged ?? (_sliderGameChatMixValueChanged = SliderCommand((product, level) => ApplyGameChatMixLevel(level)));

        public ICommand SliderMicMonitoringValueChanged =>
            _sliderMicMonitoringValueChanged ?? (_sliderMicMonitoringValueChanged = SliderCommand((product, level) => product.MicMonitorLevel = level));

        public ICommand SliderMicNoiseGateValueChanged =>
            _sliderMicNoiseGateValueChanged ?? (_sliderMicNoiseGateValueChanged = SliderCommand((product, level) => product.MicNoiseGateThreshold = level));

        public ICommand SliderMicSensitivityValueChanged =>
            _sliderMicSensitivityValueChanged ?? (_sliderMicSensitivityValueChanged = SliderCommand((product, level) => product.MicSensitivityLevel = level));
        #endregion
    }
}
