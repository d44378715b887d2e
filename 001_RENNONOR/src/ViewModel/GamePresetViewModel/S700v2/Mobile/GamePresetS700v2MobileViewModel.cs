using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Products;
using RENNONOR.Products.Listeners;
using RENNONOR.Products.S700v2;
using RENNONOR.ViewModel.CustomGamePresetViewModel.S700v2.Mobile;

namespace RENNONOR.ViewModel.GamePresetViewModel.S700v2.Mobile {
    public class GamePresetS700v2MobileViewModel : ProductViewModel, IPresetSettingsListener<GAME_PRESET_MODE> {
        #region Fields
        private GAME_PRESET_MODE _presetMode;
        private Option<GAME_PRESET_MODE> _optionMode;
        private ObservableCollection<Option<GAME_PRESET_MODE>> _presetModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;
        private ICommand _presetEditedCommand;
        #endregion

        #region Properties
        /// <summary>
        /// S700v2 product instance.
        /// </summary>
        protected S700v2Product S700v2Product { get; set; }
        /// <summary>
        /// Active gamepreset on RENNONOR.
        /// </summary>
        private GamePreset GamePresetMode { get; set; }

        public GAME_PRESET_MODE PresetMode {
            get => _presetMode;
            set { _presetMode = value; OnPropertyChanged(nameof(PresetMode)); }
        }

        public Option<GAME_PRESET_MODE> OptionMode {
            get => _optionMode;
            set { _optionMode = value; OnPropertyChanged(nameof(OptionMode)); }
        }
        /// <summary>
        /// List of presets available.
        /// </summary>
        public ObservableCollection<Option<GAME_PRESET_MODE>> PresetModeList {
            get => _presetModeList;
            set {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }
        public ICommand BackClickedCommand {
            get {
                return _backClickedCommand ?? (_backClickedCommand = new Command(() => {
                    GoBack();
                }));
            }
        }
        public ICommand PresetClickedCommand {
            get {
                return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<GAME_PRESET_MODE>>((Option<GAME_PRESET_MODE> args) => {
                    OnPresetModeChanged(args);
                }));
            }
        }
        public ICommand PresetEditedCommand {
            get {
                return _presetEditedCommand ?? (_presetEditedCommand = new Command<Option<GAME_PRESET_MODE>>((Option<GAME_PRESET_MODE> args) => {
                    OnPresetModeDeleted(args);
                }));
            }
        }
        #endregion

        public GamePresetS700v2MobileViewModel() {
            PresetModeList = new ObservableCollection<Option<GAME_PRESET_MODE>>();
        }

        public override Task Start(Product product) {
            S700v2Product = product as S700v2Product;
            GamePresetMode = S700v2Product.ActiveGamePreset;
            if (PresetModeList.Count == 0) {
                SetPresetModeList();
            }
            return base.Start(product);
        }

        public virtual void OnAppearing() {
            if (S700v2Product == null) {
                return;
            }

            GamePresetMode = S700v2Product.ActiveGamePreset;
            SelectCurrentGamePreset();
        }

        /// <summary>
        /// Get the currently selected gamepresets, search over <see cref="S700v2Product"/> custom eq list if this returned gamepreset
        /// is not a regular gamepreset.
        /// </summary>
        /// <returns>Solid gamepreset as an Option object.</returns>
        private Option<GAME_PRESET_MODE> GetSelectedGamePreset() {
            try {
                if (GamePresetMode == null) {
                    return null;
                }
                if (GamePresetMode.CustomEQ == null) {
                    return PresetModeList.FirstOrDefault(gopt => gopt.Type == GamePresetMode.Mode);
                }
                return PresetModeList.FirstOrDefault(gopt => gopt.Name == GamePresetMode.CustomEQ.Name);
            } catch (System.NullReferenceException) {
                return null;
            }
        }

        /// <summary>
        /// Get the gamepreset matching the selected option.
        /// </summary>
        /// <returns>Selected gamepreset dsp solid instance.</returns>
        private GamePreset GetAudioPreset() {
            if (S700v2Product == null) {
                return null;
            }
            if (OptionMode == null) {
                return null;
            }
            if (OptionMode.Type == GAME_PRESET_MODE.CUSTOM) {
                foreach (var gp in S700v2Product.AllGamePresets) {
                    if (gp.CustomEQ != null) {
                        if (gp.CustomEQ.NameKey == OptionMode.Id) {
                            return gp;
                        }
                    }
                }
            } else {
                return S700v2Product.AllGamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
            }
            return S700v2Product.AllGamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
        }

        #region Listener Implementation
        public void SetPresetModeList() {
            if (S700v2Product == null) {
                return;
            }
            PresetModeList.Clear();
            foreach (var gameProfile in S700v2Product.AllGamePresets) {
                Option<GAME_PRESET_MODE> gp = new Option<GAME_PRESET_MODE>();
                gp.Type = gameProfile.Mode;
                gp.CanBeDeleted = gameProfile.Mode == GAME_PRESET_MODE.CUSTOM;
                gp.Name = gameProfile.Mode == GAME_PRESET_MODE.CUSTOM ? gameProfile.CustomEQ.Name : Utilities.LocalizedName(gameProfile.Mode);
                gp.Id = gameProfile.Mode == GAME_PRESET_MODE.CUSTOM ? gameProfile.CustomEQ.NameKey : (byte)0;
                PresetModeList.Add(gp);
                Logger.D($"Preset: {gameProfile}");
            }
            SelectCurrentGamePreset();
        }

        private void SelectCurrentGamePreset() {
            for (int i = 0; i < PresetModeList.Count; i++) {
                PresetModeList[i].IsSelected = false;
            }
            GamePresetMode = S700v2Product.ActiveGamePreset;
            var option = GetSelectedGamePreset();
            if (option == null) {
                return;
            }
            option.IsSelected = true;
            OptionMode = option;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged(GAME_PRESET_MODE mode) {
            Logger.D($"OnGamePresetModeChanged: {mode}");
        }

        public void OnPresetModeChanged(Option<GAME_PRESET_MODE> mode) {
            OnPresetModeChanged(mode.Type);
            if (OptionMode == null) {
                OptionMode = mode;
            }
            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            GamePresetMode = GetAudioPreset();
            S700v2Product.ActiveGamePreset = GamePresetMode;
        }

        public void OnPresetModeDeleted(Option<GAME_PRESET_MODE> mode) {
            Logger.D($"OnGamePresetModeEdited: {mode.Name}");
            Device.BeginInvokeOnMainThread(async () => {
                await Navigation.NavigateToAsync<CustomGamePresetS700v2MobileViewModel, Product>(S700v2Product);
            });
        }
        #endregion
    }
}
