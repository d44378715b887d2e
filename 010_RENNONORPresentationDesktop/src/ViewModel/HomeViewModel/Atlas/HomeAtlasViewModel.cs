/*
 * Binds a dashboard to a connected Atlas-family headset product and keeps the dashboard and the
 * product in step in both directions. Most bound property setters write to the product only when
 * its value differs, and the product's listener callbacks feed the same setters, so an echoed
 * value only refreshes the field and notifies the view. Start must run once, after the constructor
 * and before any binding is used, because it sets AtlasProduct, which nearly every member reads.
 * The state it drives covers the equalizer bands of the selected audio path, head sizes entered in
 * cm or inch, camera-based head tracking, and global hotkeys that toggle dashboard features and
 * are checked for duplicate combinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Hotkeys;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.Products.Atlas.Listeners;
using RENNONOR.Core.Services.Validations;
using RENNONOR.Core.ViewModel.HomeViewModel;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.PlatformUtilities;
using RENNONOR.Presentation.Desktop.ViewModel.HeadtrackingViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas.Utilities;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using Xamarin.Forms;
using AUDIO_PATH = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants.AUDIO_PATH;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas
{
    /// <summary>
    /// View model for Dashboard which contains the settings for the Atlas product.
    /// </summary>
	public class HomeAtlasViewModel : ProductViewModel, ISocialMediaManager, IAtlasSettingsListener, ILongbowSettingsListener
    {
		/// <summary>
		/// Resolved in SetInitialAdvancedAudioValues rather than the constructor, so RecordClicked
		/// can only be used after Start has run.
		/// </summary>
		private IEchoRecorder _echoRecorder;

		/// <summary>
		/// Passed to the recorder's Init together with a temporary file path built from
		/// _recordFilename, once per Start.
		/// </summary>
		private float _recordDuration = 5.0f;
		private string _recordFilename = "eq_mic_test.wav";
        /// <summary>
        /// Entry appended to the camera list whenever at least one camera exists; any selection
        /// equal to this text is handled as switching head tracking off.
        /// </summary>
        private string _offStateName = "Off";
        private string _sampleAudio = "SampleAudioData";
        /// <summary>
        /// Sole entry of the camera list when the product reports no cameras; selecting it is
        /// handled the same way as the off entry.
        /// </summary>
        private string _noCamera = Localized.NoCamera;
        private HeadtrackSide _currentHeadtrackSide = HeadtrackSide.Front;

        /// <summary>
        /// Path whose equalizer the ten band fields mirror; band setters send their changes to this
        /// path.
        /// </summary>
        private AUDIO_PATH _selectedEQ;
		/// <summary>
		/// Cached band values of the selected path's equalizer. Each band setter builds a full new
		/// equalizer from these fields plus its own new value, so they must hold the selected
		/// path's current values before any single band is changed.
		/// </summary>
		private float _band31_5;
		private float _band63;
		private float _band125;
		private float _band250;
		private float _band500;
		private float _band1_0K;
		private float _band2_0K;
		private float _band4_0K;
		private float _band8K;
		private float _band16K;

		private ICommand _eQClickedCommand;
		private Func<bool> _recordClickedCommand;

		private bool _isAudio3DOn;
		private bool _isGameSpatializer;
		private bool _isSuperhumanHearingOn;
		private bool _isChatBoostOn;
		private float _gameChatIntensity;
		private float _valueSuperhumanHearing;

		private bool _isGameTrebleBoostOn;
		private float _gameTrebleBoostIntensity;

		private bool _isGameBassBoostOn;
		private float _gameBassBoostIntensity;

		private bool _isgameDialogBoostOn;
		private float _gameDialogBoostIntensity;

		private bool _isMicrophoneVolumeOn;
		private float _microphoneVolumeIntensity;

		private bool _isMicrophoneMonitorVolumeOn;
		private float _microphoneMonitorIntensity;

		private bool _isMicrophoneNoiseGateThresholdOn;
		private float _microphoneNoiseGateThresholdIntensity;

        private bool _isSettingsDialogVisible;
		private MetricType _metricTypeButton;
		private String _currentVersion;
		private String _newVersion;
		private String _versionDetails;
		private String _newVersionText;
		private Boolean _hasNewVersion;
		private Boolean _toolTipsEnabled;
		private String _headCircumference;
		private String _headInterAuralArc;

		private ICommand _dialogSettingsCloseClickedCommand;
		private ICommand _restoreButtonClickedCommand;
		private ICommand _updateFirmwareButtonClickedCommand;
		private ICommand _cmButtonClickedCommand;
		private ICommand _inchButtonClickedCommand;

        private bool _isWelcomeDialogVisible;

        private ICommand _dialogWelcomeCloseClickedCommand;

        /// <summary>
        /// Turns each head orientation reading into a HeadtrackSide, given the previous side, in
        /// OnNXHeadOrientationChanged.
        /// </summary>
        private HeadtrackingViewModel.EulerAngleFrameConverter _eulerAngleFrameConverter;
        private List<string> _availableNXCameras;
        private string _selectedNXCamera;
        private List<string> _nxModes;
        private string _selectedNxMode;
        private bool _showNXCameraPreview;
        private ImageSource _nxCameraPreview;
        private bool _hasCamera;
        private bool _isNXCameraEnable;

        private DesktopSocialMediaManager _socialMediaManager;
        private ICommand _twitterClickedCommand;
        private ICommand _instagramClickedCommand;
        private ICommand _facebookClickedCommand;
        private ICommand _youTubeClickedCommand;
        private ICommand _blogClickedCommand;
        private ICommand _twitchClickedCommand;
        /// <summary>
        /// Assigned only when the started product is a LongbowTXProduct; it stays null for other
        /// products.
        /// </summary>
        private LongbowTXProduct LongbowProduct;
        /// <summary>
        /// Set in Start from the started product; the settings, equalizer, headtracking and hotkey
        /// members dereference it without null checks.
        /// </summary>
        private AtlasProduct AtlasProduct;
        private Tabs _selectedTab;
        private bool _isLongbow;
        private bool _isMasterVolumeOn;
        private float _masterVolumeIntensity;
        private float _batteryPercent;
        private bool _debugIsVisible;
        private bool _isProductConnected;
        private string _productStatus;
        private bool _disableUI;
        private ICommand _disableUIButtonClickedCommand;
        private ICommand _settingsClickedCommand;
        private bool _swUpdateIsVisible;
        private HeadtrackSide _headtrackSide = HeadtrackSide.Front;
        /// <summary>
        /// Both validation objects stay null until AddHotkeysValidations runs, which
        /// ValidateRepeatedHotkeysAction checks before comparing combinations.
        /// </summary>
        private ValidatableObject<Tuple<string, List<KeyModifiers>>> _validatable;
        private NotRepeatedHotkeysRule<Tuple<string, List<KeyModifiers>>> _notRepeatedHotkeysRule;
        protected IHotkey _hotKeyManager;
        /// <summary>
        /// Each hotkey function keeps its combination as a key string plus a modifier list; these
        /// pairs feed the duplicate check and tell UnregisterMacroAction what to remove.
        /// </summary>
        private List<KeyModifiers> _dAudioKeyModifiers;
        private string _dAudioKey;
        private List<KeyModifiers> _chatBoostKeyModifiers;
        private string _chatBoostKey;
        private List<KeyModifiers> _gameBassBoostKeyModifiers;
        private string _gameBassBoostKey;
        private List<KeyModifiers> _gameDialogLevelKeyModifiers;
        private string _gameDialogLevelKey;
        private List<KeyModifiers> _gameSpatializerKeyModifiers;
        private string _gameSpatializerKey;
        private List<KeyModifiers> _gameTrebleBoostKeyModifiers;
        private string _gameTrebleBoostKey;
        private List<KeyModifiers> _masterMuteKeyModifiers;
        private string _masterMuteKey;
        private List<KeyModifiers> _micMuteKeyModifiers;
        private string _micMuteKey;
        private List<KeyModifiers> _noiseGateKeyModifiers;
        private string _noiseGateKey;
        private List<KeyModifiers> _variableMicMonitoringKeyModifiers;
        private string _variableMicMonitoringKey;
        private List<KeyModifiers> _superHumanHearingKeyModifiers;
        private string _superHumanHearingKey;
        private string _hotkeyErrorMessage;
        private bool _isHotkeyUsed;
        /// <summary>
        /// Created once on first read and exposed so the view can submit a new combination for a
        /// function and get back whether it was accepted.
        /// </summary>
        private Func<HotkeysFunction, string, List<KeyModifiers>, bool> _validateCommand;
        private Func<HotkeysFunction, Boolean> _removeCommand;

        /// <summary>
        /// Initial constructor for the view model.
        /// </summary>
        public HomeAtlasViewModel()
        {
            // Resolves the hotkey service at construction so Start can set its enabled flag before
            // any combination is registered.
            _hotKeyManager = DependencyService.Get<IHotkey>();
            _eulerAngleFrameConverter = new EulerAngleFrameConverter();

            // Start and SetInitialDashboardValues cast these to their concrete classes, so they
            // must keep these types until Start runs.
            this.HeadsetWheelAction = new HeadsetWheelActions();
            this.HeadsetButtonAction = new HeadsetButtonActions();
            this.NXAction = new NXActions();
            this.SHHAction = new SHHActions();
            this.ChatBoostAction = new ChatBoostActions();
            this.AutoShutOffAction = new AutoShutOffActions();
        }

        /// <summary>
        /// Called to start the view model when product connection has been established.
        /// </summary>
        /// <param name="objProduct"></param>
        /// <returns>Async task</returns>
        public override async Task Start(object objProduct)
        {
			// Accepts either a bare Product or a tuple of product, firmware release priority and
			// release notes; with any other argument prod stays null. The product must also cast
			// to AtlasProduct, since the lines after the cast read AtlasProduct directly.
			Product prod = null;

            // Get the information regarding the software release notes.
            if (objProduct is Product)
            {
				prod = (Product)objProduct;
			}
			// Get the parsed release notes.
			else if (objProduct is Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>)
            {
				// Besides the product, the tuple's priority and release notes are stored in the
				// inherited properties for the software update display.
				var productInfo = (Tuple<Product, FW_RELEASE_PRIORITY, ReleaseNotes>)objProduct;
                prod = productInfo.Item1;
				SoftwarePriority = productInfo.Item2;
				SoftwareReleaseNotes = productInfo.Item3;
			}

			// A product that is not an AtlasProduct leaves this null.
			AtlasProduct = prod as AtlasProduct;
            SelectedTab = Tabs.Dashboard;
			IsSettingsDialogVisible = false;

			// Refreshes the app version text and the debug visibility before any other state is
			// loaded.
			UpdateRunMode();
            // The values come from the product, so these setters find nothing to write back and
            // only update their fields and notify.
            IsMasterVolumeOn = AtlasProduct.MasterVolumeMuteEnabled;
            MasterVolumeIntensity = AtlasProduct.MasterVolumeLevel;
			IsProductConnected = prod.IsConnected;
            // Hotkeys start enabled only when the product reports itself connected.
            EnableHotkeys(prod.IsConnected);
            // Placeholders until the product reports battery info and receiver connection state
            // through the listener callbacks.
            BatteryPercent = 0f;
            ProductStatus = Localized.Disconnected;

            // A LongbowTXProduct also gets the wheel, button and auto shut-off helpers; a
            // DaggerProduct only records its desktop device type, and any other product does
            // neither.
            if (prod is LongbowTXProduct)
            {
                LongbowProduct = (LongbowTXProduct)prod;
                IsLongbow = true;

                // Records the device kind in the product's persistent state; the Dagger branch
                // stores the other kind.
                AtlasProduct.PersistentState.DesktopDevice = RENNONOR.Core.Storage.DesktopDevice.MIRITRO;

                ((HeadsetWheelActions)this.HeadsetWheelAction).LongbowTXProduct =
                ((HeadsetButtonActions)this.HeadsetButtonAction).LongbowTXProduct =
                ((AutoShutOffActions)this.AutoShutOffAction).LongbowTXProduct = LongbowProduct;

                // For each helper the function list is set first and the mode initialised second,
                // the same order SetInitialDashboardValues uses for its helpers.
                this.HeadsetWheelAction.SetFunctionList();
                this.HeadsetButtonAction.SetFunctionList();
                this.AutoShutOffAction.SetFunctionList();

                this.HeadsetWheelAction.InitFunctionMode();
                this.HeadsetButtonAction.InitFunctionMode();
                this.AutoShutOffAction.InitFunctionMode();

                // Registered after the helpers are prepared, so Longbow callbacks arrive only once
                // the helpers hold the product.
                LongbowProduct.LongbowSettingsListener = this;
            }
            else if (prod is DaggerProduct)
            {
                IsLongbow = false;

                AtlasProduct.PersistentState.DesktopDevice = RENNONOR.Core.Storage.DesktopDevice.STEALTH;
            }

            // Runs for every product and before SetInitialDashboardValues, which prepares
            // NXAction's function list and mode.
            NXAction.Start(prod);

			// The dashboard values must load before the hotkeys, and the key combinations before
			// AddHotkeysValidations. The initial registrations therefore run while the duplicate
			// rule is still null and skip the comparison between functions.
			SetInitialAdvancedAudioValues();
			SetInitialDashboardValues();
			SetInitialKeyModifiers();
            SetInitialHeadtrackingValues();
			AddHotkeysValidations();

            // Both dialogs read values from the product, so they are set up after all product
            // state has been loaded.
            InitSettingsDialog();
            InitDiagnosticDialog();

			// The base start runs last, once every binding of this view model holds the product's
			// values.
			await base.Start(prod);
		}

        /// <summary>
        /// Called when a tab button has been clicked.
        /// </summary>
        /// <param name="strSelectedTab">selected tab to show</param>
		public void TabCommand(string strSelectedTab)
		{
			// Any exception from parsing or from the headtracking and hotkey calls is logged and
			// swallowed; SelectedTab may already hold the new tab by then.
			try
			{
				Tabs tabSelected;
				// The TryParse result is ignored: an unknown name leaves tabSelected at the
				// default value of Tabs, and the method goes on with that value.
				Enum.TryParse(strSelectedTab, out tabSelected);

				// Clicking the active tab does nothing, so the headtracking and hotkey calls below
				// run only on a real change of tab.
				if (tabSelected == SelectedTab)
				{
					return;
				}
				Tabs prevSelectedTab = SelectedTab;
				SelectedTab = tabSelected;

                // Leaving the headtracking tab stops the camera-driven features and entering it
                // starts them again; moving between two other tabs leaves headtracking untouched.
                if(prevSelectedTab == Tabs.Headtracking)
                {
                    this.TurnOffHeadtracking();
                }
                else if (SelectedTab == Tabs.Headtracking)
                {
                    this.RestoreHeadtracking();
                }

                // The hotkey service is told whether the hotkeys tab is open; every other tab
                // clears that flag.
                if (SelectedTab == Tabs.Hotkeys)
                {
                    this.TurnOffHotkeys();
                }
                else
                {
                    this.RestoreHotkeys();
                }
			}
			catch (Exception e)
			{
				// The exception message is logged under a fixed method prefix, and the tab state
				// is left as it was when the exception was thrown.
				Logger.E("HomeViewModel => TabCommand(): " + e.Message);
			}
		}


        /// <summary>
        /// The diagnostics dialog gets a callback to UpdateRunMode, so a run mode change made in
        /// that dialog refreshes the version text and debug visibility here.
        /// </summary>
        private void InitDiagnosticDialog()
        {
            DiagnosticDialogVM = new DialogDiagnosticAlertViewModel();
            DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
            DiagnosticDialogVM.UpdateRunModeUI = () => UpdateRunMode();
        }

        /// <summary>
        /// The debug controls show in every run mode other than PRODUCTION.
        /// </summary>
        private void UpdateRunMode()
        {
            AppVersion = GetAppVersion();
            DebugIsVisible = GlobalState.Instance.RunMode != RUN_MODE.PRODUCTION;
        }

        public DialogDiagnosticAlertViewModel DiagnosticDialogVM { get; set; }

        #region Properties

        /// <summary>
        /// Flag to keep track of whether the dialog should be visible or not
        /// which the UI will reflect.
        /// </summary>
        public bool SwUpdateIsVisible
        {
            get { return _swUpdateIsVisible; }
            set
            {
                _swUpdateIsVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Also publishes the tab's integer value to AudioHubApp.CurrentTab; assigning the active
        /// tab again is ignored without a notification.
        /// </summary>
        public Tabs SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (_selectedTab == value)
                {
                    return;
                }
                _selectedTab = value;
                AudioHubApp.CurrentTab = (int)_selectedTab;
                OnPropertyChanged();
            }
        }

        public bool IsLongbow
        {
            get { return _isLongbow; }
            set
            {
                _isLongbow = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors the product's MasterVolumeMuteEnabled flag. The product is written only when its
        /// value differs, and the field and notification follow either way.
        /// </summary>
        public bool IsMasterVolumeOn
        {
            get { return _isMasterVolumeOn; }
            set
            {
                if (this.AtlasProduct.MasterVolumeMuteEnabled != value)
                {
                    this.AtlasProduct.MasterVolumeMuteEnabled = value;
                }
                _isMasterVolumeOn = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors the product's MasterVolumeLevel, with the same compare-then-write pattern as
        /// IsMasterVolumeOn.
        /// </summary>
        public float MasterVolumeIntensity
        {
            get { return _masterVolumeIntensity; }
            set
            {
                if (this.AtlasProduct.MasterVolumeLevel != value)
                {
                    this.AtlasProduct.MasterVolumeLevel = value;
                }
                _masterVolumeIntensity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The battery percentage completion for the current battery.
        /// Minimum value: 0, Maximum value: 100
        /// </summary>
        public float BatteryPercent
        {
            get { return _batteryPercent; }
            set
            {
                // Notifies only on a real change, so repeated battery reports with the same
                // percentage raise no property change.
                if (_batteryPercent != value)
                {
                    _batteryPercent = value;

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Take the current headtrack side where the sound is sorrounding as the users head moves.
        /// </summary>
        public HeadtrackSide HeadtrackSide
        {
            // Assigning the current side again returns without a notification.
            get { return _headtrackSide; }
            set
            {
                if (value == _headtrackSide)
                {
                    return;
                }
                _headtrackSide = value;
                OnPropertyChanged();
            }
        }

        public bool DebugIsVisible
        {
            get { return _debugIsVisible; }
            set
            {
                _debugIsVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter and setter use expression and block bodies on the backing field; the setter
        /// notifies on every assignment, even an equal value.
        /// </summary>
        public bool IsProductConnected
        {
            get => this._isProductConnected;
            set
            {
                this._isProductConnected = value;
                OnPropertyChanged();
            }
        }

        public string ProductStatus
        {
			get => this._productStatus;
            set
            {
                if (value != _productStatus)
                {
                    this._productStatus = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool DisableUI
        {
            get => this._disableUI;
            set
            {
                this._disableUI = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The command parameter is cast to string, so the view must bind each equalizer button to
        /// the text name of an AUDIO_PATH member.
        /// </summary>
        public ICommand EQClickedCommand => _eQClickedCommand ??
            (_eQClickedCommand = new Command((strSelectedEQ) => EQClicked((string)strSelectedEQ)));

        /// <summary>
        /// Simulates a connection toggle: with the product shown connected, one click gives
        /// IsProductConnected false, DisableUI true, hotkeys disabled and the Disconnected status;
        /// a second click restores all four.
        /// </summary>
        public ICommand DisableUIButtonClickedCommand => _disableUIButtonClickedCommand ?? (_disableUIButtonClickedCommand = new Command<object>((args) =>
        {
            this.IsProductConnected = !this.IsProductConnected;
            this.DisableUI = !this.IsProductConnected;
            this.EnableHotkeys(!this.DisableUI);
            this.ProductStatus = this.IsProductConnected ? Localized.Connected : Localized.Disconnected;

        }));

        public ICommand SettingsClickedCommand => _settingsClickedCommand ?? (_settingsClickedCommand = new Command(() =>
        {
            IsSettingsDialogVisible = true;
        }));

        /// <summary>
        /// Created once on first read; the function returns whether a recording was started, so the
        /// view can tell a refused click from an accepted one.
        /// </summary>
        public Func<bool> RecordClickedCommand => _recordClickedCommand =
            _recordClickedCommand == null ? new Func<bool>(RecordClicked) : _recordClickedCommand;

        /// <summary>
        /// Prepares the microphone echo test and loads the equalizer of the game audio path.
        /// </summary>
        private void SetInitialAdvancedAudioValues()
        {
            // The recorder is set up with the five-second duration and a temporary file built from
            // the recording file name before any record click can reach it.
            _echoRecorder = DependencyService.Get<IEchoRecorder>();
            _echoRecorder.Init(_recordDuration, FilesystemManager.TemporaryFilePath(_recordFilename));
            // The explicit load that follows covers the case where SelectedEQ already holds GAME,
            // because the setter then returns early without loading the bands.
            SelectedEQ = AUDIO_PATH.GAME;
            SetEqualizerValues(SelectedEQ);
        }

        /// <summary>
        /// An unparseable name leaves selectedEQ at the default value of AUDIO_PATH, and that value
        /// is then selected.
        /// </summary>
        private void EQClicked(string strSelectedEQ)
        {
            AUDIO_PATH selectedEQ;
            Enum.TryParse(strSelectedEQ, out selectedEQ);
            SelectedEQ = selectedEQ;
        }

        /// <summary>
        /// A click is refused while the recorder is recording or playing back, so a second click
        /// cannot start an overlapping echo test.
        /// </summary>
        private bool RecordClicked()
        {
            if (_echoRecorder.RecordingState == AudioRecordState.Recording || _echoRecorder.PlaybackState == AudioPlaybackState.Playing)
            {
                return false;
            }

            _echoRecorder.RecordAndPlay();
            return true;
        }

        /// <summary>
        /// Only CHAT, GAME and MIC map to an equalizer; any other path leaves the band fields as
        /// they are.
        /// </summary>
        private void SetEqualizerValues(AUDIO_PATH selectedEQ)
        {
            switch (selectedEQ)
            {
                case AUDIO_PATH.CHAT:
                    SetEqualizerValues(this.AtlasProduct.ChatEqualizer);
                    break;

                case AUDIO_PATH.GAME:
                    SetEqualizerValues(this.AtlasProduct.GameEqualizer);
                    break;

                case AUDIO_PATH.MIC:
                    SetEqualizerValues(this.AtlasProduct.MicEqualizer);
                    break;
            }
        }

        /// <summary>
        /// A null equalizer leaves the band fields unchanged.
        /// </summary>
        private void SetEqualizerValues(MaxxAudioEqualizer equalizer)
        {
            if (equalizer == null)
            {
                return;
            }

            // Each assignment goes through its band setter, which compares against the selected
            // path's equalizer. When the bands are loaded from that same equalizer the values
            // match, so nothing is sent back to the product.
            Band31_5 = equalizer.Band_31_5M;
            Band63 = equalizer.Band_63M;
            Band125 = equalizer.Band_125M;
            Band250 = equalizer.Band_250M;
            Band500 = equalizer.Band_500M;
            Band1_0K = equalizer.Band_1K;
            Band2_0K = equalizer.Band_2K;
            Band4_0K = equalizer.Band_4K;
            Band8K = equalizer.Band_8K;
            Band16K = equalizer.Band_16K;
        }

        /// <summary>
        /// Sends a new equalizer to the selected audio path when the band value differs from the product's.
        /// </summary>
        /// <param name="selectedEQ">Audio path to update</param>
        /// <param name="getBand">Band of the equalizer to compare</param>
        /// <param name="value">New band value</param>
        /// <param name="createEqualizer">Creates the equalizer to send</param>
        private void UpdateEqualizerBand(AUDIO_PATH selectedEQ, Func<MaxxAudioEqualizer, float> getBand, float value, Func<MaxxAudioEqualizer> createEqualizer)
        {
            // For example, with GAME selected and the product's game 63 Hz band at 0, setting
            // Band63 to 3 makes getBand return 0, which differs from 3, so a new game equalizer
            // built from the nine cached bands and 3 is assigned to the product.
            switch (selectedEQ)
            {
                case AUDIO_PATH.CHAT:
                    if (getBand(this.AtlasProduct.ChatEqualizer) != value)
                    {
                        this.AtlasProduct.ChatEqualizer = createEqualizer();
                    }
                    break;

                case AUDIO_PATH.GAME:
                    if (getBand(this.AtlasProduct.GameEqualizer) != value)
                    {
                        this.AtlasProduct.GameEqualizer = createEqualizer();
                    }
                    break;

                case AUDIO_PATH.MIC:
                    if (getBand(this.AtlasProduct.MicEqualizer) != value)
                    {
                        this.AtlasProduct.MicEqualizer = createEqualizer();
                    }
                    break;
            }
        }

        /// <summary>
        /// Each band helper passes an accessor for its own band and a factory that puts the new
        /// value in its own position of the constructor. The other nine positions read the cached
        /// fields, so the sent equalizer keeps the selected path's other bands.
        /// </summary>
        private void SetBand31_5(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_31_5M, value,
                () => new MaxxAudioEqualizer(value, Band63, Band125, Band250, Band500, Band1_0K, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand63(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_63M, value,
                () => new MaxxAudioEqualizer(Band31_5, value, Band125, Band250, Band500, Band1_0K, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand125(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_125M, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, value, Band250, Band500, Band1_0K, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand250(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_250M, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, value, Band500, Band1_0K, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand500(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_500M, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, value, Band1_0K, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand1_0K(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_1K, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, Band500, value, Band2_0K, Band4_0K, Band8K, Band16K));
        }

        private void SetBand2_0K(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_2K, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, Band500, Band1_0K, value, Band4_0K, Band8K, Band16K));
        }

        private void SetBand4_0K(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_4K, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, Band500, Band1_0K, Band2_0K, value, Band8K, Band16K));
        }

        private void SetBand8K(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_8K, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, Band500, Band1_0K, Band2_0K, Band4_0K, value, Band16K));
        }

        private void SetBand16K(AUDIO_PATH selectedEQ, float value)
        {
            this.UpdateEqualizerBand(selectedEQ, equalizer => equalizer.Band_16K, value,
                () => new MaxxAudioEqualizer(Band31_5, Band63, Band125, Band250, Band500, Band1_0K, Band2_0K, Band4_0K, Band8K, value));
        }

        /// <summary>
        /// The field is assigned before the bands are loaded because each band setter sends its
        /// change to SelectedEQ. Loading first would compare the old path's bands against the new
        /// path's values and send a mixed equalizer to the old path.
        /// </summary>
        public AUDIO_PATH SelectedEQ
        {
            get { return _selectedEQ; }
            set
            {
                if (_selectedEQ == value)
                {
                    return;
                }
                _selectedEQ = value;
                SetEqualizerValues(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The product is updated before the field. The factory for this band uses the new value
        /// directly, and the other bands come from their own fields, which are still current.
        /// </summary>
        public float Band31_5
        {
            get { return _band31_5; }
            set
            {
                SetBand31_5(SelectedEQ, value);
                _band31_5 = value;
                OnPropertyChanged();
            }
        }

        public float Band63
        {
            get { return _band63; }
            set
            {
                SetBand63(SelectedEQ, value);
                _band63 = value;
                OnPropertyChanged();
            }
        }

        public float Band125
        {
            get { return _band125; }
            set
            {
                SetBand125(SelectedEQ, value);
                _band125 = value;
                OnPropertyChanged();
            }
        }

        public float Band250
        {
            get { return _band250; }
            set
            {
                SetBand250(SelectedEQ, value);
                _band250 = value;
                OnPropertyChanged();
            }
        }

        public float Band500
        {
            get { return _band500; }
            set
            {
                SetBand500(SelectedEQ, value);
                _band500 = value;
                OnPropertyChanged();
            }
        }

        public float Band1_0K
        {
            get { return _band1_0K; }
            set
            {
                SetBand1_0K(SelectedEQ, value);
                _band1_0K = value;
                OnPropertyChanged();
            }
        }

        public float Band2_0K
        {
            get { return _band2_0K; }
            set
            {
                SetBand2_0K(SelectedEQ, value);
                _band2_0K = value;
                OnPropertyChanged();
            }
        }

        public float Band4_0K
        {
            get { return _band4_0K; }
            set
            {
                SetBand4_0K(SelectedEQ, value);
                _band4_0K = value;
                OnPropertyChanged();
            }
        }

        public float Band8K
        {
            get { return _band8K; }
            set
            {
                SetBand8K(SelectedEQ, value);
                _band8K = value;
                OnPropertyChanged();
            }
        }

        public float Band16K
        {
            get { return _band16K; }
            set
            {
                SetBand16K(SelectedEQ, value);
                _band16K = value;
                OnPropertyChanged();
            }
        }

		/// <summary>
		/// SetInitialDashboardValues casts the SHH and chat boost helpers to their concrete
		/// classes, so these properties must keep the types the constructor assigns.
		/// </summary>
		public IModeListener<NX_MODE> NXAction { get; set; }
        public IModeListener<SSH_MODE> SHHAction { get; set; }
        public IModeListener<CHAT_BOOST_MODE> ChatBoostAction { get; set; }

        /// <summary>
        /// Loads the dashboard values from the product.
        /// </summary>
        private void SetInitialDashboardValues()
        {
            ((SHHActions)this.SHHAction).AtlasProduct = this.AtlasProduct;
            ((ChatBoostActions)this.ChatBoostAction).AtlasProduct = this.AtlasProduct;

            // Each pair loads the enabled flag and then the level from the product; matching
            // values mean none of these setters writes back.
            IsGameTrebleBoostOn = this.AtlasProduct.GameTrebleBoostEnabled;
            GameTrebleBoostIntensity = this.AtlasProduct.GameTrebleBoost;
            IsGameBassBoostOn = this.AtlasProduct.GameBassBoostEnabled;
            GameBassBoostIntensity = this.AtlasProduct.GameBassBoost;
            IsGameDialogBoostOn = this.AtlasProduct.GameDialogBoostEnabled;
            GameDialogBoostIntensity = this.AtlasProduct.GameDialogBoost;
            IsMicrophoneVolumeOn = this.AtlasProduct.MicMuteEnabled;
            MicrophoneVolumeIntensity = this.AtlasProduct.MicVolumeLevel;
            IsMicrophoneMonitorVolumenOn = this.AtlasProduct.MicMonitoringEnabled;
            MicrophoneMonitorIntensity = this.AtlasProduct.MicMonitoringLevel;
            IsMicrophoneNoiseGateThresholdOn = this.AtlasProduct.MicNoiseGateEnabled;
            MicrophoneNoiseGateThresholdIntensity = this.AtlasProduct.MicNoiseGateThreshold;

            // Function lists are set for all three helpers before any of them initialises its
            // mode.
            NXAction.SetFunctionList();
            SHHAction.SetFunctionList();
            ChatBoostAction.SetFunctionList();

            NXAction.InitFunctionMode();
            SHHAction.InitFunctionMode();
            ChatBoostAction.InitFunctionMode();

            // 3D audio is loaded before the game spatializer. Both come from the product and
            // match, so the setters' mutual switch-off is not triggered during loading.
            IsAudio3DOn = this.AtlasProduct.NXEnabled;
            IsGameSpatializerOn = this.AtlasProduct.GameSpatializerEnabled;
            IsSuperhumanHearingOn = this.AtlasProduct.SHHEnabled;
            IsChatBoostOn = this.AtlasProduct.ChatBoostEnabled;
            ValueSuperhumanHearing = this.AtlasProduct.SHHLevel;
            GameChatIntensity = this.AtlasProduct.GameChatMix;
        }

        /// <summary>
        /// Mirrors the product's NXEnabled flag. Turning it on while the product has it off also
        /// turns the game spatializer off, so the two are never left on together by this setter.
        /// </summary>
        public bool IsAudio3DOn
		{
			get { return _isAudio3DOn; }
			set
			{
                if(this.AtlasProduct.NXEnabled != value)
                {
                    this.AtlasProduct.NXEnabled = value;

                    // The recursion stops after one step: the spatializer setter only switches 3D
                    // audio off when it is itself turned on, and here it is turned off.
                    if (value == true)
                    {
                        IsGameSpatializerOn = false;
                    }
                }



				_isAudio3DOn = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The mirror of IsAudio3DOn: turning it on while the product has it off switches 3D audio
		/// off through that property, which writes NXEnabled to the product.
		/// </summary>
		public bool IsGameSpatializerOn
		{
            get { return _isGameSpatializer; }
            set
            {
                if(this.AtlasProduct.GameSpatializerEnabled != value)
                {
                    this.AtlasProduct.GameSpatializerEnabled = value;

                    if (value == true)
                    {
                        this.IsAudio3DOn = false;
                    }
                }
                _isGameSpatializer = value;
                OnPropertyChanged();
            }
		}

		/// <summary>
		/// The remaining feature properties share one pattern: write the product only when its
		/// value differs, then store the value and notify on every assignment.
		/// </summary>
		public bool IsSuperhumanHearingOn
        {
            get { return _isSuperhumanHearingOn; }
            set
            {
                if(this.AtlasProduct.SHHEnabled != value)
                {
                    this.AtlasProduct.SHHEnabled = value;
                }
                _isSuperhumanHearingOn = value;
                OnPropertyChanged();
            }
        }

        public bool IsChatBoostOn
        {
            get { return _isChatBoostOn; }
            set
            {
                if (this.AtlasProduct.ChatBoostEnabled != value)
                {
                    this.AtlasProduct.ChatBoostEnabled = value;
                }
                _isChatBoostOn = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors the product's GameChatMix value.
        /// </summary>
        public float GameChatIntensity
        {
            get { return _gameChatIntensity; }
            set
            {
                if (this.AtlasProduct.GameChatMix != value)
                {
                    this.AtlasProduct.GameChatMix = value;
                }
                _gameChatIntensity = value;
                OnPropertyChanged();
            }
        }

        public float ValueSuperhumanHearing
        {
            get { return _valueSuperhumanHearing; }
            set
            {
                if (this.AtlasProduct.SHHLevel != value)
                {
                    this.AtlasProduct.SHHLevel = value;
                }
                _valueSuperhumanHearing = value;
                OnPropertyChanged();
            }
        }

        public bool IsGameTrebleBoostOn
        {
            get { return _isGameTrebleBoostOn; }
            set
            {
                if (this.AtlasProduct.GameTrebleBoostEnabled != value)
                {
                    this.AtlasProduct.GameTrebleBoostEnabled = value;
                }
                _isGameTrebleBoostOn = value;
                OnPropertyChanged();
            }
        }

        public float GameTrebleBoostIntensity
        {
            get { return _gameTrebleBoostIntensity; }
            set
            {
                if (this.AtlasProduct.GameTrebleBoost != value)
                {
                    this.AtlasProduct.GameTrebleBoost = value;
                }
                _gameTrebleBoostIntensity = value;
                OnPropertyChanged();
            }
        }

        public bool IsGameBassBoostOn
        {
            get { return _isGameBassBoostOn; }
            set
            {
                if (this.AtlasProduct.GameBassBoostEnabled != value)
                {
                    this.AtlasProduct.GameBassBoostEnabled = value;
                }
                _isGameBassBoostOn = value;
                OnPropertyChanged();
            }
        }

        public float GameBassBoostIntensity
        {
            get { return _gameBassBoostIntensity; }
            set
            {
                if (this.AtlasProduct.GameBassBoost != value)
                {
                    this.AtlasProduct.GameBassBoost = value;
                }
                _gameBassBoostIntensity = value;
                OnPropertyChanged();
            }
        }

        public bool IsGameDialogBoostOn
        {
            get { return _isgameDialogBoostOn; }
            set
            {
                if (this.AtlasProduct.GameDialogBoostEnabled != value)
                {
                    this.AtlasProduct.GameDialogBoostEnabled = value;
                }
                _isgameDialogBoostOn = value;
                OnPropertyChanged();
            }
        }

        public float GameDialogBoostIntensity
        {
            get { return _gameDialogBoostIntensity; }
            set
            {
                if (this.AtlasProduct.GameDialogBoost != value)
                {
                    this.AtlasProduct.GameDialogBoost = value;
                }
                _gameDialogBoostIntensity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Despite its name this mirrors the product's MicMuteEnabled flag, and the MicMute hotkey
        /// toggles it.
        /// </summary>
        public bool IsMicrophoneVolumeOn
        {
            get { return _isMicrophoneVolumeOn; }
            set
            {
                if (this.AtlasProduct.MicMuteEnabled != value)
                {
                    this.AtlasProduct.MicMuteEnabled = value;
                }
                _isMicrophoneVolumeOn = value;
                OnPropertyChanged();
            }
        }

        public float MicrophoneVolumeIntensity
        {
            get { return _microphoneVolumeIntensity; }
            set
            {
                if (this.AtlasProduct.MicVolumeLevel != value)
                {
                    this.AtlasProduct.MicVolumeLevel = value;
                }
                _microphoneVolumeIntensity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors the product's MicMonitoringEnabled flag; the variable mic monitoring hotkey
        /// toggles it.
        /// </summary>
        public bool IsMicrophoneMonitorVolumenOn
        {
            get { return _isMicrophoneMonitorVolumeOn; }
            set
            {
                if (this.AtlasProduct.MicMonitoringEnabled != value)
                {
                    this.AtlasProduct.MicMonitoringEnabled = value;
                }
                _isMicrophoneMonitorVolumeOn = value;
                OnPropertyChanged();
            }
        }

        public float MicrophoneMonitorIntensity
        {
            get { return _microphoneMonitorIntensity; }
            set
            {
                if (this.AtlasProduct.MicMonitoringLevel != value)
                {
                    this.AtlasProduct.MicMonitoringLevel = value;
                }
                _microphoneMonitorIntensity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors the product's MicNoiseGateEnabled flag; the noise gate hotkey toggles it.
        /// </summary>
        public bool IsMicrophoneNoiseGateThresholdOn
        {
            get { return _isMicrophoneNoiseGateThresholdOn; }
            set
            {
                if (this.AtlasProduct.MicNoiseGateEnabled != value)
                {
                    this.AtlasProduct.MicNoiseGateEnabled = value;
                }
                _isMicrophoneNoiseGateThresholdOn = value;
                OnPropertyChanged();
            }
        }

        public float MicrophoneNoiseGateThresholdIntensity
        {
            get { return _microphoneNoiseGateThresholdIntensity; }
            set
            {
                if (this.AtlasProduct.MicNoiseGateThreshold != value)
                {
                    this.AtlasProduct.MicNoiseGateThreshold = value;
                }
                _microphoneNoiseGateThresholdIntensity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tooltips are turned off first, which also passes that state to the platform utilities
        /// through the ToolTipsEnabled setter.
        /// </summary>
        private void InitSettingsDialog()
        {
			ToolTipsEnabled = false;
			CurrentVersion = this.AtlasProduct.FirmwareVersion.ToString();
			NewVersion = this.AtlasProduct.LatestFirmwareVersion.ToString();
			HeadCircumference = this.AtlasProduct.NXHeadCircumference.ToString();
			HeadInterAuralArc = this.AtlasProduct.NXHeadInterAuralArc.ToString();
			// Called after the head sizes are filled in, so if the unit held before is not cm, the
			// freshly loaded texts are converted as well.
			SetMetricsType(MetricType.cm);

			// A new version is reported when any one of major, minor or release of the latest
			// firmware is larger; for example, latest 1.2.0 against installed 1.1.5 passes on the
			// minor component.
			if (this.AtlasProduct.LatestFirmwareVersion.Major > this.AtlasProduct.FirmwareVersion.Major ||
                    this.AtlasProduct.LatestFirmwareVersion.Minor > this.AtlasProduct.FirmwareVersion.Minor ||
                    this.AtlasProduct.LatestFirmwareVersion.Release > this.AtlasProduct.FirmwareVersion.Release)
			{
                VersionDetails = this.AtlasProduct.LatestFirmwareReleaseNotes.ToString();
                NewVersionText = Localized.NewVersionAvailableTextFirmware;
                HasNewVersion = true;
            }
			else
			{
                VersionDetails = String.Empty;
                NewVersionText = Localized.NewVersionTextFirmware;
                HasNewVersion = false;
			}
        }

		/// <summary>
		/// Texts are converted only when the unit really changes, so pressing the active unit's
		/// button again does not multiply or divide a second time.
		/// </summary>
		private void SetMetricsType(MetricType metricType)
		{
			// The head sizes shown are turned into the picked unit, the one the close reads them in.
			if (MetricTypeButton != metricType)
			{
				HeadCircumference = ConvertShownValue(HeadCircumference, metricType);
				HeadInterAuralArc = ConvertShownValue(HeadInterAuralArc, metricType);
			}
			MetricTypeButton = metricType;
		}

		/// <summary>
		/// Converts toward the target unit and rounds to one decimal with halves away from zero;
		/// for example, "55.9" to inch gives 55.9 / 2.54 = 22.007..., shown as "22". Unparseable
		/// text parses as 0 and becomes "0".
		/// </summary>
		private String ConvertShownValue(String value, MetricType metricType)
		{
			float.TryParse(value, out float number);
			return Math.Round(metricType == MetricType.inch ? number / 2.54 : number * 2.54, 1, MidpointRounding.AwayFromZero).ToString();
		}

        /// <summary>
        /// Each head size whose text differs from the product's value as shown in the picked unit
        /// is parsed from text, converted to the product unit and clamped to the product's min and
        /// max before saving.
        /// </summary>
        private void SaveSettingsOnClose()
        {
            // A size is written only when its text differs from the product value as ShownHeadSize
            // formats it. For example, in inch mode with the product at 55.9 and the text "22",
            // nothing is written, while the text "23" stores 58.4 after clamping.
            if (this.HeadCircumference != this.ShownHeadSize(this.AtlasProduct.NXHeadCircumference))
            {
                this.AtlasProduct.NXHeadCircumference = this.ValidRangeValue(this.ConvertMetricValue(this.HeadCircumference), this.AtlasProduct.NXHeadCircumferenceMin, this.AtlasProduct.NXHeadCircumferenceMax);
            }
            if (this.HeadInterAuralArc != this.ShownHeadSize(this.AtlasProduct.NXHeadInterAuralArc))
            {
                this.AtlasProduct.NXHeadInterAuralArc = this.ValidRangeValue(this.ConvertMetricValue(this.HeadInterAuralArc), this.AtlasProduct.NXHeadInterAuralArcMin, this.AtlasProduct.NXHeadInterAuralArcMax);
            }
        }

        /// <summary>
        /// In cm mode the product value is shown as stored; in inch mode it goes through the same
        /// rounding as the displayed text, so an untouched inch value compares equal.
        /// </summary>
        private String ShownHeadSize(float value)
        {
            return MetricTypeButton == MetricType.inch ? ConvertShownValue(value.ToString(), MetricType.inch) : value.ToString();
        }

        private float ConvertMetricValue(String value)
		{
			float numberConverted;

			// If the text does not parse, numberConverted stays 0, and ValidRangeValue then raises
			// it to the product's minimum.
			float.TryParse(value, out numberConverted);

			// In inch mode the number is multiplied by 2.54 (to cm), then rounded to one decimal with
			// halves away from zero; for example 22 becomes 55.88 and is stored as 55.9.
			return (float)Math.Round((double)(MetricTypeButton == MetricType.inch ? (float)(numberConverted * 2.54) : numberConverted), 1, MidpointRounding.AwayFromZero);
		}

        /// <summary>
        /// Clamps into [minValue, maxValue], for example 70 with min 50 and max 65 gives 65. The
        /// maximum is checked last, so it wins if minValue is above maxValue.
        /// </summary>
        private float ValidRangeValue(float value, float minValue, float maxValue)
        {
            float validValue = value;

            if(validValue < minValue)
            {
                validValue = minValue;
            }

            if (validValue > maxValue)
            {
                validValue = maxValue;
            }


            return validValue;
        }

        /// <summary>
        /// The settings command sets this true; the close, restore and update firmware commands set
        /// it false.
        /// </summary>
        public bool IsSettingsDialogVisible
        {
            get { return _isSettingsDialogVisible; }
            set
            {
                _isSettingsDialogVisible = value;
                OnPropertyChanged();
            }
        }

		public MetricType MetricTypeButton
		{
			get { return _metricTypeButton; }
			set
			{
				_metricTypeButton = value;
				OnPropertyChanged();
			}
		}

		public String CurrentVersion
		{
			get { return _currentVersion; }
			set
			{
				_currentVersion = value;
				OnPropertyChanged();
			}
		}

		public String NewVersion
		{
			get { return _newVersion; }
			set
			{
				_newVersion = value;
				OnPropertyChanged();
			}
		}

		public String VersionDetails
		{
			get { return _versionDetails; }
			set
			{
				_versionDetails = value;
				OnPropertyChanged();
			}
		}

		public String NewVersionText
		{
			get { return _newVersionText; }
			set
			{
				_newVersionText = value;
				OnPropertyChanged();
			}
		}

		public Boolean HasNewVersion
		{
			get { return _hasNewVersion; }
			set
			{
				_hasNewVersion = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The platform utilities are resolved on first use; if the service cannot be resolved the
		/// null-conditional call skips the toggle, and the flag is still stored and notified.
		/// </summary>
		public Boolean ToolTipsEnabled
		{
			get {
				return _toolTipsEnabled;
			}
			set {
				_toolTipsEnabled = value;
				OnPropertyChanged();

				if (PlatformUtilities == null) {
					PlatformUtilities = DependencyService.Get<IPlatformUtilities>();
				}

				PlatformUtilities?.ToggleTootipVisibility(value);
				}
		}

		/// <summary>
		/// Kept as text in the unit chosen by MetricTypeButton, and converted to the product's unit
		/// only in SaveSettingsOnClose; assigning equal text is ignored.
		/// </summary>
		public String HeadCircumference
		{
			get { return _headCircumference; }
			set
			{
				if (_headCircumference == value)
				{
					return;
				}
				_headCircumference = value;
				OnPropertyChanged();
            }
		}

		public String HeadInterAuralArc
		{
			get { return _headInterAuralArc; }
			set
			{
				if (_headInterAuralArc == value)
				{
					return;
				}
				_headInterAuralArc = value;
				OnPropertyChanged();
			}
        }

        /// <summary>
        /// These bounds are read live from the product on each access and are the same limits
        /// SaveSettingsOnClose clamps to.
        /// </summary>
        public float HeadCircumferenceMax
        {
            get { return this.AtlasProduct.NXHeadCircumferenceMax; }
        }

        public float HeadCircumferenceMin
        {
            get { return this.AtlasProduct.NXHeadCircumferenceMin; }
        }

        /// <summary>
        /// Closing hides the dialog and then saves any head size whose text changed.
        /// </summary>
        public ICommand DialogSettingsCloseClickedCommand => _dialogSettingsCloseClickedCommand ??
            (_dialogSettingsCloseClickedCommand = new Command(() =>
            {
                IsSettingsDialogVisible = false;
                this.SaveSettingsOnClose();
            }));

		/// <summary>
		/// Restore hides the dialog and resets the product to its defaults without saving the head
		/// size texts.
		/// </summary>
		public ICommand RestoreButtonClickedCommand => _restoreButtonClickedCommand ??
            (_restoreButtonClickedCommand = new Command(() =>
            {
                IsSettingsDialogVisible = false;
                this.AtlasProduct.RestoreDefaults();
            }));

		/// <summary>
		/// This command only hides the dialog.
		/// </summary>
		public ICommand UpdateFirmwareButtonClickedCommand => _updateFirmwareButtonClickedCommand ??
			(_updateFirmwareButtonClickedCommand = new Command(() =>
			{
				IsSettingsDialogVisible = false;
			}));

		/// <summary>
		/// Both unit buttons go through SetMetricsType, which converts the displayed sizes only
		/// when the unit changes.
		/// </summary>
		public ICommand CmButtonClickedCommand => _cmButtonClickedCommand ??
			(_cmButtonClickedCommand = new Command(() =>
			{
				SetMetricsType(MetricType.cm);
			}));

		public ICommand InchButtonClickedCommand => _inchButtonClickedCommand ??
			(_inchButtonClickedCommand = new Command(() =>
			{
				SetMetricsType(MetricType.inch);
			}));

        /// <summary>
        /// Only DialogWelcomeCloseClickedCommand sets this, and only to false.
        /// </summary>
        public bool IsWelcomeDialogVisible
        {
            get { return _isWelcomeDialogVisible; }
            set
            {
                _isWelcomeDialogVisible = value;
                OnPropertyChanged();
            }
        }

        public ICommand DialogWelcomeCloseClickedCommand => _dialogWelcomeCloseClickedCommand ??
            (_dialogWelcomeCloseClickedCommand = new Command(() =>
            {
                IsWelcomeDialogVisible = false;
            }));

        /// <summary>
        /// The view model registers as the product's settings listener first, so later NX camera,
        /// mode and orientation changes reach the On... callbacks below.
        /// </summary>
        private void SetInitialHeadtrackingValues()
        {
            this.AtlasProduct.SettingsListener = this;
            AvailableNXCameras = GetAvailableNXCameras(this.AtlasProduct.AvailableNXCameras);
            NxModes = GetAvailableNXModes();
            SelectedNxMode = ViewModel.Utilities.Utilities.CapitalizeFirstLetter(this.AtlasProduct.NXMode);
            IsNXCameraEnable = false;
            // HasCamera is true exactly when the off entry was appended, which
            // GetAvailableNXCameras does only when the product reports at least one camera.
            HasCamera = ViewModel.Utilities.Utilities.ContainsNXCameraName(AvailableNXCameras, _offStateName);
            // The first selection is the off or no-camera entry, and the selector's field is still
            // null, so its setter runs the off branch; if the product had NX on, that turns NX,
            // its demo audio and its orientation stream off.
            SelectedNXCamera = GetInitialSelectedNXCamera(AvailableNXCameras);
        }

        /// <summary>
        /// Runs when the headtracking tab is left; it stops the demo audio, preview and orientation
        /// stream but does not change NXEnabled, so RestoreHeadtracking can resume it.
        /// </summary>
        private void TurnOffHeadtracking()
        {
            if (!this.NXEnabled)
            {
                return;
            }

            this.AtlasProduct.EnableNXDemoAudio(false);
            ShowNXCameraPreview = false;
            this.AtlasProduct.EnableNXHeadOrientationStream(false);
        }

        /// <summary>
        /// Resumes only when a real camera is selected: an off or no-camera selection leaves NX as
        /// it is.
        /// </summary>
        private void RestoreHeadtracking()
        {
            if(AvailableNXCameras.Count == 0)
            {
                return;
            }

            if (SelectedNXCamera == _offStateName || SelectedNXCamera == _noCamera)
            {
                return;
            }

            NXEnabled = true;
            this.AtlasProduct.EnableNXHeadOrientationStream(true);
        }

        /// <summary>
        /// Builds the camera names in product order and adds one extra entry: the off entry when
        /// there are cameras, the no-camera entry when there are none. For example, one camera "Cam
        /// A" gives ["Cam A", "Off"], and an empty list gives [NoCamera].
        /// </summary>
        private List<string> GetAvailableNXCameras(List<NXCamera> nxCameras)
        {
            List<string> availableCameras = new List<string>();
            availableCameras = nxCameras.Select(camera => camera.Name).ToList();
            if (availableCameras.Any())
            {
                availableCameras.Add(_offStateName);
            }
            else
            {
                availableCameras.Add(_noCamera);
            }
            return availableCameras;
        }

        /// <summary>
        /// Returns the off entry when the utility finds it in the list, otherwise the no-camera
        /// text; a real camera is never selected here.
        /// </summary>
        private string GetInitialSelectedNXCamera(List<string> nxCameraNames)
        {
            if (!(ViewModel.Utilities.Utilities.ContainsNXCameraName(nxCameraNames, _offStateName)))
            {
                return _noCamera;
            }
            return _offStateName;
        }

        /// <summary>
        /// Formats each NX_MODE value with the same capitalisation used when comparing to the
        /// product's mode; Distinct drops repeated strings, such as those from enum members sharing
        /// a value.
        /// </summary>
        private List<string> GetAvailableNXModes()
        {
            return Enum.GetValues(typeof(NX_MODE)).Cast<NX_MODE>().Select(nxMode =>
                ViewModel.Utilities.Utilities.CapitalizeFirstLetter(nxMode)).Distinct().ToList();
        }

        public List<string> AvailableNXCameras
        {
            get { return _availableNXCameras; }
            set
            {
                _availableNXCameras = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Selecting a real camera enables the camera controls, maps the name to the product's
        /// NXCamera through the utility, turns NX on and starts the orientation stream. Selecting
        /// the off or no-camera entry shuts these down and marks the head side Off.
        /// </summary>
        public string SelectedNXCamera
        {
            get { return _selectedNXCamera; }
            set
            {
                if (_selectedNXCamera == value)
                {
                    return;
                }

                if (value != _offStateName && value != _noCamera)
                {
                    IsNXCameraEnable = true;
                    this.AtlasProduct.NXCamera = ViewModel.Utilities.Utilities.GetSelectedNXCameraFromString(this.AtlasProduct.AvailableNXCameras, value);
                    // Assigns true in both branches, so the NXEnabled setter always runs and
                    // switches the demo audio on.
                    NXEnabled = NXEnabled ? NXEnabled : true;
                    this.AtlasProduct.EnableNXHeadOrientationStream(true);
                }
                else
                {
                    // Shutdown happens only when NX is on; the head side is set to Off either way.
                    if (NXEnabled)
                    {
                        IsNXCameraEnable = false;
                        NXEnabled = false;
                        ShowNXCameraPreview = false;
                        this.AtlasProduct.EnableNXHeadOrientationStream(false);
                    }
                    CurrentHeadtrackSide = HeadtrackSide.Off;
                }

                _selectedNXCamera = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Has no backing field and raises no notification: the getter reads the product directly.
        /// The setter sets the demo audio to match on every assignment and writes NXEnabled only
        /// when it differs.
        /// </summary>
        public bool NXEnabled
        {
            get
            {
                return this.AtlasProduct.NXEnabled;
            }
            set
            {
                if (value == true)
                {
                    this.AtlasProduct.EnableNXDemoAudio(true);
                }
                else
                {
                    this.AtlasProduct.EnableNXDemoAudio(false);
                }

                if(this.AtlasProduct.NXEnabled != value)
                {
                    this.AtlasProduct.NXEnabled = value;
                }
            }
        }

        public List<string> NxModes
        {
            get { return _nxModes; }
            set
            {
                _nxModes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The selection is stored and notified before the product is touched. The product is
        /// written only when its mode, capitalised the same way, differs from the value.
        /// </summary>
        public string SelectedNxMode
        {
            get { return _selectedNxMode; }
            set
            {
                if (_selectedNxMode == value)
                {
                    return;
                }
                _selectedNxMode = value;
                OnPropertyChanged();

                if(ViewModel.Utilities.Utilities.CapitalizeFirstLetter(this.AtlasProduct.NXMode) == value)
                {
                    return;
                }

                // The name is upper-cased and parsed ignoring case, so any casing of a member name
                // parses; text that names no member makes Enum.Parse throw.
                this.AtlasProduct.NXMode =
                    (NX_MODE)Enum.Parse(typeof(NX_MODE), value.ToUpper(), true);
            }
        }

        /// <summary>
        /// Assigning the current state is ignored; otherwise the last frame is cleared before the
        /// product's preview stream is switched, so no old image stays up.
        /// </summary>
        public bool ShowNXCameraPreview
        {
            get
            {
                return _showNXCameraPreview;
            }
            set
            {
                if (_showNXCameraPreview == value)
                {
                    return;
                }
                NXCameraPreview = null;
                this.AtlasProduct.EnableNXCameraPreviewStream(value);
                _showNXCameraPreview = value;
                OnPropertyChanged();
            }
        }

        public ImageSource NXCameraPreview
        {
            get { return _nxCameraPreview; }
            set
            {
                _nxCameraPreview = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// OnNXHeadOrientationChanged updates it from each orientation reading, and the camera
        /// selector sets it to Off; equal values are ignored.
        /// </summary>
        public HeadtrackSide CurrentHeadtrackSide
        {
            get { return _currentHeadtrackSide; }
            set
            {
                if (value == _currentHeadtrackSide)
                {
                    return;
                }
                _currentHeadtrackSide = value;
                OnPropertyChanged();
            }
        }

        public bool HasCamera
        {
            get { return _hasCamera; }
            set
            {
                if (_hasCamera == value)
                {
                    return;
                }
                _hasCamera = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Enables the camera-dependent controls; only the camera selector changes it after
        /// startup.
        /// </summary>
        public bool IsNXCameraEnable
        {
            get { return _isNXCameraEnable; }
            set
            {
                if (_isNXCameraEnable == value)
                {
                    return;
                }
                _isNXCameraEnable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the product's mock flag on each access, so it needs the product set by Start.
        /// </summary>
        public bool IsFakeLoaded => AtlasProduct.IsMockLoaded;

        /// <summary>
        /// Goes through IsAudio3DOn, so a product that turns NX on while the spatializer is on also
        /// has the spatializer switched off.
        /// </summary>
        public void OnNXEnabledChanged(bool enabled)
        {
            this.IsAudio3DOn = enabled;
        }

        /// <summary>
        /// A mode change from the product only re-initialises NXAction's mode; SelectedNxMode is
        /// not updated here.
        /// </summary>
        public void OnNXModeChanged(NX_MODE mode)
        {
            NXAction.InitFunctionMode();
        }

        public void OnNXSelectedCameraChanged(NXCamera camera)
        {
        }

        /// <summary>
        /// Ignores the argument and rebuilds the list from the product's current cameras, then
        /// resets the selection to off or no-camera, which may shut NX down through the selector.
        /// </summary>
        public void OnNXAvailableCamerasChanged(List<NXCamera> cameras)
        {
            AvailableNXCameras = GetAvailableNXCameras(this.AtlasProduct.AvailableNXCameras);
            SelectedNXCamera = GetInitialSelectedNXCamera(AvailableNXCameras);
        }

        /// <summary>
        /// The converter receives the previous side as well as the new angles, so the resulting
        /// side can depend on the side held before.
        /// </summary>
        public void OnNXHeadOrientationChanged(EulerAngles eulerAngles)
        {
            CurrentHeadtrackSide = _eulerAngleFrameConverter.ConvertToHeadtrackSide(eulerAngles, CurrentHeadtrackSide);
        }

        /// <summary>
        /// Each new frame replaces the preview image and notifies the view.
        /// </summary>
        public void OnNXCameraPreviewChanged(ImageSource frame)
        {
            NXCameraPreview = frame;
        }
        /// <summary>
        /// The social media manager is created on the first click of any of these methods and
        /// reused after that.
        /// </summary>
        public async Task TwitterClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.TwitterClicked();
        }

        public async Task InstagramClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.InstagramClicked();
        }

        public async Task FacebookClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.FacebookClicked();
        }

        public async Task YouTubeClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.YouTubeClicked();
        }

        public async Task SelriMexBlogClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.SelriMexBlogClicked();
        }

        public async Task TwitchClicked()
        {
            if (_socialMediaManager == null)
            {
                _socialMediaManager = new DesktopSocialMediaManager();
            }
            await _socialMediaManager.TwitchClicked();
        }

        public async Task OpenBrowserInApp(string uri)
        {
            await _socialMediaManager.OpenBrowserInApp(uri);
        }

        /// <summary>
        /// These commands only wrap the matching click methods so the view can bind to them.
        /// </summary>
        public ICommand TwitterClickedCommand => _twitterClickedCommand ??
            (_twitterClickedCommand = new Command(async () =>
            {
                await this.TwitterClicked();
            }));

        public ICommand InstagramClickedCommand => _instagramClickedCommand ??
            (_instagramClickedCommand = new Command(async () =>
            {
                await this.InstagramClicked();
            }));

        public ICommand FacebookClickedCommand => _facebookClickedCommand ??
            (_facebookClickedCommand = new Command(async () =>
            {
                await this.FacebookClicked();
            }));

        public ICommand YouTubeClickedCommand => _youTubeClickedCommand ??
            (_youTubeClickedCommand = new Command(async () =>
            {
                await this.YouTubeClicked();
            }));

        public ICommand BlogClickedCommand => _blogClickedCommand ??
            (_blogClickedCommand = new Command(async () =>
            {
                await this.SelriMexBlogClicked();
            }));

        public ICommand TwitchClickedCommand => _twitchClickedCommand ??
            (_twitchClickedCommand = new Command(async () =>
            {
                await this.TwitchClicked();
            }));

		/// <summary>
		///  Manages the events of the Headset Wheel and Headset Buton function fo Longbow
		/// </summary>
		public IModeListener<REMAPPABLE_ENCODER_FUNCTION> HeadsetWheelAction { get; set; }
		public IModeListener<REMAPPABLE_BUTTON_FUNCTION> HeadsetButtonAction { get; set; }
		/// <summary>
		/// Start casts this to AutoShutOffActions to give it the Longbow product, so it must keep
		/// that type.
		/// </summary>
		public IModeListener<AUTO_SHUTOFF_TIME> AutoShutOffAction { get; set; }

        /// <summary>
        /// Each listener callback routes the product's new value through the matching property. The
        /// product already holds that value, so the setter's comparison finds nothing to send back,
        /// and only the field and notification change.
        /// </summary>
        public void OnGameTrebleBoostLevelChanged(float level)
        {
            this.GameTrebleBoostIntensity = level;
        }

        public void OnGameTrebleBoostEnabledChanged(bool enabled)
        {
            this.IsGameTrebleBoostOn = enabled;
        }

        public void OnGameBassBoostLevelChanged(float level)
        {
            this.GameBassBoostIntensity = level;
        }

        public void OnGameBassBoostEnabledChanged(bool enabled)
        {
            this.IsGameBassBoostOn = enabled;
        }

        public void OnGameDialogBoostLevelChanged(float level)
        {
            this.GameDialogBoostIntensity = level;
        }

        public void OnGameDialogBoostEnabledChanged(bool enabled)
        {
            this.IsGameDialogBoostOn = enabled;
        }

        public void OnMicVolumeLevelChanged(float level)
        {
            this.MicrophoneVolumeIntensity = level;
        }

        public void OnMicMuteEnabledChanged(bool enabled)
        {
            this.IsMicrophoneVolumeOn = enabled;
        }

        public void OnMicNoiseGateThresholdChanged(float threshold)
        {
            this.MicrophoneNoiseGateThresholdIntensity = threshold;
        }

        public void OnMicNoiseGateEnabledChanged(bool enabled)
        {
            this.IsMicrophoneNoiseGateThresholdOn = enabled;
        }

        public void OnMicMonitoringLevelChanged(float level)
        {
            this.MicrophoneMonitorIntensity = level;
        }

        public void OnMicMonitoringEnabledChanged(bool enabled)
        {
            this.IsMicrophoneMonitorVolumenOn = enabled;
        }

        public void OnGameChatMixChanged(float mix)
        {
            this.GameChatIntensity = mix;
        }

        public void OnMasterVolumeLevelChanged(float level)
        {
            this.MasterVolumeIntensity = level;
        }

        /// <summary>
        /// Updates the master mute state through IsMasterVolumeOn, which mirrors
        /// MasterVolumeMuteEnabled.
        /// </summary>
        public void OnMasterVolumeMuteEnabledChanged(bool enabled)
        {
            this.IsMasterVolumeOn = enabled;
        }

        /// <summary>
        /// Goes through IsGameSpatializerOn, so a product that enables the spatializer while 3D
        /// audio is on also has 3D audio switched off.
        /// </summary>
        public void OnGameSpatializerEnabledChanged(bool enabled)
        {
            this.IsGameSpatializerOn = enabled;
        }

        /// <summary>
        /// Mode changes from the product only re-initialise the matching helper's mode; the enabled
        /// flag and level arrive through their own callbacks.
        /// </summary>
        public void OnSHHModeChanged(SSH_MODE mode)
        {
            SHHAction.InitFunctionMode();
        }

        public void OnSHHEnabledChanged(bool enabled)
        {
            IsSuperhumanHearingOn = enabled;
        }

        public void OnSHHLevelChanged(float level)
        {
            ValueSuperhumanHearing = level;
        }

        public void OnChatBoostModeChanged(CHAT_BOOST_MODE mode)
        {
            ChatBoostAction.InitFunctionMode();
        }

        public void OnChatBoostEnabledChanged(bool enabled)
        {
            this.IsChatBoostOn = enabled;
        }
        
        /// <summary>
        /// All three equalizer callbacks ignore their argument and reload the selected path from
        /// the product; a change to another path's equalizer reloads the selected one with its
        /// unchanged values.
        /// </summary>
        public void OnGameEqualizerChanged(MaxxAudioEqualizer equalizer)
        {
            this.SetEqualizerValues(this.SelectedEQ);
        }

        public void OnChatEqualizerChanged(MaxxAudioEqualizer equalizer)
        {
            this.SetEqualizerValues(this.SelectedEQ);
        }

        public void OnMicEqualizerChanged(MaxxAudioEqualizer equalizer)
        {
            this.SetEqualizerValues(this.SelectedEQ);
        }

        /// <summary>
        /// Stores the value as float.ToString text without converting it to the unit chosen for
        /// display.
        /// </summary>
        public void OnNXHeadCircumferenceChanged(float circumference)
        {
            this.HeadCircumference = circumference.ToString();
        }

        public void OnNXHeadInterAuralChanged(float arc)
        {
            this.HeadInterAuralArc = arc.ToString();
        }

        /// <summary>
        /// Only the status text follows the receiver connection; IsProductConnected and the hotkey
        /// state are not changed here.
        /// </summary>
        public void OnRXConnectionStateChanged(bool isConnected)
        {
            this.ProductStatus = isConnected ? Localized.Connected : Localized.Disconnected;
        }

        /// <summary>
        /// Copies the battery's PercentFull; BatteryPercent notifies only when the value changes.
        /// </summary>
        public void OnBatteryInfoChanged(BatteryInfo info)
        {
            this.BatteryPercent = info.PercentFull;
        }

        /// <summary>
        /// Only writes an empty trace entry; no dashboard state changes.
        /// </summary>
        public void OnMicBoomAttachmentStateChanged(bool isAttached)
        {
            Logger.T("");
        }

        public void OnAutoShutoffTimeChanged(AUTO_SHUTOFF_TIME time)
        {
        }

        public void OnRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
        }

        public void OnRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
        }

        /// <summary>
        /// Initialize the way to validate the macros.
        /// </summary>
        private void AddHotkeysValidations()
        {
            // The validation message for a repeated combination comes from the localized in-use
            // text, and it becomes the first error ValidateRepeatedHotkeysAction reads when the
            // rule rejects.
            _validatable = new ValidatableObject<Tuple<string, List<KeyModifiers>>>();
            _notRepeatedHotkeysRule = new NotRepeatedHotkeysRule<Tuple<string, List<KeyModifiers>>>();
            _notRepeatedHotkeysRule.ValidationMessage = Localized.HotkeyAlreadyInUse;

            _validatable.Validations.Add(_notRepeatedHotkeysRule);

            // From here on, whenever the hotkey service reports a combination in use, the warning
            // state is raised through UpdateMacroInuse.
            _hotKeyManager.HotkeyIsUseAction = (args) =>
            {
                UpdateMacroInuse();
            };
        }

        /// <summary>
        /// Set the initial values of macro.
        /// </summary>
        private void SetInitialKeyModifiers()
        {
            // For each function the modifiers are assigned before the key, because the key setter
            // pairs the new key with the current modifiers and writes that pair to the product;
            // assigning the key first would store it with stale modifiers.
            var hotkeyValue = this.AtlasProduct.ThreeDAudioMacro;
            this.DAudioKeyModifiers = hotkeyValue.Item2;
            this.DAudioKey = hotkeyValue.Item1;
            // This registers the loaded combination with the hotkey service; the duplicate rule is
            // still null at this point, so only registration can fail.
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.ThreeDAudio, this.DAudioKey, this.DAudioKeyModifiers);

            hotkeyValue = this.AtlasProduct.ChatBoostMacro;
            this.ChatBoostKeyModifiers = hotkeyValue.Item2;
            this.ChatBoostKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.ChatBoost, this.ChatBoostKey, this.ChatBoostKeyModifiers);

            hotkeyValue = this.AtlasProduct.GameBassBoostMacro;
            this.GameBassBoostKeyModifiers = hotkeyValue.Item2;
            this.GameBassBoostKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.GameBassBoost, this.GameBassBoostKey, this.GameBassBoostKeyModifiers);

            hotkeyValue = this.AtlasProduct.GameDialogLevelMacro;
            this.GameDialogLevelKeyModifiers = hotkeyValue.Item2;
            this.GameDialogLevelKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.GameDialogBoost, this.GameDialogLevelKey, this.GameDialogLevelKeyModifiers);

            hotkeyValue = this.AtlasProduct.GameSpatializerMacro;
            this.GameSpatializerKeyModifiers = hotkeyValue.Item2;
            this.GameSpatializerKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.GameSpatializer, this.GameSpatializerKey, this.GameSpatializerKeyModifiers);

            hotkeyValue = this.AtlasProduct.GameTrebleBoostMacro;
            this.GameTrebleBoostKeyModifiers = hotkeyValue.Item2;
            this.GameTrebleBoostKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.GameTrebleBoost, this.GameTrebleBoostKey, this.GameTrebleBoostKeyModifiers);

            hotkeyValue = this.AtlasProduct.MasterMuteMacro;
            this.MasterMuteKeyModifiers = hotkeyValue.Item2;
            this.MasterMuteKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.MasterMute, this.MasterMuteKey, this._masterMuteKeyModifiers);

            hotkeyValue = this.AtlasProduct.MicMuteMacro;
            this.MicMuteKeyModifiers = hotkeyValue.Item2;
            this.MicMuteKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.MicMute, this.MicMuteKey, this.MicMuteKeyModifiers);

            hotkeyValue = this.AtlasProduct.NoiseGateMacro;
            this.NoiseGateKeyModifiers = hotkeyValue.Item2;
            this.NoiseGateKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.NoiseGate, this.NoiseGateKey, this.NoiseGateKeyModifiers);

            hotkeyValue = this.AtlasProduct.VariableMicMonitoringMacro;
            this.VariableMicMonitoringKeyModifiers = hotkeyValue.Item2;
            this.VariableMicMonitoringKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.VariableMicMonitoring, this.VariableMicMonitoringKey, this.VariableMicMonitoringKeyModifiers);

            hotkeyValue = this.AtlasProduct.SHHMacro;
            this.SuperHumanHearingKeyModifiers = hotkeyValue.Item2;
            this.SuperHumanHearingKey = hotkeyValue.Item1;
            this.ValidateRepeatedHotkeysAction(HotkeysFunction.SuperHumanHearing, this.SuperHumanHearingKey, this.SuperHumanHearingKeyModifiers);
        }

        /// <summary>
        /// Update the property to show that a macro is in use.
        /// </summary>
        private void UpdateMacroInuse()
        {
                // Marks the validatable invalid, sets the in-use message and flips the warning
                // flag, without unregistering anything.
                _validatable.IsValid = false;
                HotkeyErrorMessage = Localized.HotkeyAlreadyInUse;

            this.ShowAndHideComboInUseWarning();
        }

        /// <summary>
        ///  Finish the process to add a new macro.
        /// </summary>
        /// <param name="selectedHotkey">Function to change</param>
        /// <param name="hotKey">Key that will be replaced</param>
        /// <param name="modifiers">Modifier that will replace</param>
        /// <returns> result of the process</returns>
        private bool ValidateRepeatedHotkeysAction(HotkeysFunction selectedHotkey, string hotKey, List<KeyModifiers> modifiers)
        {
            // Registers first and checks duplicates second. The stored key and modifier properties
            // are not updated here, so the comparison list holds the other functions' stored
            // combinations.
            var newHotkey = new Tuple<string, List<KeyModifiers>>(hotKey, modifiers);

            // Registration fails when the key is empty, the modifiers are null or empty, the
            // function has no toggle, or the hotkey service refuses the combination.
            if (!this.RegisterMacroAction(selectedHotkey, newHotkey))
            {
                HotkeyErrorMessage = Localized.HotkeyAlreadyInUse;

                return false;
            }

            // Before AddHotkeysValidations has run, a registered combination is accepted with no
            // check against the other functions.
            if (_notRepeatedHotkeysRule == null || _validatable == null)
            {
                return true;
            }

            // The rule gets the stored combinations of every other function, so a function is
            // never compared with its own combination.
            _notRepeatedHotkeysRule.ListValues = this.CreateHotkeysForValidation(selectedHotkey);

            // When the rule rejects, the combination just registered is unregistered again, so the
            // service does not keep it alongside the one it repeats.
            if (!_validatable.Validate(newHotkey))
            {
                this.UnregisterMacro(newHotkey.Item1, newHotkey.Item2);
                HotkeyErrorMessage = _validatable.Errors[0];

                return false;
            }

            // A success clears the error message and flips the warning flag.
            HotkeyErrorMessage = String.Empty;
            ShowAndHideComboInUseWarning();

            return true;
        }

        /// <summary>
        /// Register a combination of keys.
        /// </summary>
        /// <param name="selectedHotkey">Function of validation</param>
        /// <param name="newHotkey">Key and modifiers</param>
        /// <returns>Result of the registration</returns>
        private bool RegisterMacroAction(HotkeysFunction selectedHotkey, Tuple<string, List<KeyModifiers>> newHotkey)
        {
            // Each function's hotkey action flips its property through the setter, so the product
            // is updated and the 3D audio and spatializer properties still switch each other off.
            // An unknown function is not registered.
            switch (selectedHotkey)
            {
                case HotkeysFunction.ThreeDAudio:
                    return this.RegisterMacro(() => this.IsAudio3DOn = !this.IsAudio3DOn, newHotkey);

                case HotkeysFunction.ChatBoost:
                    return this.RegisterMacro(() => this.IsChatBoostOn = !this.IsChatBoostOn, newHotkey);

                case HotkeysFunction.GameBassBoost:
                    return this.RegisterMacro(() => this.IsGameBassBoostOn = !this.IsGameBassBoostOn, newHotkey);

                case HotkeysFunction.GameTrebleBoost:
                    return this.RegisterMacro(() => this.IsGameTrebleBoostOn = !this.IsGameTrebleBoostOn, newHotkey);

                case HotkeysFunction.GameSpatializer:
                    return this.RegisterMacro(() => this.IsGameSpatializerOn = !this.IsGameSpatializerOn, newHotkey);

                case HotkeysFunction.GameDialogBoost:
                    return this.RegisterMacro(() => this.IsGameDialogBoostOn = !this.IsGameDialogBoostOn, newHotkey);

                case HotkeysFunction.MasterMute:
                    return this.RegisterMacro(() => this.IsMasterVolumeOn = !this.IsMasterVolumeOn, newHotkey);

                case HotkeysFunction.MicMute:
                    return this.RegisterMacro(() => this.IsMicrophoneVolumeOn = !this.IsMicrophoneVolumeOn, newHotkey);

                case HotkeysFunction.NoiseGate:
                    return this.RegisterMacro(() => this.IsMicrophoneNoiseGateThresholdOn = !this.IsMicrophoneNoiseGateThresholdOn, newHotkey);

                case HotkeysFunction.VariableMicMonitoring:
                    return this.RegisterMacro(() => this.IsMicrophoneMonitorVolumenOn = !this.IsMicrophoneMonitorVolumenOn, newHotkey);

                case HotkeysFunction.SuperHumanHearing:
                    return this.RegisterMacro(() => this.IsSuperhumanHearingOn = !this.IsSuperhumanHearingOn, newHotkey);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Finish the register of the macro.
        /// </summary>
        /// <param name="action">Function to be added</param>
        /// <param name="newHotkey"></param>
        /// <returns>Result of the action</returns>
        private bool RegisterMacro(Action action, Tuple<string, List<KeyModifiers>> newHotkey)
        {
            // The checks short-circuit, so the hotkey service is called only with a non-empty key
            // and at least one modifier.
            return !String.IsNullOrEmpty(newHotkey.Item1) && newHotkey.Item2 != null  && newHotkey.Item2.Count != 0 && _hotKeyManager.Register(newHotkey.Item1, newHotkey.Item2, action);
        }

        /// <summary>
        /// Unregister a key and modifiers.
        /// </summary>
        /// <param name="selectedHotkey">Configuration of the key</param>
        /// <returns>bool</returns>
        private bool UnregisterMacroAction(HotkeysFunction selectedHotkey)
        {
            // Removes the combination stored for the function, not a newly proposed one;
            // GameDialogBoost uses the GameDialogLevel pair. An unknown function returns false.
            switch (selectedHotkey)
            {
                case HotkeysFunction.ThreeDAudio:
                    return this.UnregisterMacro(this.DAudioKey, this.DAudioKeyModifiers);

                case HotkeysFunction.ChatBoost:
                    return this.UnregisterMacro(this.ChatBoostKey, this.ChatBoostKeyModifiers);

                case HotkeysFunction.GameBassBoost:
                    return this.UnregisterMacro(this.GameBassBoostKey, this.GameBassBoostKeyModifiers);

                case HotkeysFunction.GameDialogBoost:
                    return this.UnregisterMacro(this.GameDialogLevelKey, this.GameDialogLevelKeyModifiers);

                case HotkeysFunction.GameTrebleBoost:
                    return this.UnregisterMacro(this.GameTrebleBoostKey, this.GameTrebleBoostKeyModifiers);

                case HotkeysFunction.GameSpatializer:
                    return this.UnregisterMacro(this.GameSpatializerKey, this.GameSpatializerKeyModifiers);

                case HotkeysFunction.MasterMute:
                    return this.UnregisterMacro(this.MasterMuteKey, this.MasterMuteKeyModifiers);

                case HotkeysFunction.MicMute:
                    return this.UnregisterMacro(this.MicMuteKey, this.MicMuteKeyModifiers);

                case HotkeysFunction.NoiseGate:
                    return this.UnregisterMacro(this.NoiseGateKey, this.NoiseGateKeyModifiers);

                case HotkeysFunction.VariableMicMonitoring:
                    return this.UnregisterMacro(this.VariableMicMonitoringKey, this.VariableMicMonitoringKeyModifiers);

                case HotkeysFunction.SuperHumanHearing:
                    return this.UnregisterMacro(this.SuperHumanHearingKey, this.SuperHumanHearingKeyModifiers);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Unregister a macro.
        /// </summary>
        /// <param name="key">Key to unregister</param>
        /// <param name="keyModifiers">modifiers to unregister</param>
        /// <returns>Result</returns>
        private bool UnregisterMacro(string key, List<KeyModifiers> keyModifiers)
        {
            return _hotKeyManager.Unregister(key, keyModifiers);
        }

        /// <summary>
        /// Create the list of hotkeys to validate.
        /// </summary>
        /// <param name="currentHotkeyType">Current validation</param>
        /// <returns>List of validations</returns>
        private List<Tuple<string, List<KeyModifiers>>> CreateHotkeysForValidation(HotkeysFunction currentHotkeyType)
        {
            // Pairs each of the eleven functions with its stored combination, so the list stays in
            // step with the properties at the time of the call.
            var functionList = new List<Tuple<HotkeysFunction, Tuple<string, List<KeyModifiers>>>>
            {
                Tuple.Create(HotkeysFunction.ThreeDAudio, this.CreateHotkeyTuple(this.DAudioKey, this.DAudioKeyModifiers)),
                Tuple.Create(HotkeysFunction.ChatBoost, this.CreateHotkeyTuple(this.ChatBoostKey, this.ChatBoostKeyModifiers)),
                Tuple.Create(HotkeysFunction.GameBassBoost, this.CreateHotkeyTuple(this.GameBassBoostKey, this.GameBassBoostKeyModifiers)),
                Tuple.Create(HotkeysFunction.GameDialogBoost, this.CreateHotkeyTuple(this.GameDialogLevelKey, this.GameDialogLevelKeyModifiers)),
                Tuple.Create(HotkeysFunction.GameTrebleBoost, this.CreateHotkeyTuple(this.GameTrebleBoostKey, this.GameTrebleBoostKeyModifiers)),
                Tuple.Create(HotkeysFunction.GameSpatializer, this.CreateHotkeyTuple(this.GameSpatializerKey, this.GameSpatializerKeyModifiers)),
                Tuple.Create(HotkeysFunction.MasterMute, this.CreateHotkeyTuple(this.MasterMuteKey, this.MasterMuteKeyModifiers)),
                Tuple.Create(HotkeysFunction.MicMute, this.CreateHotkeyTuple(this.MicMuteKey, this.MicMuteKeyModifiers)),
                Tuple.Create(HotkeysFunction.NoiseGate, this.CreateHotkeyTuple(this.NoiseGateKey, this.NoiseGateKeyModifiers)),
                Tuple.Create(HotkeysFunction.VariableMicMonitoring, this.CreateHotkeyTuple(this.VariableMicMonitoringKey, this.VariableMicMonitoringKeyModifiers)),
                Tuple.Create(HotkeysFunction.SuperHumanHearing, this.CreateHotkeyTuple(this.SuperHumanHearingKey, this.SuperHumanHearingKeyModifiers)),
            };

            // Drops only the entry of the function being validated; for a known function the rule
            // receives the other ten combinations.
            return functionList.Where(function => function.Item1 != currentHotkeyType).Select(function => function.Item2).ToList();
        }

        /// <summary>
        /// Create a hotkey.
        /// </summary>
        /// <param name="hoyKey">Hotkey string</param>
        /// <param name="keyModifiers">list of modifiers</param>
        /// <returns> new hotkey</returns>
        private Tuple<string, List<KeyModifiers>> CreateHotkeyTuple(string hoyKey, List<KeyModifiers> keyModifiers)
        {
            return new Tuple<string, List<KeyModifiers>>(hoyKey, keyModifiers);
        }

        /// <summary>
        /// Entering the hotkeys tab sets the service's tab-open flag to true; RestoreHotkeys clears
        /// it for every other tab.
        /// </summary>
        private void TurnOffHotkeys()
        {
            _hotKeyManager.IsHotkeysTabOpen = true;
        }

        private void RestoreHotkeys()
        {
            _hotKeyManager.IsHotkeysTabOpen = false;
        }

        /// <summary>
        /// Called by Start with the product's connection state and by the disable-UI toggle.
        /// </summary>
        private void EnableHotkeys(bool state)
        {
            _hotKeyManager.IsHotkeysEnabled = state;
        }

        /// <summary>
        /// Inverts IsHotkeyUsed on each call, so two calls in a row bring it back to its earlier
        /// value; it reads no hotkey state.
        /// </summary>
        private void ShowAndHideComboInUseWarning()
        {
            IsHotkeyUsed = !IsHotkeyUsed;
        }

        /// <summary>
        /// The modifier setters only store and notify. The product's macro is rewritten when the
        /// matching key setter runs, so modifiers must be assigned before their key.
        /// </summary>
        public List<KeyModifiers> DAudioKeyModifiers
        {
            get
            {
                return _dAudioKeyModifiers;
            }
            set
            {
                _dAudioKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every key setter stores and notifies, then writes the key with the current modifier list
        /// to the product's macro, even when the value is unchanged.
        /// </summary>
        public string DAudioKey
        {
            get
            {
                return _dAudioKey;
            }
            set
            {
                _dAudioKey = value;
                OnPropertyChanged();

                // The tuple takes the modifier list as it stands at this moment, so assigning the
                // modifiers after the key leaves the product with the old ones.
                var macro = this.CreateHotkeyTuple(value, DAudioKeyModifiers);
                this.AtlasProduct.ThreeDAudioMacro = macro;
            }
        }

        public List<KeyModifiers> ChatBoostKeyModifiers
        {
            get
            {
                return _chatBoostKeyModifiers;
            }
            set
            {
                _chatBoostKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern for chat boost: the key is paired with ChatBoostKeyModifiers and stored in
        /// the product's ChatBoostMacro.
        /// </summary>
        public string ChatBoostKey
        {
            get
            {
                return _chatBoostKey;
            }
            set
            {
                _chatBoostKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, ChatBoostKeyModifiers);
                this.AtlasProduct.ChatBoostMacro = macro;
            }
        }

        public List<KeyModifiers> GameBassBoostKeyModifiers
        {
            get
            {
                return _gameBassBoostKeyModifiers;
            }
            set
            {
                _gameBassBoostKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string GameBassBoostKey
        {
            get
            {
                return _gameBassBoostKey;
            }
            set
            {
                _gameBassBoostKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, GameBassBoostKeyModifiers);
                this.AtlasProduct.GameBassBoostMacro = macro;
            }
        }

        public List<KeyModifiers> GameDialogLevelKeyModifiers
        {
            get
            {
                return _gameDialogLevelKeyModifiers;
            }
            set
            {
                _gameDialogLevelKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string GameDialogLevelKey
        {
            get
            {
                return _gameDialogLevelKey;
            }
            set
            {
                _gameDialogLevelKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, GameDialogLevelKeyModifiers);
                this.AtlasProduct.GameDialogLevelMacro = macro;
            }
        }

        public List<KeyModifiers> GameSpatializerKeyModifiers
        {
            get
            {
                return _gameSpatializerKeyModifiers;
            }
            set
            {
                _gameSpatializerKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string GameSpatializerKey
        {
            get
            {
                return _gameSpatializerKey;
            }
            set
            {
                _gameSpatializerKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, GameSpatializerKeyModifiers);
                this.AtlasProduct.GameSpatializerMacro = macro;
            }
        }

        public List<KeyModifiers> GameTrebleBoostKeyModifiers
        {
            get
            {
                return _gameTrebleBoostKeyModifiers;
            }
            set
            {
                _gameTrebleBoostKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string GameTrebleBoostKey
        {
            get
            {
                return _gameTrebleBoostKey;
            }
            set
            {
                _gameTrebleBoostKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, GameTrebleBoostKeyModifiers);
                this.AtlasProduct.GameTrebleBoostMacro = macro;
            }
        }

        public List<KeyModifiers> MasterMuteKeyModifiers
        {
            get
            {
                return _masterMuteKeyModifiers;
            }
            set
            {
                _masterMuteKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// MasterMute's combination is stored in the product's MasterMuteMacro and its hotkey
        /// toggles IsMasterVolumeOn.
        /// </summary>
        public string MasterMuteKey
        {
            get
            {
                return _masterMuteKey;
            }
            set
            {
                _masterMuteKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, MasterMuteKeyModifiers);
                this.AtlasProduct.MasterMuteMacro = macro;
            }
        }

        public List<KeyModifiers> MicMuteKeyModifiers
        {
            get
            {
                return _micMuteKeyModifiers;
            }
            set
            {
                _micMuteKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string MicMuteKey
        {
            get
            {
                return _micMuteKey;
            }
            set
            {
                _micMuteKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, MicMuteKeyModifiers);
                this.AtlasProduct.MicMuteMacro = macro;
            }
        }

        public List<KeyModifiers> NoiseGateKeyModifiers
        {
            get
            {
                return _noiseGateKeyModifiers;
            }
            set
            {
                _noiseGateKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string NoiseGateKey
        {
            get
            {
                return _noiseGateKey;
            }
            set
            {
                _noiseGateKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, NoiseGateKeyModifiers);
                this.AtlasProduct.NoiseGateMacro = macro;
            }
        }

        public List<KeyModifiers> VariableMicMonitoringKeyModifiers
        {
            get
            {
                return _variableMicMonitoringKeyModifiers;
            }
            set
            {
                _variableMicMonitoringKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        public string VariableMicMonitoringKey
        {
            get
            {
                return _variableMicMonitoringKey;
            }
            set
            {
                _variableMicMonitoringKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, VariableMicMonitoringKeyModifiers);
                this.AtlasProduct.VariableMicMonitoringMacro = macro;
            }
        }

        public List<KeyModifiers> SuperHumanHearingKeyModifiers
        {
            get
            {
                return _superHumanHearingKeyModifiers;
            }
            set
            {
                _superHumanHearingKeyModifiers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SuperHumanHearing's combination is stored in the product's SHHMacro and its hotkey
        /// toggles IsSuperhumanHearingOn.
        /// </summary>
        public string SuperHumanHearingKey
        {
            get
            {
                return _superHumanHearingKey;
            }
            set
            {
                _superHumanHearingKey = value;
                OnPropertyChanged();

                var macro = this.CreateHotkeyTuple(value, SuperHumanHearingKeyModifiers);
                this.AtlasProduct.SHHMacro = macro;
            }
        }

        /// <summary>
        /// Holds the localized in-use text or the rule's first error after a failed check, and an
        /// empty string after a successful one.
        /// </summary>
        public string HotkeyErrorMessage
        {
            get { return _hotkeyErrorMessage; }
            set
            {
                _hotkeyErrorMessage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Toggled rather than set: each success or in-use report inverts it, and the view reacts
        /// to the change.
        /// </summary>
        public bool IsHotkeyUsed
        {
            get { return _isHotkeyUsed; }
            set
            {
                _isHotkeyUsed = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Points at ValidateRepeatedHotkeysAction, so a submission from the view registers, checks
        /// and possibly unregisters in one call.
        /// </summary>
        public Func<HotkeysFunction, string, List<KeyModifiers>, bool> ValidateCommand => _validateCommand ??
            (_validateCommand = ValidateRepeatedHotkeysAction);

        /// <summary>
        /// Points at UnregisterMacroAction, which removes the combination currently stored for the
        /// given function.
        /// </summary>
        public Func<HotkeysFunction, bool> RemoveCommand => _removeCommand ??
            (_removeCommand = UnregisterMacroAction);

        #endregion
    }
}
