using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dialogs;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo.Interfaces;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo
{
    /// <summary>
    /// The game, mic and Bluetooth EQ sections. Each has a Basic tab (the built-in presets; for
    /// game, a custom one whose treble, bass and dialog sliders are enabled when it is selected) and
    /// an Advanced tab (the saved 10-band presets, which can be created, edited and deleted; an
    /// active preset that was never saved shows as "Unsaved"). The tab sets the path's EQ mode on
    /// the headset. A tap selects a preset on the headset; what the headset reports moves the
    /// selection. Creating or editing a preset asks the user to rotate the device first (the
    /// editor is a landscape screen).
    /// </summary>
    public abstract partial class HomeHaloMobileViewModel :
        IHaloAdvancedEQSettingsListener,
        IPresetSettingsListener<GAME_OPTION_PRESET>,
        IHaloMicEqualizerSettingsListener<MIC_OPTION_PRESET>,
        IHaloBluetoothEqualizerSettingsListener<BLUETOOTH_OPTION_PRESET>
    {
        private bool _isBasicGamePresetButtonClicked = true;
        private bool _isAdvanceGamePresetButtonClicked;
        private bool _isGamePresetLimitReached;
        private bool _isGameSlidersEnable;
        private float _gamePresetTrebleBoostValue;
        private float _gamePresetBassBoostValue;
        private float _gamePresetInGameDialogBoostValue;
        private bool _isBasicMicPresetButtonClicked = true;
        private bool _isAdvanceMicPresetButtonClicked;
        private bool _isMicPresetLimitReached;
        private bool _isBasicBluetoothPresetButtonClicked = true;
        private bool _isAdvanceBluetoothPresetButtonClicked;
        private bool _isBluetoothPresetLimitReached;

        private Option<GAME_OPTION_PRESET> _optionMode;
        private Option<MIC_OPTION_PRESET> _micOptionMode;
        private Option<BLUETOOTH_OPTION_PRESET> _bluetoothOptionMode;
        private ObservableCollection<Option<GAME_OPTION_PRESET>> _presetModeList;
        private ObservableCollection<Option<MIC_OPTION_PRESET>> _micPresetModeList;
        private ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>> _bluetoothPresetModeList;

        private ICommand _basicGameClickedCommand;
        private ICommand _advanceGameClickedCommand;
        private ICommand _gamePresetClickedCommand;
        private ICommand _gamePresetDeleteClickedCommand;
        private ICommand _gamePresetEditedClickedCommand;
        private ICommand _addGamePresetClickedCommand;
        private ICommand _onTrebleSliderChanged;
        private ICommand _onBassBoostSliderChanged;
        private ICommand _onInGameDialogSliderChanged;
        private ICommand _basicMicClickedCommand;
        private ICommand _advanceMicClickedCommand;
        private ICommand _micPresetClickedCommand;
        private ICommand _micPresetDeleteClickedCommand;
        private ICommand _micPresetEditedClickedCommand;
        private ICommand _addMicPresetClickedCommand;
        private ICommand _basicBluetoothClickedCommand;
        private ICommand _advanceBluetoothClickedCommand;
        private ICommand _bluetoothPresetClickedCommand;
        private ICommand _bluetoothPresetDeleteClickedCommand;
        private ICommand _bluetoothPresetEditedClickedCommand;
        private ICommand _addBluetoothPresetClickedCommand;

        private void InitPresetModeLists()
        {
            PresetModeList = new ObservableCollection<Option<GAME_OPTION_PRESET>>();
            MicPresetModeList = new ObservableCollection<Option<MIC_OPTION_PRESET>>();
            BluetoothPresetModeList = new ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>>();
        }

        /// <summary>
        /// Shows the EQ the product has now on the three sections.
        /// </summary>
        private void OnEqualizersAppearing()
        {
            GamePresetTrebleBoostValue = HaloProduct.TrebleBoostLevel;
            GamePresetBassBoostValue = HaloProduct.BassBoostLevel;
            GamePresetInGameDialogBoostValue = HaloProduct.DialogBoostLevel;

            ShowGameEQMode(HaloProduct.GameEQMode);
            ShowMicEQMode(HaloProduct.MicEQMode);
            ShowBluetoothEQMode(HaloProduct.BluetoothEQMode);
        }

        #region Common

        /// <summary>
        /// A preset of the list: a built-in one or a saved one (its id is its slot + 5, the value
        /// the headset's preset enums give the saved presets).
        /// </summary>
        private static Option<T> CreatePresetOption<T>(T type, string name, bool isSaved)
        {
            return new Option<T>(type)
            {
                Name = name,
                Id = isSaved ? Convert.ToByte(type) : (byte)0,
                CanBeDeleted = isSaved,
                CanBeEdited = isSaved,
            };
        }

        private static T PresetType<T>(byte value) => (T)Enum.ToObject(typeof(T), value);

        /// <summary>
        /// Fills a list with the built-in presets (Basic tab), or with the saved presets in slot
        /// order, the unsaved one first if the active preset is unsaved (Advanced tab).
        /// </summary>
        private static void FillPresetList<T>(ObservableCollection<Option<T>> list, bool isBasic, IEnumerable<byte> basicPresets,
            Func<T, string> basicName, Dictionary<int, AdvancedEQ> savedPresets, bool hasUnsaved, T unsaved, Func<T, string> unsavedName)
        {
            list.Clear();

            if (isBasic)
            {
                foreach (byte preset in basicPresets)
                {
                    T type = PresetType<T>(preset);
                    list.Add(CreatePresetOption(type, basicName(type), false));
                }
            }
            else
            {
                if (hasUnsaved)
                {
                    var unsavedOption = CreatePresetOption(unsaved, unsavedName(unsaved), false);
                    unsavedOption.CanBeEdited = true;
                    unsavedOption.IsUnsavedItem = true;
                    list.Add(unsavedOption);
                }
                foreach (AdvancedEQ preset in savedPresets.Values.Where(eq => eq.IndexPadding.HasValue).OrderBy(eq => eq.Index))
                {
                    list.Add(CreatePresetOption(PresetType<T>(preset.IndexPadding.Value), preset.Name, true));
                }
            }

            var lastItem = list.LastOrDefault();
            if (lastItem != null)
            {
                lastItem.IsLastItem = true;
            }
        }

        /// <summary>
        /// Marks the one preset of a list that is selected; returns it (null if none is).
        /// </summary>
        private static Option<T> SelectPreset<T>(ObservableCollection<Option<T>> list, Func<Option<T>, bool> isSelected)
        {
            Option<T> selected = null;
            foreach (var option in list)
            {
                option.IsSelected = selected == null && isSelected(option);
                if (option.IsSelected)
                {
                    selected = option;
                }
            }
            return selected;
        }

        /// <summary>
        /// The saved preset of a path an option shows.
        /// </summary>
        private static AdvancedEQ SavedPreset<T>(Dictionary<int, AdvancedEQ> savedPresets, Option<T> option)
        {
            return savedPresets.Values.FirstOrDefault(eq => eq.IndexPadding == option.Id && eq.Name == option.Name);
        }

        /// <summary>
        /// The rotate-device popup opens the landscape editor: a new preset of a path, or a preset
        /// to edit.
        /// </summary>
        private void OpenPresetEditor(object parameter)
        {
            Device.BeginInvokeOnMainThread(async () =>
                await MobileNavigation.PushAlertDialogAsync<RotateDeviceDialogViewModel, object>(parameter));
        }

        private void AddPreset(AUDIO_PATH path)
        {
            if (HaloProduct == null) return;
            if (HaloProduct.GetSavedPresetsCount(path) >= HaloProduct.MAX_SAVED_PRESETS_COUNT)
            {
                Logger.D($"Presets limit reached for {path}");
                return;
            }
            OpenPresetEditor(new Tuple<Product, AUDIO_PATH>(HaloProduct, path));
        }

        private bool IsPresetLimitReached(AUDIO_PATH path)
        {
            return HaloProduct != null && HaloProduct.GetSavedPresetsCount(path) >= HaloProduct.MAX_SAVED_PRESETS_COUNT;
        }

        #endregion

        #region Game

        private void ShowGameEQMode(EQ_MODE mode)
        {
            IsBasicGamePresetButtonClicked = mode == EQ_MODE.BASIC;
            IsAdvanceGamePresetButtonClicked = mode == EQ_MODE.NBAND;
            SetPresetModeList();
        }

        private void GameTabClicked(EQ_MODE mode)
        {
            if (HaloProduct == null) return;
            HaloProduct.GameEQMode = mode;
            ShowGameEQMode(mode);
        }

        public void SetPresetModeList()
        {
            if (HaloProduct == null) return;
            // The product's listeners call from its workflow thread; the list is bound to the screen.
            if (Device.IsInvokeRequired) { Device.BeginInvokeOnMainThread(SetPresetModeList); return; }

            FillPresetList(PresetModeList, IsBasicGamePresetButtonClicked, HaloProduct.AllGameBasicEQs.Select(eq => (byte)eq),
                preset => preset.LocalizedName(), HaloProduct.AllSavedGameAdvancedEQs,
                HaloProduct.CheckIfGameHasUnsavedPreset(), GAME_OPTION_PRESET.UNSAVED, preset => preset.LocalizedName());
            IsGamePresetLimitReached = IsPresetLimitReached(AUDIO_PATH.GAME);

            if (IsBasicGamePresetButtonClicked)
            {
                OnPresetModeChanged((GAME_OPTION_PRESET)(byte)HaloProduct.GameBasicEQ);
            }
            else
            {
                ShowActiveGameAdvancedEQ(HaloProduct.ActiveGameAdvancedEQ);
            }
        }

        private void ShowActiveGameAdvancedEQ(AdvancedEQ eq)
        {
            if (IsBasicGamePresetButtonClicked) return;

            bool isSaved = eq != null && !string.IsNullOrEmpty(eq.Name) && eq.IndexPadding.HasValue;
            OptionMode = SelectPreset(PresetModeList, option => isSaved
                ? option.Id == eq.IndexPadding.Value && option.Name == eq.Name
                : option.IsUnsavedItem);
            if (OptionMode != null)
            {
                PresetMode = OptionMode.Type;
            }
        }

        /// <summary>
        /// A built-in game preset the headset uses: selected in the Basic tab; the sliders are
        /// enabled for the custom one.
        /// </summary>
        public void OnPresetModeChanged(GAME_OPTION_PRESET mode)
        {
            IsGameSlidersEnable = mode == GAME_OPTION_PRESET.CUSTOM;
            if (!IsBasicGamePresetButtonClicked) return;

            PresetMode = mode;
            OptionMode = SelectPreset(PresetModeList, option => option.Type == mode);
        }

        /// <summary>
        /// A tap on a game preset.
        /// </summary>
        public void OnPresetModeChanged(Option<GAME_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null) return;
            Logger.D($"preset: {option.Name}");

            if (IsBasicGamePresetButtonClicked)
            {
                HaloProduct.GameBasicEQ = (GAME_BASIC_EQ)(byte)option.Type;
                OnPresetModeChanged(option.Type);
                return;
            }

            AdvancedEQ preset = SavedPreset(HaloProduct.AllSavedGameAdvancedEQs, option);
            if (preset == null) return;
            HaloProduct.SetActiveAdvancedGamePreset(preset);
            ShowActiveGameAdvancedEQ(preset);
        }

        /// <summary>
        /// A long press on a game preset: opens it in the editor.
        /// </summary>
        public void OnPresetModeEdited(Option<GAME_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeEdited) return;
            OpenPresetEditor(new Tuple<object, Option<GAME_OPTION_PRESET>>(HaloProduct, option));
        }

        /// <summary>
        /// Deletes a saved game preset from the headset.
        /// </summary>
        public void OnPresetModeDeleted(Option<GAME_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeDeleted) return;

            AdvancedEQ preset = SavedPreset(HaloProduct.AllSavedGameAdvancedEQs, option);
            if (preset == null) return;
            Logger.D($"Deleting game preset {preset.Name}");
            HaloProduct.DeleteAdvancedEQ(preset);
        }

        private void OnTrebleSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.TrebleBoostLevel == value) return;
            HaloProduct.TrebleBoostLevel = value;
        }

        private void OnBassBoostSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.BassBoostLevel == value) return;
            HaloProduct.BassBoostLevel = value;
        }

        private void OnInGameDialogSliderChangedAction(float value)
        {
            if (HaloProduct == null || HaloProduct.DialogBoostLevel == value) return;
            HaloProduct.DialogBoostLevel = value;
        }

        #endregion

        #region Mic

        private void ShowMicEQMode(EQ_MODE mode)
        {
            IsBasicMicPresetButtonClicked = mode == EQ_MODE.BASIC;
            IsAdvanceMicPresetButtonClicked = mode == EQ_MODE.NBAND;
            SetMicPresetModeList();
        }

        private void MicTabClicked(EQ_MODE mode)
        {
            if (HaloProduct == null) return;
            HaloProduct.MicEQMode = mode;
            ShowMicEQMode(mode);
        }

        public void SetMicPresetModeList()
        {
            if (HaloProduct == null) return;
            // The product's listeners call from its workflow thread; the list is bound to the screen.
            if (Device.IsInvokeRequired) { Device.BeginInvokeOnMainThread(SetMicPresetModeList); return; }

            FillPresetList(MicPresetModeList, IsBasicMicPresetButtonClicked, HaloProduct.AllMicBasicEQs.Select(eq => (byte)eq),
                preset => preset.LocalizedName(), HaloProduct.AllSavedMicAdvancedEQs,
                !HaloProduct.CheckIfMicIsReadOnlyPreset(), MIC_OPTION_PRESET.UNSAVED, preset => preset.LocalizedName());
            IsMicPresetLimitReached = IsPresetLimitReached(AUDIO_PATH.MIC);

            OnMicPresetModeChanged((MIC_OPTION_PRESET)(byte)HaloProduct.MicBasicEQ);
        }

        /// <summary>
        /// The mic preset the headset uses (a built-in one, a saved one or the unsaved one): the
        /// selection follows it.
        /// </summary>
        public void OnMicPresetModeChanged(MIC_OPTION_PRESET mode)
        {
            MicPresetMode = mode;
            MicOptionMode = SelectPreset(MicPresetModeList, option => option.Type.Equals(mode));
        }

        /// <summary>
        /// A tap on a mic preset: the headset's mic preset takes its value.
        /// </summary>
        public void OnMicPresetModeChanged(Option<MIC_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || option.Type == MIC_OPTION_PRESET.UNSAVED) return;
            Logger.D($"preset: {option.Name}");

            HaloProduct.MicBasicEQ = (MIC_BASIC_EQ)(byte)option.Type;
            OnMicPresetModeChanged(option.Type);
        }

        public void OnMicPresetModeEdited(Option<MIC_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeEdited) return;
            OpenPresetEditor(new Tuple<object, Option<MIC_OPTION_PRESET>>(HaloProduct, option));
        }

        public void OnMicPresetModeDeleted(Option<MIC_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeDeleted) return;

            AdvancedEQ preset = SavedPreset(HaloProduct.AllSavedMicAdvancedEQs, option);
            if (preset == null) return;
            Logger.D($"Deleting mic preset {preset.Name}");
            HaloProduct.DeleteAdvancedEQ(preset);
        }

        #endregion

        #region Bluetooth

        private void ShowBluetoothEQMode(EQ_MODE mode)
        {
            IsBasicBluetoothPresetButtonClicked = mode == EQ_MODE.BASIC;
            IsAdvanceBluetoothPresetButtonClicked = mode == EQ_MODE.NBAND;
            SetBluetoothPresetModeList();
        }

        private void BluetoothTabClicked(EQ_MODE mode)
        {
            if (HaloProduct == null) return;
            HaloProduct.BluetoothEQMode = mode;
            ShowBluetoothEQMode(mode);
        }

        public void SetBluetoothPresetModeList()
        {
            if (HaloProduct == null) return;
            // The product's listeners call from its workflow thread; the list is bound to the screen.
            if (Device.IsInvokeRequired) { Device.BeginInvokeOnMainThread(SetBluetoothPresetModeList); return; }

            FillPresetList(BluetoothPresetModeList, IsBasicBluetoothPresetButtonClicked, HaloProduct.AllBluetoothBasicEQs.Select(eq => (byte)eq),
                preset => preset.LocalizedName(), HaloProduct.AllSavedBluetoothAdvancedEQs,
                !HaloProduct.CheckIfBluetoothIsReadOnlyPreset(), BLUETOOTH_OPTION_PRESET.UNSAVED, preset => preset.LocalizedName());
            IsBluetoothPresetLimitReached = IsPresetLimitReached(AUDIO_PATH.BLUETOOTH);

            OnBluetoothPresetModeChanged((BLUETOOTH_OPTION_PRESET)(byte)HaloProduct.BluetoothBasicEQ);
        }

        /// <summary>
        /// The Bluetooth preset the headset uses: the selection follows it.
        /// </summary>
        public void OnBluetoothPresetModeChanged(BLUETOOTH_OPTION_PRESET mode)
        {
            BluetoothPresetMode = mode;
            BluetoothOptionMode = SelectPreset(BluetoothPresetModeList, option => option.Type.Equals(mode));
        }

        /// <summary>
        /// A tap on a Bluetooth preset: the headset's Bluetooth preset takes its value.
        /// </summary>
        public void OnBluetoothPresetModeChanged(Option<BLUETOOTH_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || option.Type == BLUETOOTH_OPTION_PRESET.UNSAVED) return;
            Logger.D($"preset: {option.Name}");

            HaloProduct.BluetoothBasicEQ = (BLUETOOTH_BASIC_EQ)(byte)option.Type;
            OnBluetoothPresetModeChanged(option.Type);
        }

        public void OnBluetoothPresetModeEdited(Option<BLUETOOTH_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeEdited) return;
            OpenPresetEditor(new Tuple<object, Option<BLUETOOTH_OPTION_PRESET>>(HaloProduct, option));
        }

        public void OnBluetoothPresetModeDeleted(Option<BLUETOOTH_OPTION_PRESET> option)
        {
            if (HaloProduct == null || option == null || !option.CanBeDeleted) return;

            AdvancedEQ preset = SavedPreset(HaloProduct.AllSavedBluetoothAdvancedEQs, option);
            if (preset == null) return;
            Logger.D($"Deleting Bluetooth preset {preset.Name}");
            HaloProduct.DeleteAdvancedEQ(preset);
        }

        #endregion

        #region IHaloAdvancedEQSettingsListener

        public void OnIsSaveAdvancedPresetEnable(bool enable, AUDIO_PATH path)
        {
            Logger.D($"enable: {enable}, path: {path}");
        }

        public void OnActiveGameAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            Logger.D($"eq: {eq?.Name}, isUnsaved: {isUnsaved}");
            if (IsAdvanceGamePresetButtonClicked) SetPresetModeList();
        }

        public void OnAllSavedGameAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
            Logger.D($"count: {eqs?.Count}");
            SetPresetModeList();
        }

        public void OnActiveMicAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            Logger.D($"eq: {eq?.Name}, isUnsaved: {isUnsaved}");
            if (IsAdvanceMicPresetButtonClicked) SetMicPresetModeList();
        }

        public void OnAllSavedMicAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
            Logger.D($"count: {eqs?.Count}");
            SetMicPresetModeList();
        }

        public void OnActiveBluetoothAdvancedEQChanged(AdvancedEQ eq, bool isUnsaved)
        {
            Logger.D($"eq: {eq?.Name}, isUnsaved: {isUnsaved}");
            if (IsAdvanceBluetoothPresetButtonClicked) SetBluetoothPresetModeList();
        }

        public void OnAllSavedBluetoothAdvancedEQsChanged(Dictionary<int, AdvancedEQ> eqs)
        {
            Logger.D($"count: {eqs?.Count}");
            SetBluetoothPresetModeList();
        }

        #endregion

        #region Properties

        public GAME_OPTION_PRESET PresetMode { get; set; }

        public Option<GAME_OPTION_PRESET> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        /// <summary>
        /// The game presets of the tab shown.
        /// </summary>
        public ObservableCollection<Option<GAME_OPTION_PRESET>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public MIC_OPTION_PRESET MicPresetMode { get; set; }

        public Option<MIC_OPTION_PRESET> MicOptionMode
        {
            get => _micOptionMode;
            set
            {
                _micOptionMode = value;
                OnPropertyChanged(nameof(MicOptionMode));
            }
        }

        public ObservableCollection<Option<MIC_OPTION_PRESET>> MicPresetModeList
        {
            get => _micPresetModeList;
            set
            {
                _micPresetModeList = value;
                OnPropertyChanged(nameof(MicPresetModeList));
            }
        }

        public BLUETOOTH_OPTION_PRESET BluetoothPresetMode { get; set; }

        public Option<BLUETOOTH_OPTION_PRESET> BluetoothOptionMode
        {
            get => _bluetoothOptionMode;
            set
            {
                _bluetoothOptionMode = value;
                OnPropertyChanged(nameof(BluetoothOptionMode));
            }
        }

        public ObservableCollection<Option<BLUETOOTH_OPTION_PRESET>> BluetoothPresetModeList
        {
            get => _bluetoothPresetModeList;
            set
            {
                _bluetoothPresetModeList = value;
                OnPropertyChanged(nameof(BluetoothPresetModeList));
            }
        }

        public bool IsBasicGamePresetButtonClicked
        {
            get => _isBasicGamePresetButtonClicked;
            set
            {
                if (_isBasicGamePresetButtonClicked == value) return;
                _isBasicGamePresetButtonClicked = value;
                OnPropertyChanged(nameof(IsBasicGamePresetButtonClicked));
            }
        }

        public bool IsAdvanceGamePresetButtonClicked
        {
            get => _isAdvanceGamePresetButtonClicked;
            set
            {
                if (_isAdvanceGamePresetButtonClicked == value) return;
                _isAdvanceGamePresetButtonClicked = value;
                OnPropertyChanged(nameof(IsAdvanceGamePresetButtonClicked));
            }
        }

        public bool IsGamePresetLimitReached
        {
            get => _isGamePresetLimitReached;
            set
            {
                if (_isGamePresetLimitReached == value) return;
                _isGamePresetLimitReached = value;
                OnPropertyChanged(nameof(IsGamePresetLimitReached));
            }
        }

        /// <summary>
        /// The treble, bass and dialog sliders work on the custom basic preset only.
        /// </summary>
        public bool IsGameSlidersEnable
        {
            get => _isGameSlidersEnable;
            set
            {
                if (_isGameSlidersEnable == value) return;
                _isGameSlidersEnable = value;
                OnPropertyChanged(nameof(IsGameSlidersEnable));
            }
        }

        public float GamePresetTrebleBoostValue
        {
            get => _gamePresetTrebleBoostValue;
            set
            {
                if (_gamePresetTrebleBoostValue == value) return;
                _gamePresetTrebleBoostValue = value;
                OnPropertyChanged(nameof(GamePresetTrebleBoostValue));
            }
        }

        public float GamePresetBassBoostValue
        {
            get => _gamePresetBassBoostValue;
            set
            {
                if (_gamePresetBassBoostValue == value) return;
                _gamePresetBassBoostValue = value;
                OnPropertyChanged(nameof(GamePresetBassBoostValue));
            }
        }

        public float GamePresetInGameDialogBoostValue
        {
            get => _gamePresetInGameDialogBoostValue;
            set
            {
                if (_gamePresetInGameDialogBoostValue == value) return;
                _gamePresetInGameDialogBoostValue = value;
                OnPropertyChanged(nameof(GamePresetInGameDialogBoostValue));
            }
        }

        public bool IsBasicMicPresetButtonClicked
        {
            get => _isBasicMicPresetButtonClicked;
            set
            {
                if (_isBasicMicPresetButtonClicked == value) return;
                _isBasicMicPresetButtonClicked = value;
                OnPropertyChanged(nameof(IsBasicMicPresetButtonClicked));
            }
        }

        public bool IsAdvanceMicPresetButtonClicked
        {
            get => _isAdvanceMicPresetButtonClicked;
            set
            {
                if (_isAdvanceMicPresetButtonClicked == value) return;
                _isAdvanceMicPresetButtonClicked = value;
                OnPropertyChanged(nameof(IsAdvanceMicPresetButtonClicked));
            }
        }

        public bool IsMicPresetLimitReached
        {
            get => _isMicPresetLimitReached;
            set
            {
                if (_isMicPresetLimitReached == value) return;
                _isMicPresetLimitReached = value;
                OnPropertyChanged(nameof(IsMicPresetLimitReached));
            }
        }

        public bool IsBasicBluetoothPresetButtonClicked
        {
            get => _isBasicBluetoothPresetButtonClicked;
            set
            {
                if (_isBasicBluetoothPresetButtonClicked == value) return;
                _isBasicBluetoothPresetButtonClicked = value;
                OnPropertyChanged(nameof(IsBasicBluetoothPresetButtonClicked));
            }
        }

        public bool IsAdvanceBluetoothPresetButtonClicked
        {
            get => _isAdvanceBluetoothPresetButtonClicked;
            set
            {
                if (_isAdvanceBluetoothPresetButtonClicked == value) return;
                _isAdvanceBluetoothPresetButtonClicked = value;
                OnPropertyChanged(nameof(IsAdvanceBluetoothPresetButtonClicked));
            }
        }

        public bool IsBluetoothPresetLimitReached
        {
            get => _isBluetoothPresetLimitReached;
            set
            {
                if (_isBluetoothPresetLimitReached == value) return;
                _isBluetoothPresetLimitReached = value;
                OnPropertyChanged(nameof(IsBluetoothPresetLimitReached));
            }
        }

        #endregion

        #region Commands

        public ICommand BasicGameClickedCommand => _basicGameClickedCommand ?? (_basicGameClickedCommand = new Command(() =>
            GameTabClicked(EQ_MODE.BASIC)));

        public ICommand AdvanceGameClickedCommand => _advanceGameClickedCommand ?? (_advanceGameClickedCommand = new Command(() =>
            GameTabClicked(EQ_MODE.NBAND)));

        public ICommand GamePresetClickedCommand => _gamePresetClickedCommand ?? (_gamePresetClickedCommand = new Command<Option<GAME_OPTION_PRESET>>(option =>
            OnPresetModeChanged(option)));

        public ICommand GamePresetDeleteClickedCommand => _gamePresetDeleteClickedCommand ?? (_gamePresetDeleteClickedCommand = new Command<Option<GAME_OPTION_PRESET>>(option =>
            OnPresetModeDeleted(option)));

        public ICommand GamePresetEditedClickedCommand => _gamePresetEditedClickedCommand ?? (_gamePresetEditedClickedCommand = new Command<Option<GAME_OPTION_PRESET>>(option =>
            OnPresetModeEdited(option)));

        public ICommand AddGamePresetClickedCommand => _addGamePresetClickedCommand ?? (_addGamePresetClickedCommand = new Command(() =>
            AddPreset(AUDIO_PATH.GAME)));

        public ICommand OnTrebleSliderChanged => _onTrebleSliderChanged ?? (_onTrebleSliderChanged = new Command(value =>
            OnTrebleSliderChangedAction((float)value)));

        public ICommand OnBassBoostSliderChanged => _onBassBoostSliderChanged ?? (_onBassBoostSliderChanged = new Command(value =>
            OnBassBoostSliderChangedAction((float)value)));

        public ICommand OnInGameDialogSliderChanged => _onInGameDialogSliderChanged ?? (_onInGameDialogSliderChanged = new Command(value =>
            OnInGameDialogSliderChangedAction((float)value)));

        public ICommand BasicMicClickedCommand => _basicMicClickedCommand ?? (_basicMicClickedCommand = new Command(() =>
            MicTabClicked(EQ_MODE.BASIC)));

        public ICommand AdvanceMicClickedCommand => _advanceMicClickedCommand ?? (_advanceMicClickedCommand = new Command(() =>
            MicTabClicked(EQ_MODE.NBAND)));

        public ICommand MicPresetClickedCommand => _micPresetClickedCommand ?? (_micPresetClickedCommand = new Command<Option<MIC_OPTION_PRESET>>(option =>
            OnMicPresetModeChanged(option)));

        public ICommand MicPresetDeleteClickedCommand => _micPresetDeleteClickedCommand ?? (_micPresetDeleteClickedCommand = new Command<Option<MIC_OPTION_PRESET>>(option =>
            OnMicPresetModeDeleted(option)));

        public ICommand MicPresetEditedClickedCommand => _micPresetEditedClickedCommand ?? (_micPresetEditedClickedCommand = new Command<Option<MIC_OPTION_PRESET>>(option =>
            OnMicPresetModeEdited(option)));

        public ICommand AddMicPresetClickedCommand => _addMicPresetClickedCommand ?? (_addMicPresetClickedCommand = new Command(() =>
            AddPreset(AUDIO_PATH.MIC)));

        public ICommand BasicBluetoothClickedCommand => _basicBluetoothClickedCommand ?? (_basicBluetoothClickedCommand = new Command(() =>
            BluetoothTabClicked(EQ_MODE.BASIC)));

        public ICommand AdvanceBluetoothClickedCommand => _advanceBluetoothClickedCommand ?? (_advanceBluetoothClickedCommand = new Command(() =>
            BluetoothTabClicked(EQ_MODE.NBAND)));

        public ICommand BluetoothPresetClickedCommand => _bluetoothPresetClickedCommand ?? (_bluetoothPresetClickedCommand = new Command<Option<BLUETOOTH_OPTION_PRESET>>(option =>
            OnBluetoothPresetModeChanged(option)));

        public ICommand BluetoothPresetDeleteClickedCommand => _bluetoothPresetDeleteClickedCommand ?? (_bluetoothPresetDeleteClickedCommand = new Command<Option<BLUETOOTH_OPTION_PRESET>>(option =>
            OnBluetoothPresetModeDeleted(option)));

        public ICommand BluetoothPresetEditedClickedCommand => _bluetoothPresetEditedClickedCommand ?? (_bluetoothPresetEditedClickedCommand = new Command<Option<BLUETOOTH_OPTION_PRESET>>(option =>
            OnBluetoothPresetModeEdited(option)));

        public ICommand AddBluetoothPresetClickedCommand => _addBluetoothPresetClickedCommand ?? (_addBluetoothPresetClickedCommand = new Command(() =>
            AddPreset(AUDIO_PATH.BLUETOOTH)));

        #endregion
    }
}
