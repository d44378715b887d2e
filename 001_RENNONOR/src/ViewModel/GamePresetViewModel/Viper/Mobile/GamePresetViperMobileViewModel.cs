using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Products;
using RENNONOR.Products.Viper;
using RENNONOR.Products.Viper.Listeners;
using RENNONOR.ViewModel.CustomGamePresetViewModel.Viper.Mobile;
using RENNONOR.ViewModel.GamePresetViewModel.Viper.Mobile;

namespace RENNONOR.ViewModel.GamePresetViewModel.Viper.Mobile {
    public class GamePresetViperMobileViewModel : ProductViewModel, IViperPresetSettingsListener<AUDIO_PRESET_MODE> {
        #region Fields
        private Option<AUDIO_PRESET_MODE> _optionMode;
        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _gamePresetList;
        private ICommand _presetClickedCommand;
        private ICommand _presetDeletedCommand;
        private ICommand _backClickedCommand;
        private ICommand _newPresetCommand;
        #endregion

        #region Properties
        /// <summary>
        /// Viper product instance.
        /// </summary>
        private ViperProduct ViperProduct { get; set; }
        public AUDIO_PRESET_MODE PresetMode { get; set; }
        /// <summary>
        /// Active viper gamepreset.
        /// </summary>
        private AudioPreset GamePresetMode { get; set; }

        /// <summary>
        /// Currently selected gamepreset option.
        /// </summary>
        public Option<AUDIO_PRESET_MODE> OptionMode {
            get => _optionMode;
            set {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        /// <summary>
        /// List of gamepresets.
        /// </summary>
        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList {
            get => _gamePresetList;
            set {
                _gamePresetList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }
        public ICommand PresetClickedCommand {
            get {
                return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<AUDIO_PRESET_MODE>>((Option<AUDIO_PRESET_MODE> args) => {
                    OnPresetModeChanged(args);
                }));
            }
        }
        public ICommand PresetDeletedCommand {
            get {
                return _presetDeletedCommand ?? (_presetDeletedCommand = new Command<Option<AUDIO_PRESET_MODE>>((Option<AUDIO_PRESET_MODE> args) => {
                    OnPresetModeDeleted(args);
                }));
            }
        }
        public ICommand BackClickedCommand {
            get {
                return _backClickedCommand ?? (_backClickedCommand = new Command(() => {
                    GoBack();
                }));
            }
        }
        public ICommand NewPresetCommand {
            get {
                return _newPresetCommand ?? (_newPresetCommand = new Command(() => {
                    NewPresetClicked();
                }));
            }
        }
        #endregion

        public GamePresetViperMobileViewModel() {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();
        }

        public override async Task Start(Product product) {
            ViperProduct = product as ViperProduct;
            if (PresetModeList.Count == 0) {
                SetPresetModeList();
            }
            await base.Start(product);
        }

        /// <summary>
        /// Get the currently selected gamepresets, search over <see cref="ViperProduct"/> custom eq list if this returned gamepreset
        /// is not a regular gamepreset.
        /// </summary>
        /// <returns>Solid gamepreset as an Option object.</returns>
        private Option<AUDIO_PRESET_MODE> GetSelectedGamePreset() {
            try {
                if (GamePresetMode == null) {
                    return null;
                }
                if (GamePresetMode.CustomEQ == null) {
                    return PresetModeList.FirstOrDefault(gopt => gopt.Type == GamePresetMode.Mode);
                } else {
                    return PresetModeList.FirstOrDefault(gopt => gopt.Id == GamePresetMode.CustomEQ.NameKey);
                }
            } catch (System.NullReferenceException) {
                return null;
            }
        }

        /// <summary>
        /// Get the Viper gamepreset matching the selected option.
        /// </summary>
        /// <returns>Selected gamepreset dsp solid instance.</returns>
        private AudioPreset GetAudioPreset() {
            if (ViperProduct == null) {
                return null;
            }
            if (OptionMode == null) {
                return null;
            }
            if (OptionMode.Type == AUDIO_PRESET_MODE.CUSTOM_EQ) {
                foreach (var gp in ViperProduct.AllGamePresets) {
                    if (gp.CustomEQ != null) {
                        if (gp.CustomEQ.NameKey == OptionMode.Id) {
                            return gp;
                        }
                    }
                }
            } else {
                return ViperProduct.AllGamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
            }
            return ViperProduct.AllGamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
        }

        private AudioPreset GetAudioPreset(byte id) {
            foreach (var gp in ViperProduct.AllGamePresets) {
                if (gp.CustomEQ != null) {
                    if (gp.CustomEQ.NameKey == id) {
                        return gp;
                    }
                }
            }
            return null;
        }

        private void NewPresetClicked() {
            Device.BeginInvokeOnMainThread(async () => {
                ViperProduct.StartCustomEQGamePresetCreationTransaction();
                await Navigation.NavigateToAsync<CustomGamePresetViperMobileViewModel, Product>(ViperProduct);
            });
        }

        #region Listener Implementation
        public void SetPresetModeList() {
            if(ViperProduct == null) {
                return;
            }
            PresetModeList.Clear();
            foreach (var gameProfile in ViperProduct.AllGamePresets) {
                Option<AUDIO_PRESET_MODE> gp = new Option<AUDIO_PRESET_MODE>();
                gp.Type = gameProfile.Mode;
                gp.CanBeDeleted = gameProfile.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ;
                gp.Name = gameProfile.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ ? gameProfile.CustomEQ.Name : Utilities.LocalizedName(gameProfile.Mode);
                gp.Id = gameProfile.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ ? gameProfile.CustomEQ.NameKey : (byte)0;
                PresetModeList.Add(gp);
                Logger.D($"Preset: {gameProfile}");
            }
            GamePresetMode = ViperProduct.GamePreset;
            var option = GetSelectedGamePreset();
            if (option == null) {
                return;
            }
            option.IsSelected = true;
            OptionMode = option;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged(AUDIO_PRESET_MODE mode) {
            Logger.D($"OnGamePresetModeChanged: {mode}");
        }

        public void OnPresetModeChanged(Option<AUDIO_PRESET_MODE> mode) {
            OnPresetModeChanged(mode.Type);
            if (OptionMode == null) {
                OptionMode = mode;
            }
            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            GamePresetMode = GetAudioPreset();
            ViperProduct.GamePreset = GamePresetMode;
        }

        public void OnPresetModeDeleted(Option<AUDIO_PRESET_MODE> mode) {
            Logger.D($"OnGamePresetModeDeleted: {mode.Name}");
            ViperProduct.RemoveCustomEQGamePreset(GetAudioPreset(mode.Id));
            if (OptionMode.Id == mode.Id) {
                OptionMode = null;
                this.GamePresetMode = null;
            }
            SetPresetModeList();
        }
        #endregion
    }
}
