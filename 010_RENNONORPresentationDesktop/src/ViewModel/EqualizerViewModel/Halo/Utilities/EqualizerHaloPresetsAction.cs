using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.ViewModel;
using RENNONOR.Core.ViewModel.Utilities;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.Utilities
{
    /// <summary>
    /// The preset drop-down of the audio settings tab, for the selected audio path. The list holds
    /// the path's basic presets (ids 0 to 3, the game path also CUSTOM 4), then the advanced presets
    /// saved on the headset (ids 5 to 14: the slot index plus 5), then, while the curve on the
    /// sliders is not saved, an "unsaved" entry (17 for the game path, 4 for mic and Bluetooth).
    /// A pick is written to the product; the headset's reports only move the selection.
    /// </summary>
    public class EqualizerHaloPresetsAction : NotifyPropertyChanged, IEqualizerModeListener<byte>, ILifecycleObject
    {
        byte _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;
        string _presetsLimitReachedText;
        bool _isEQModeDeletable;
        AUDIO_PATH _audioPath;
        EQ_MODE _eqMode;

        public HaloProduct HaloProduct { get; set; }

        #region Start / Appearing / Disappearing
        public void Start(Product product)
        {
            HaloProduct = product as HaloProduct;
            PresetsLimitReachedText = RENNONOR.Core.Localization.Localized.PresetsLimitReachedText;

            SetFunctionList();
            InitFunctionMode();
            OnEQModeChanged();
        }

        /// <summary>
        /// Presets may have been saved or deleted meanwhile, so the list is built again.
        /// </summary>
        public void OnAppearing()
        {
            SetFunctionList();
            InitFunctionMode();
            OnEQModeChanged();
        }

        public void OnDisappearing()
        {
        }
        #endregion

        #region Properties
        public string PresetsLimitReachedText
        {
            get { return _presetsLimitReachedText; }
            set
            {
                _presetsLimitReachedText = value;
                OnPropertyChanged(nameof(PresetsLimitReachedText));
            }
        }

        /// <summary>
        /// True while a saved advanced preset is selected; only those can be deleted.
        /// </summary>
        public bool IsEQModeDeletable
        {
            get { return _isEQModeDeletable; }
            set
            {
                _isEQModeDeletable = value;
                OnPropertyChanged(nameof(IsEQModeDeletable));
            }
        }

        public AUDIO_PATH AudioPath
        {
            get { return _audioPath; }
            set
            {
                _audioPath = value;
                OnPropertyChanged(nameof(AudioPath));
            }
        }

        /// <summary>
        /// The EQ mode of the selected path; EQ_MODE_OFF for a path without an equalizer.
        /// </summary>
        public EQ_MODE EQMode
        {
            get { return _eqMode; }
            set
            {
                _eqMode = value;
                OnPropertyChanged(nameof(EQMode));
            }
        }

        /// <summary>
        /// Selects the entry with this id without writing it to the product.
        /// </summary>
        public byte Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                OnPropertyChanged(nameof(Mode));
                SelectFunction(FunctionList?.FirstOrDefault(option => option.Id == value));
            }
        }

        /// <summary>
        /// Set by the drop-down when the user picks an entry; the pick is written to the product.
        /// </summary>
        public Option<byte> FunctionMode
        {
            get { return _functionMode; }
            set
            {
                _functionMode = value;
                OnPropertyChanged(nameof(FunctionMode));
                IsEQModeDeletable = value != null && value.CanBeDeleted;

                if (value == null || value.IsTitle)
                    return;

                OnFunctionChanged(value.Type);
            }
        }

        public ObservableCollection<Option<byte>> FunctionList
        {
            get { return _functionList; }
            set
            {
                _functionList = value;
                OnPropertyChanged(nameof(FunctionList));
            }
        }

        byte UnsavedId => AudioPath == AUDIO_PATH.GAME ? (byte)GAME_OPTION_PRESET.UNSAVED : (byte)MIC_OPTION_PRESET.UNSAVED;
        #endregion

        #region Operations
        /// <summary>
        /// Writes a pick: a basic game preset switches the game path to the basic EQ, a saved one
        /// to the advanced EQ and makes it active; mic and Bluetooth take the id as their basic EQ
        /// (5 to 14 select a saved slot). The unsaved entry is the curve already playing.
        /// </summary>
        public void OnFunctionChanged(byte function)
        {
            _mode = function;

            if (HaloProduct == null || function == UnsavedId)
                return;

            switch (AudioPath)
            {
                case AUDIO_PATH.GAME:
                    if (function <= (byte)GAME_BASIC_EQ.CUSTOM)
                    {
                        HaloProduct.GameEQMode = EQ_MODE.BASIC;
                        HaloProduct.GameBasicEQ = (GAME_BASIC_EQ)function;
                        break;
                    }

                    var saved = HaloProduct.AllSavedGameAdvancedEQs.Values.FirstOrDefault(preset => preset.IndexPadding == function);
                    if (saved == null)
                        break;

                    HaloProduct.GameEQMode = EQ_MODE.NBAND;
                    HaloProduct.SetActiveAdvancedGamePreset(saved);
                    break;
                case AUDIO_PATH.MIC:
                    HaloProduct.MicBasicEQ = (MIC_BASIC_EQ)function;
                    break;
                case AUDIO_PATH.BLUETOOTH:
                    HaloProduct.BluetoothBasicEQ = (BLUETOOTH_BASIC_EQ)function;
                    break;
            }
        }

        public void OnFunctionChanged(Option<byte> function)
        {
            OnFunctionChanged(function.Type);
        }

        /// <summary>
        /// Builds the list for the selected path from what the product holds now.
        /// </summary>
        public void SetFunctionList()
        {
            if (HaloProduct == null) return;

            var list = new ObservableCollection<Option<byte>>();

            foreach (var preset in BasicPresets())
            {
                list.Add(new Option<byte>() { Type = preset.Key, Id = preset.Key, Name = preset.Value, CanBeDeleted = false });
            }

            foreach (var preset in SavedPresets().Values.Where(preset => preset.IndexPadding != null).OrderBy(preset => preset.Index))
            {
                list.Add(new Option<byte>() { Type = preset.IndexPadding.Value, Id = preset.IndexPadding.Value, Name = preset.Name, CanBeDeleted = true });
            }

            if (HasUnsavedPreset())
            {
                list.Add(CreateUnsavedFunctionMode());
            }

            FunctionList = list;
        }

        /// <summary>
        /// Shows what the product plays now on the selected path.
        /// </summary>
        public void InitFunctionMode()
        {
            if (HaloProduct == null) return;

            switch (AudioPath)
            {
                case AUDIO_PATH.GAME:
                    var active = HaloProduct.ActiveGameAdvancedEQ;
                    if (HaloProduct.GameEQMode == EQ_MODE.BASIC)
                        Mode = (byte)HaloProduct.GameBasicEQ;
                    else if (active?.Index != null && HaloProduct.CheckIfGameIndexIsValid(active.Index.Value))
                        Mode = active.IndexPadding.Value;
                    else if (HasUnsavedPreset())
                        AddUnsavedFunctionMode();
                    break;
                case AUDIO_PATH.MIC:
                    Mode = (byte)HaloProduct.MicBasicEQ;
                    break;
                case AUDIO_PATH.BLUETOOTH:
                    Mode = (byte)HaloProduct.BluetoothBasicEQ;
                    break;
            }
        }

        /// <summary>
        /// Adds the unsaved entry (once) and selects it, as the sliders now differ from every saved
        /// preset.
        /// </summary>
        public void AddUnsavedFunctionMode()
        {
            if (FunctionList == null)
                FunctionList = new ObservableCollection<Option<byte>>();

            if (!FunctionList.Any(option => option.Id == UnsavedId))
                FunctionList.Add(CreateUnsavedFunctionMode());

            Mode = UnsavedId;
        }

        /// <summary>
        /// The headset reports what plays on a path; only the selected path's list follows it. A
        /// preset saved or deleted meanwhile is picked up by building the list again.
        /// </summary>
        public void SetMode(Product product, AUDIO_PATH audioPath, byte mode)
        {
            HaloProduct = HaloProduct ?? product as HaloProduct;

            if (audioPath != AudioPath)
                return;

            SetFunctionList();
            Mode = mode;
        }

        public void OnEQModeChanged(AUDIO_PATH audioPath, EQ_MODE eqMode)
        {
            if (audioPath != AudioPath)
                return;

            EQMode = eqMode;
        }

        public void OnEQModeChanged()
        {
            if (HaloProduct == null) return;

            switch (AudioPath)
            {
                case AUDIO_PATH.GAME: EQMode = HaloProduct.GameEQMode; break;
                case AUDIO_PATH.MIC: EQMode = HaloProduct.MicEQMode; break;
                case AUDIO_PATH.BLUETOOTH: EQMode = HaloProduct.BluetoothEQMode; break;
                default: EQMode = EQ_MODE.EQ_MODE_OFF; break;
            }
        }
        #endregion

        #region Helpers
        Dictionary<byte, string> BasicPresets()
        {
            switch (AudioPath)
            {
                case AUDIO_PATH.GAME: return HaloProduct.AllGameBasicEQs.ToDictionary(preset => (byte)preset, preset => ((GAME_OPTION_PRESET)(byte)preset).LocalizedName());
                case AUDIO_PATH.MIC: return HaloProduct.AllMicBasicEQs.ToDictionary(preset => (byte)preset, preset => ((MIC_OPTION_PRESET)(byte)preset).LocalizedName());
                case AUDIO_PATH.BLUETOOTH: return HaloProduct.AllBluetoothBasicEQs.ToDictionary(preset => (byte)preset, preset => ((BLUETOOTH_OPTION_PRESET)(byte)preset).LocalizedName());
                default: return new Dictionary<byte, string>();
            }
        }

        Dictionary<int, AdvancedEQ> SavedPresets()
        {
            switch (AudioPath)
            {
                case AUDIO_PATH.GAME: return HaloProduct.AllSavedGameAdvancedEQs;
                case AUDIO_PATH.MIC: return HaloProduct.AllSavedMicAdvancedEQs;
                case AUDIO_PATH.BLUETOOTH: return HaloProduct.AllSavedBluetoothAdvancedEQs;
                default: return new Dictionary<int, AdvancedEQ>();
            }
        }

        bool HasUnsavedPreset()
        {
            switch (AudioPath)
            {
                case AUDIO_PATH.GAME: return HaloProduct.GameEQMode == EQ_MODE.NBAND && HaloProduct.CheckIfGameHasUnsavedPreset();
                case AUDIO_PATH.MIC: return HaloProduct.MicBasicEQ == MIC_BASIC_EQ.UNSAVED;
                case AUDIO_PATH.BLUETOOTH: return HaloProduct.BluetoothBasicEQ == BLUETOOTH_BASIC_EQ.UNSAVED;
                default: return false;
            }
        }

        Option<byte> CreateUnsavedFunctionMode()
        {
            return new Option<byte>() { Type = UnsavedId, Id = UnsavedId, Name = RENNONOR.Core.Localization.Localized.Unsaved, CanBeDeleted = false, IsUnsavedItem = true };
        }

        /// <summary>
        /// Marks the shown entry as selected and raises FunctionMode for the drop-down, without the
        /// write that a user's pick makes.
        /// </summary>
        void SelectFunction(Option<byte> option)
        {
            if (FunctionList != null)
            {
                foreach (var item in FunctionList)
                    item.IsSelected = item == option;
            }

            _functionMode = option;
            OnPropertyChanged(nameof(FunctionMode));
            IsEQModeDeletable = option != null && option.CanBeDeleted;
        }
        #endregion
    }
}
