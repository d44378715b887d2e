using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v1
{
    public class GamePresetS700v1MobileViewModel: MobileProductViewModel, IPresetSettingsListener<AUDIO_PRESET_MODE>
    {
        private S700v1Product S700v1Product { get; set; }

        private AUDIO_PRESET_MODE _presetMode;
        private AudioPreset GamePresetMode {get;set;}

        public AUDIO_PRESET_MODE PresetMode
        {
            get { return _presetMode; }
            set { _presetMode = value; OnPropertyChanged ("PresetMode"); }
        }

        private Option<AUDIO_PRESET_MODE> _optionMode = null;

        public Option<AUDIO_PRESET_MODE> OptionMode
        {
            get { return _optionMode; }
            set { _optionMode = value; OnPropertyChanged ("OptionMode"); }
        }

        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _presetModeList;

        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList
        {
            get { return _presetModeList; }
            set { _presetModeList = value; OnPropertyChanged ("PresetModeList"); }
        }

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<AUDIO_PRESET_MODE>> (args => OnPresetModeChanged (args)));
        public GamePresetS700v1MobileViewModel ()
        {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>> ();
        }

        public override async Task Start (Product product)
        {
            S700v1Product = product as S700v1Product;
            if (PresetModeList.Count == 0) {
                SetPresetModeList ();
            }
            await base.Start (product);
        }

        private void AddAllAudioPresets (List<AudioPreset> allAudioPresets)
        {
            PresetModeList.Clear ();
            PresetModeList.Add (CreateAudioTitle (Localized.Standard));
            foreach (var preset in allAudioPresets) {
                string rep = "Preset: " + preset;
                Logger.D (rep);
                var option = CreateAudioOption (preset);
                PresetModeList.Add (option);
            }
            PresetModeList.LastOrDefault (x => x.CanBeDeleted == false).IsLastItem = true;
        }

        private Option<AUDIO_PRESET_MODE> CreateAudioOption (AudioPreset preset)
        {
            var cell = new Option<AUDIO_PRESET_MODE> {
                Type = preset.Mode,
                CanBeDeleted = false,
                Name = RENNONOR.Presentation.Mobile.ViewModel.Utilities.Utilities.LocalizedName (preset.Mode)
            };
            return cell;
        }

        private Option<AUDIO_PRESET_MODE> CreateAudioTitle (string name)
        {
            var cell = new Option<AUDIO_PRESET_MODE> {
                IsTitle = true,
                Name = name,
                CanBeDeleted = false,
                IsSelected = false,
            };
            return cell;
        }

        private Option<AUDIO_PRESET_MODE> GetSelectedGamePreset ()
        {
            try {
                if (GamePresetMode == null) {
                    return null;
                }
                return PresetModeList.FirstOrDefault (gopt => gopt.Type == GamePresetMode.Mode && gopt.IsTitle == false);
            } catch (NullReferenceException) {
                return null;
            }
        }

        private ICommand _presetClickedCommand;

        public ICommand BackClickedCommand {
            get {
                return _backClickedCommand ?? (_backClickedCommand = new Command (() => { NavigateToPreviousScreen (); }));
            }
        }

        private ICommand _backClickedCommand;
        public AudioPreset GetAudioPreset ()
        {
            if (S700v1Product == null) {
                return null;
            }
            if (OptionMode == null) {
                return null;
            }
            return S700v1Product.AllGamePresets.FirstOrDefault (gp => gp.Mode == OptionMode.Type);
        }

        #region Standard Preset Mode

        public void SetPresetModeList ()
        {
            if (S700v1Product == null) {
                return;
            }
            AddAllAudioPresets (S700v1Product.AllGamePresets);
            GamePresetMode = S700v1Product.GamePresetModeSetting;
            var selectedGamePresetOption = GetSelectedGamePreset ();
            if (selectedGamePresetOption == null) {
                return;
            }
            selectedGamePresetOption.IsSelected = true;
            OptionMode = selectedGamePresetOption;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }



        public void OnPresetModeChanged (AUDIO_PRESET_MODE mode)
        {
            var rep = "OnGamePresetModeChanged: " + mode;
            Logger.D (rep);

        }

        public void OnPresetModeChanged (Option<AUDIO_PRESET_MODE> mode)
        {
            OnPresetModeChanged (mode.Type);
            if (OptionMode == null) {
                OptionMode = mode;
            }
            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            GamePresetMode = GetAudioPreset ();
            S700v1Product.GamePresetModeSetting = GamePresetMode;
        }

        public void OnPresetModeEdited (Option<AUDIO_PRESET_MODE> mode)
        {
        }
        #endregion


    }
}
