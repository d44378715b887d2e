using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Essentials;

using RENNONOR.Core;
using RENNONOR.Presentation.Mobile.ViewModel.CustomEqViewModel;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.EqualizerViewModel.AirPearl
{
    public class EqualizerViewModel : MobileProductViewModel, IPresetSettingsListener<AUDIO_PRESET_MODE>
    {
        #region MembersAndProps

        private AirPearlProduct AirPearlProduct { get; set; }
        private AudioPreset AudioPresetMode { get; set; }

        public AUDIO_PRESET_MODE PresetMode { get; set; }
        private Option<AUDIO_PRESET_MODE> _optionMode;

        public Option<AUDIO_PRESET_MODE> OptionMode
        {
            get { return _optionMode; }
            set { 
                _optionMode = value;
                OnPropertyChanged();    
            }
        }

        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _audioPresetList;

        public string Title
        {
            get { return Localization.Localized.Equalizer.ToUpper(); }
        }
        public bool IsAddCustomEQVisible
        {
            get { return GlobalState.Instance.RunMode == RUN_MODE.CUSTOM; }
        }

        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList
        {
            get { return _audioPresetList; }
            set { 
                _audioPresetList = value;
                OnPropertyChanged();    
            }
        }

        private ICommand _presetClickedCommand;
        public ICommand PresetClickedCommand {
            get
            {
                return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<AUDIO_PRESET_MODE>>(
                           (Option<AUDIO_PRESET_MODE> args) =>
                {
                    OnPresetModeChanged(args);
                }));
            }
        }

        private ICommand _backClickedCommand;
        public ICommand BackClickedCommand {
            get
            {
                return _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                {
                    GoBackCommand();
                }));
            }
        }

        private ICommand _addCustomEqClickedCommand;
        public ICommand AddCustomEqClickedCommand
        {
            get
            {
                return _addCustomEqClickedCommand ?? (_addCustomEqClickedCommand = new Command(() =>
                {
                    MobileNavigation.NavigateToAsync<CustomEqViewModel.AirPearl.CustomEQViewModel>();
                }));
            }
        }
        #endregion

        public EqualizerViewModel()
        {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();

            MessagingCenter.Subscribe<CustomEqViewModel.AirPearl.CustomEQViewModel, string>(this, "MESSAGING_SAVE_EQ", CustomEQAirPearlViewModelCallback);
        }

        #region Overrides

        public override async Task Start(Product product)
        {
            AirPearlProduct = product as AirPearlProduct;
            SetPresetModeList();
            await base.Start(product);
        }

        //Private methods
        private Option<AUDIO_PRESET_MODE> GetSelectedAudioPreset()
        {
            try
            {
                if (AudioPresetMode == null)
                {
                    return null;
                }
                return PresetModeList.FirstOrDefault(pa => pa.Type == AudioPresetMode.Mode && !pa.IsTitle);
            }
            catch(NullReferenceException)
            {
                return null;
            }
        }

        private void AddAllAudioPresets(List<AudioPreset> allAudioPresets)
        {
            PresetModeList.Add(CreateAudioTitle(Utilities.Utilities.LocalizedName(AUDIO_PRESET_ROW_TYPE.DEFAULT)));
            foreach (var p in allAudioPresets)
            {
                var preset = CreateAudioOption(p);
                Logger.D(String.Format("Preset: {0}", p));
                PresetModeList.Add(preset);
            }
            PresetModeList.LastOrDefault(x => !x.CanBeDeleted).IsLastItem = true;
        }

        private AudioPreset GetAudioPreset()
        {
            if (AirPearlProduct == null)
            {
                return null;
            }
            if (OptionMode == null)
            {
                return null;
            }
            return AirPearlProduct.AllAudioPresets.FirstOrDefault(ap => ap.Mode == OptionMode.Type);
        }

        private void GoBackCommand()
        {
            MessagingCenter.Unsubscribe<CustomEqViewModel.AirPearl.CustomEQViewModel>(this, "MESSAGING_SAVE_EQ");
            NavigateToPreviousScreen();
        }

        public void SetPresetModeList()
        {
            if (AirPearlProduct == null)
            {
                return;
            }
            if (PresetModeList.Count == 0)
            {
                AddAllAudioPresets(AirPearlProduct.AllAudioPresets);
            }
            else if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }

            AudioPresetMode = AirPearlProduct.AudioPreset;
            var selectedPreset = GetSelectedAudioPreset();
            if (selectedPreset == null)
            {
                return;
            }
            selectedPreset.IsSelected = true;
            OptionMode = selectedPreset;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        private Option<AUDIO_PRESET_MODE> CreateAudioTitle(string name)
        {
            return new Option<AUDIO_PRESET_MODE>()
            {
                IsTitle = true,
                Name = name,
                CanBeDeleted = false,
                IsSelected = false
            };
        }

        private Option<AUDIO_PRESET_MODE> CreateAudioOption(AudioPreset preset)
        {
            return new Option<AUDIO_PRESET_MODE>()
            {
                Type = preset.Mode,
                CanBeDeleted = false,
                Name = Utilities.Utilities.LocalizedName(preset.Mode)
            };
        }

        public void OnPresetModeChanged(AUDIO_PRESET_MODE mode)
        {
            
            Logger.D(String.Format("OnAudioPresetModeChanged: {0}", mode));
        }

        public void OnPresetModeChanged(Option<AUDIO_PRESET_MODE> mode)
        {
            OnPresetModeChanged(mode.Type);

            if (OptionMode == null)
            {
                OptionMode = mode;
            }

            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;

            AudioPresetMode = GetAudioPreset();

            AirPearlProduct.AudioPreset = AudioPresetMode;
        }

        public void OnPresetModeEdited(Option<AUDIO_PRESET_MODE> mode)
        {
            Logger.D("OnAudioPresetModeDeleted: " + mode.Name);
        }

        private void CustomEQAirPearlViewModelCallback(object sender, string arg)
        {
            if(arg == "MESSAGING_SAVE_EQ")
            {
                CheckTimesCustomEQSaves();
            }
        }

        private async void CheckTimesCustomEQSaves()
        {
            var t = RateService.CheckTimesCustomEQSaves();
            if(t == RATING_TYPE.RATING_STORE)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    if (CustomAlertDialogs == null)
                    {
                        CustomAlertDialogs = Core.Locator.RENNONORLocator.Instance.Resolve<Services.Dialog.ICustomAlertDialog>();
                    }
                    CustomAlertDialogs.BuildEnjoyAppDialog(
                        (param) => { CustomAlertDialogs.RateAppDialog(); },
                        async (param) => { RateService.PosposeRateApp(); await MobileNavigation.NavigateToAsync<FeedbackViewModel.FeedbackViewModel, FEEDBACK_MODE>(FEEDBACK_MODE.MAIN);});
                    CustomAlertDialogs.Show();    
                });
            }
        }
    }
    #endregion
}
