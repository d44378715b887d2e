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
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.S700v2;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v2
{
    public class GamePresetS700v2MobileViewModel : MobileProductViewModel, IPresetSettingsListener<GAME_PRESET_MODE>
    {
        protected S700v2Product S700v2Product { get; set; }
        private GamePreset GamePresetMode {get;set;}

        private GAME_PRESET_MODE _presetMode;

        public GAME_PRESET_MODE PresetMode {
            get { return _presetMode; }
            set { _presetMode = value; OnPropertyChanged ("PresetMode"); }
        }

        private Option<GAME_PRESET_MODE> _optionMode = null;

        public Option<GAME_PRESET_MODE> OptionMode {
            get { return _optionMode; }
            set { _optionMode = value; OnPropertyChanged ("OptionMode"); }
        }

        private ObservableCollection<Option<GAME_PRESET_MODE>> _presetModeList;

        public ObservableCollection<Option<GAME_PRESET_MODE>> PresetModeList
        {
            get { return _presetModeList; }
            set { _presetModeList = value; OnPropertyChanged ("PresetModeList"); }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command (() => NavigateToPreviousScreen ()));
        private ICommand _backClickedCommand;
        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<GAME_PRESET_MODE>>(args => OnPresetModeChanged (args)));
        private ICommand _presetClickedCommand;
        public ICommand PresetEditedCommand => _presetEditedCommand ?? (_presetEditedCommand = new Command<Option<GAME_PRESET_MODE>>(args => OnPresetModeEdited (args)));
        private ICommand _presetEditedCommand;
        public GamePresetS700v2MobileViewModel ()
        {
            PresetModeList = new ObservableCollection<Option<GAME_PRESET_MODE>> ();
        }
    
        public override Task Start (Product product)
        {
            S700v2Product = product as S700v2Product;
            GamePresetMode = S700v2Product.ActiveGamePreset;
            if (PresetModeList.Count == 0) {
                SetPresetModeList ();
            }
            return base.Start (product);
        }

        public virtual void OnAppearing(){
            if (S700v2Product == null) {
                return;
            }
            ReloadCustomItem ();
            GamePresetMode = S700v2Product.ActiveGamePreset;
            SelectCurrentGamePreset ();
        }

        private Option<GAME_PRESET_MODE> GetSelectedGamePreset ()
        {
            try {
                if (GamePresetMode == null) {
                    return null;
                }

                if (GamePresetMode.CustomEQ == null) {
                    return PresetModeList.FirstOrDefault (gopt => gopt.Type == GamePresetMode.Mode);
                }
                return PresetModeList.FirstOrDefault (gopt => gopt.Name == GamePresetMode.CustomEQ.Name);
            } catch (NullReferenceException) {
                return null;
            }
        }

        private GamePreset GetAudioPreset ()
        {
            if (S700v2Product == null) {
                return null;
            }
            if (OptionMode == null) {
                return null;
            }

            if (OptionMode.Type == GAME_PRESET_MODE.CUSTOM) {
                foreach (var p in S700v2Product.AllGamePresets) {
                    if (p.CustomEQ != null && p.CustomEQ.NameKey == OptionMode.Id) {
                        return p;
                    }
                }
            }
            return S700v2Product.AllGamePresets.FirstOrDefault (gp => gp.Mode == OptionMode.Type);
        }
    
        private void ReloadCustomItem(){
            var customPresetOption = PresetModeList.Last ();
            PresetModeList.Remove (customPresetOption);
            PresetModeList.Add (customPresetOption);
        }

        public void SetPresetModeList()
        {
            if (S700v2Product == null) {
                return;
            }
            PresetModeList.Clear ();
            PresetModeList.Add (CreateTitleCell ());
            foreach (GamePreset p in S700v2Product.AllGamePresets) {
                var cell = new Option<GAME_PRESET_MODE> {
                    Type = p.Mode,
                    CanBeDeleted = p.Mode == GAME_PRESET_MODE.CUSTOM,
                    Name = p.Mode == GAME_PRESET_MODE.CUSTOM ? p.CustomEQ.Name : Utilities.Utilities.LocalizedName (p.Mode),
                    Id = p.Mode == GAME_PRESET_MODE.CUSTOM ? p.CustomEQ.NameKey : (byte)0x0,
                    IsLastItem = p.Mode == GAME_PRESET_MODE.CUSTOM_DEFAULT
                };
                PresetModeList.Add (cell);
                Logger.D (string.Format ("Preset: {0}", p));
            }
            SelectCurrentGamePreset ();
        }

        private Option<GAME_PRESET_MODE> CreateTitleCell ()
        {
            var cell = new Option<GAME_PRESET_MODE> {
                Type = GAME_PRESET_MODE.NONE,
                IsTitle = true,
                CanBeDeleted = false,
                Name = Localized.Select,
            };
            return cell;
        }

        private void SelectCurrentGamePreset ()
        {
            for (int i = 0; i < PresetModeList.Count; i++) {
                PresetModeList [i].IsSelected = false;
            }
            GamePresetMode = S700v2Product.ActiveGamePreset;
            var selectedGamePresetOption = GetSelectedGamePreset ();
            if (selectedGamePresetOption == null) {
                return;
            }
            selectedGamePresetOption.IsSelected = true;
            OptionMode = selectedGamePresetOption;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged (GAME_PRESET_MODE mode)
        {
            var rep = "OnGamePresetModeChanged: " + mode;
            Logger.D (rep);

        }

        public void OnPresetModeChanged(Option<GAME_PRESET_MODE> mode)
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
            if (mode.Type == GAME_PRESET_MODE.CUSTOM) {
                S700v2Product.CustomGamePreset = GamePresetMode;
            }
            S700v2Product.ActiveGamePreset = GamePresetMode;
        }

        public void OnPresetModeEdited (Option<GAME_PRESET_MODE> mode)
        {
            Logger.D ("OnGamePresetModeEdited: " + mode.Name);
            Device.BeginInvokeOnMainThread(async () => await MobileNavigation.NavigateToAsync<CustomGamePresetS700v2MobileViewModel, Product>(S700v2Product,false));
        }
    }
}
