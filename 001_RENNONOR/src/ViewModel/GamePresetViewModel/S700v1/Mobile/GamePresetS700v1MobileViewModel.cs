using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Products;
using RENNONOR.Products.Listeners;
using RENNONOR.Products.S700v1;

namespace RENNONOR.ViewModel.GamePresetViewModel.S700v1.Mobile {
    public class GamePresetS700v1MobileViewModel : ProductViewModel, IPresetSettingsListener<AUDIO_PRESET_MODE> {
        #region Fields
        private AUDIO_PRESET_MODE _presetMode;
        private Option<AUDIO_PRESET_MODE> _optionMode;
        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _presetModeList;
        private ICommand _presetClickedCommand;
        private ICommand _backClickedCommand;
        #endregion

        #region Properties
        /// <summary>
        /// S700 Mark1 product instance.
        /// </summary>
        private S700v1Product S700v1Product { get; set; }
        /// <summary>
        /// Active gamepreset on RENNONOR.
        /// </summary>
        private AudioPreset GamePresetMode { get; set; }

        public AUDIO_PRESET_MODE PresetMode {
            get => _presetMode;
            set { _presetMode = value; OnPropertyChanged(nameof(PresetMode)); }
        }

        public Option<AUDIO_PRESET_MODE> OptionMode {
            get => _optionMode;
            set { _optionMode = value; OnPropertyChanged(nameof(OptionMode)); }
        }
        /// <summary>
        /// List of presets available.
        /// </summary>
        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList {
            get => _presetModeList;
            set {
                _presetModeList = value;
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
        public ICommand BackClickedCommand {
            get {
                return _backClickedCommand ?? (_backClickedCommand = new Command(() => {
                    GoBack();
                }));
            }
        }
        #endregion

        public GamePresetS700v1MobileViewModel() {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();
        }

        public override async Task Start(Product product) {
            S700v1Product = product as S700v1Product;
            if (PresetModeList.Count == 0) {
                SetPresetModeList();
            }
            await base.Start(product);
        }

        private Option<AUDIO_PRESET_MODE> GetSelectedGamePreset() {
            return PresetModeList.FirstOrDefault(gopt => gopt.Type == GamePresetMode.Mode);
        }

        public AudioPreset GetAudioPreset() {
            return S700v1Product.AllGamePresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
        }

        #region Listener Implementation
        public void SetPresetModeList() {
            if (S700v1Product == null) {
                return;
            }
            PresetModeList.Clear();
            foreach (var gameProfile in S700v1Product.AllGamePresets) {
                Option<AUDIO_PRESET_MODE> gp = new Option<AUDIO_PRESET_MODE>();
                gp.Type = gameProfile.Mode;
                gp.Name = Utilities.LocalizedName(gameProfile.Mode);
                PresetModeList.Add(gp);
                Logger.D($"Preset: {gameProfile}");
            }
            GamePresetMode = S700v1Product.GamePresetModeSetting;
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
            S700v1Product.GamePresetModeSetting = GamePresetMode;
        }

        public void OnPresetModeDeleted(Option<AUDIO_PRESET_MODE> mode) {
        }
        #endregion
    }
}
