using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomStreamPreset.Viper;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;
using Xamarin.Forms;
using Localized = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper
{
    public class  StreamPresetViperMobileViewModel :
            MobileProductViewModel,
            IPresetSettingsListener<AUDIO_PRESET_MODE>
    {
        private  Option<AUDIO_PRESET_MODE> _optionMode;

        private ObservableCollection<Option<AUDIO_PRESET_MODE>> _presetModeList;
        private ICommand _presetClickedCommand;
        private ICommand _presetDeletedCommand;
        private ICommand _backClickedCommand;
        private ICommand _newPresetCommand;

        private ViperProduct ViperProduct { get; set; }
        private AudioPreset StreamPresetMode { get; set; }


        public StreamPresetViperMobileViewModel ()
        {
            PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();
        }

        public override async Task Start (Product product)
        {
            ViperProduct = product as ViperProduct;
            await base.Start(product);
        }

        private Option<AUDIO_PRESET_MODE> GetSelectedStreamPreset()
        {
            try
            {
                if (StreamPresetMode == null)
                    return null;

                if (StreamPresetMode.CustomEQ == null)
                {
                    return  PresetModeList.FirstOrDefault (spt => spt.Type == StreamPresetMode.Mode && !spt.IsTitle);
                }

                return PresetModeList.FirstOrDefault(spt => spt.Id == StreamPresetMode.CustomEQ.NameKey && !spt.IsTitle);
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        private AudioPreset GetAudioPreset()
        {
            if (ViperProduct == null)
                return null;

            if (OptionMode == null)
                return null;

            var allPresets = ViperProduct.AllStreamPresets;

            if (OptionMode.Type == AUDIO_PRESET_MODE.CUSTOM_EQ)
            {
                foreach (AudioPreset p in  allPresets)
                {
                    if (p.CustomEQ == null)
                        continue;

                    if (p.CustomEQ.NameKey == OptionMode.Id)
                    {
                        return p;
                    }
                }
            }

            return allPresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
        }

        private AudioPreset GetAudioPreset(byte id)
        {
            var allPresets = ViperProduct.AllStreamPresets;

            foreach (AudioPreset p in allPresets)
            {
                if (p.CustomEQ == null)
                    continue;

                if (p.CustomEQ.NameKey == id)
                {
                    return p;
                }
            }

            return null;
        }

        private void NewPresetClicked()
        {
           
            Device.BeginInvokeOnMainThread(async () => {

                ViperProduct.StartCustomEQStreamPresetCreationTransaction();
                await MobileNavigation.NavigateToAsync<CustomStreamPresetViperMobileViewModel, Product>(ViperProduct);
            });
        }

        private Option<AUDIO_PRESET_MODE> CreateStreamOption (AudioPreset preset)
        {
           return new Option<AUDIO_PRESET_MODE> {
                Type = preset.Mode,
               CanBeDeleted = preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ,
                Name = (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ) ? preset.CustomEQ.Name : Utilities.Utilities.LocalizedName(preset.Mode),
               Id = (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ) ? preset.CustomEQ.NameKey : (byte)0
            };
       }
        private void AddAllStreamPresets (List<AudioPreset> allStreamPresets)
        {
            PresetModeList.Add(CreateTitleCell(Localized.Standard));
            foreach (var preset in allStreamPresets)
            {
               Option<AUDIO_PRESET_MODE> streamPreset = CreateStreamOption(preset);
               Logger.D($"Preset: {preset}");
                PresetModeList.Add(streamPreset);
            }

            PresetModeList.LastOrDefault(x => !x.CanBeDeleted).IsLastItem = true;

        }

        private void AddNewAddesStreamPreset (List<AudioPreset> allStreamPresets)
        {
            
            foreach (var preset in allStreamPresets)
            {
                Option<AUDIO_PRESET_MODE> streamPreset = CreateStreamOption(preset);

                if (!PresetModeList.Contains(streamPreset))
                {
                    PresetModeList.Add(streamPreset);
                    break;
                }
            }
        }

        private void RemoveLastDeleteStreamPreset (List<AudioPreset> allStreamPresets)
        {
            foreach (var streamPreset in PresetModeList)
            {
               if( streamPreset.Type == AUDIO_PRESET_MODE.CUSTOM_EQ && allStreamPresets.FirstOrDefault(sp => (sp.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ && sp.CustomEQ.NameKey == streamPreset.Id))==null)
                {
                    PresetModeList.Remove(streamPreset);
                    break;
                }
            }

        }

        private void AddRemoveCustomEQTitleCell (List<AudioPreset> allGamePresets)
        {
            var hasCustomEQ = allGamePresets.Any(x => x.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ);

            if (hasCustomEQ)
            {

                PresetModeList.Where(x => x.IsLastItem && x.CanBeDeleted).All(x => x.IsLastItem = false);

                PresetModeList.LastOrDefault().IsLastItem = true;

                if(PresetModeList.Count (x => x.IsTitle) == 2)
                {
                    return;
                }
                Option<AUDIO_PRESET_MODE> optionCanBeDeleted = PresetModeList.FirstOrDefault(x => x.CanBeDeleted);
                if (optionCanBeDeleted != null)
                {
                    int index = PresetModeList.IndexOf(optionCanBeDeleted);
                    PresetModeList.Insert(index, CreateTitleCell("Custom EQ"));
                }

            }
            else
            {
                Option<AUDIO_PRESET_MODE> optionaLast = PresetModeList.LastOrDefault();
                if (!optionaLast.IsTitle)
                {
                    return;
                }
                PresetModeList.Remove(optionaLast);
            }
        }

        private Option<AUDIO_PRESET_MODE> CreateTitleCell(string name)
        {
            return new Option<AUDIO_PRESET_MODE> {
                Type = default(AUDIO_PRESET_MODE),
                IsTitle = true,
                CanBeDeleted = false,
                Name = name
            };
        }

        public void SetPresetModeList()
        {

            if (ViperProduct == null)
                    return;

                var AllStreamPresets = ViperProduct.AllStreamPresets;

                if(PresetModeList.Count == 0)
                {
                    AddAllStreamPresets(AllStreamPresets);
                }
                else
                {
                    if(OptionMode != null)
                        OptionMode.IsSelected = false;
                    AddNewAddesStreamPreset(AllStreamPresets);
                    RemoveLastDeleteStreamPreset(AllStreamPresets);
                }

                AddRemoveCustomEQTitleCell(AllStreamPresets);

            StreamPresetMode = ViperProduct.StreamPreset;

            Option<AUDIO_PRESET_MODE> selectedStreamPreset = GetSelectedStreamPreset();

            if (selectedStreamPreset == null)
                return;

            selectedStreamPreset.IsSelected = true;
            OptionMode = selectedStreamPreset;
            PresetMode =  OptionMode.Type;
            OptionMode.IsSelected = true;
           
        }

        public void OnPresetModeChanged (AUDIO_PRESET_MODE mode)
        {
            Logger.D($"OnStreamPresetModeChanged: {mode.String()}");
        }

        public void OnPresetModeChanged (Option<AUDIO_PRESET_MODE> mode)
        {
            OnPresetModeChanged(mode.Type);

            if (OptionMode == null)
                OptionMode = mode;

            OptionMode.IsSelected = false;

            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;

            StreamPresetMode = GetAudioPreset();
            ViperProduct.StreamPreset = StreamPresetMode;
           
        }

        public void OnPresetModeEdited (Option<AUDIO_PRESET_MODE> mode)
        {
            Logger.D($"OnStreamPresetModeDeleted: {mode.Name}");
            ViperProduct.RemoveCustomEQStreamPreset(GetAudioPreset(mode.Id));

            if (OptionMode != null && OptionMode.Id == mode.Id)
            {
                OptionMode = null;
            }

            SetPresetModeList();
        }

        public AUDIO_PRESET_MODE PresetMode { get; set; }

        public Option<AUDIO_PRESET_MODE> OptionMode
        {
            get { return _optionMode; }
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList
        {
            get { return _presetModeList; }
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public ICommand PresetClickedCommand =>
            (_presetClickedCommand ?? (_presetClickedCommand = new Command<Option<AUDIO_PRESET_MODE>>((args) => OnPresetModeChanged(args))));

        public ICommand PresetDeletedCommand =>
            (_presetDeletedCommand ?? (_presetDeletedCommand = new Command<Option<AUDIO_PRESET_MODE>>((args) => OnPresetModeEdited(args))));

        public ICommand BackClickedCommand =>
            (_backClickedCommand ?? (_backClickedCommand = new Command(() => MobileNavigation.GoBack())));

        public ICommand NewPresetCommand =>
            (_newPresetCommand ?? (_newPresetCommand = new Command(() => NewPresetClicked())));
    }
}
