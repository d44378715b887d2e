using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v1
{
    public class SurroundPresetS700v1MobileViewModel : MobileProductViewModel, IPresetSettingsListener<SURROUND_PRESET_MODE>
    {

        private S700v1PProduct S700v1PProduct { get; set; }
        public SURROUND_PRESET_MODE PresetMode { 
            get{ return S700v1PProduct.SurroundPresetMode; } 
            set { S700v1PProduct.SurroundPresetMode = value; OnPropertyChanged ("PresetMode"); }  
        }

        private Option<SURROUND_PRESET_MODE> _optionMode = null;

        public Option<SURROUND_PRESET_MODE> OptionMode {
            get { return _optionMode; }
            set { _optionMode = value; OnPropertyChanged ("OptionMode"); }
        }

        private ObservableCollection<Option<SURROUND_PRESET_MODE>> _presetModeList;

        public ObservableCollection<Option<SURROUND_PRESET_MODE>> PresetModeList
        {
            get { return _presetModeList; }
            set { _presetModeList = value; OnPropertyChanged ("PresetModeList"); }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command (() => { NavigateToPreviousScreen (); }));
        private ICommand _backClickedCommand;
        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<SURROUND_PRESET_MODE>>(args => OnPresetModeChanged (args)));
        private ICommand _presetClickedCommand;

        public SurroundPresetS700v1MobileViewModel ()
        {
            PresetModeList = new ObservableCollection<Option<SURROUND_PRESET_MODE>> ();
        }

        public override async Task Start (Product product)
        {
            S700v1PProduct = product as S700v1PProduct;
            S700v1PProduct.PSettingsListener = this;
            if (PresetModeList.Count == 0) {
                SetPresetModeList ();
            }
            await base.Start (product);
        }

        private Option<SURROUND_PRESET_MODE> GetSelectedSurroundPresetMode ()
        {
            return PresetModeList.FirstOrDefault (s => s.Type == PresetMode);
        }

        #region Surround Preset Mode
        public void SetPresetModeList ()
        {
            PresetModeList.Clear ();
            PresetModeList.Add (new Option<SURROUND_PRESET_MODE> { Name=Localized.Game, Type=SURROUND_PRESET_MODE.GAME });
            PresetModeList.Add (new Option<SURROUND_PRESET_MODE> { Name=RENNONOR.Presentation.Mobile.Localization.Localized.Movie, Type=SURROUND_PRESET_MODE.MOVIE });
            PresetModeList.Add (new Option<SURROUND_PRESET_MODE> { Name=RENNONOR.Presentation.Mobile.Localization.Localized.Music, Type=SURROUND_PRESET_MODE.MUSIC });
            PresetModeList.Add (new Option<SURROUND_PRESET_MODE> { Name=RENNONOR.Presentation.Mobile.Localization.Localized.Stereo, Type=SURROUND_PRESET_MODE.STEREO });
            var selectedSurroundPresetOption = GetSelectedSurroundPresetMode ();
            if (selectedSurroundPresetOption == null) {
                return;
            }
            selectedSurroundPresetOption.IsSelected = true;
            OptionMode = selectedSurroundPresetOption;
        }

        public void OnPresetModeChanged (SURROUND_PRESET_MODE mode)
        {
            Logger.D ("OnSurroundPresetModeChanged: " + mode);
        }

        public void OnPresetModeChanged (Option<SURROUND_PRESET_MODE> mode)
        {
            if (mode.Type == PresetMode) {
                return;
            }
            OnPresetModeChanged (mode.Type);
            GetSelectedSurroundPresetMode ().IsSelected = false;
            PresetMode = mode.Type;
            OptionMode = mode;
            GetSelectedSurroundPresetMode ().IsSelected = true;
        }

        public void OnPresetModeEdited (Option<SURROUND_PRESET_MODE> mode)
        {
        }

        #endregion
    }
}
