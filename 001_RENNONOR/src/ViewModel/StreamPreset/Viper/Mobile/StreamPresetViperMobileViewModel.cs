using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Products;
using RENNONOR.Products.Viper;
using RENNONOR.Products.Viper.Listeners;
using RENNONOR.Resources.Localization;
using RENNONOR.Utilities;
using Xamarin.Forms;

namespace RENNONOR.ViewModel.StreamPreset.Viper.Mobile
{
   public class StreamPresetViperMobileViewModel : ProductViewModel, IViperPresetSettingsListener<AUDIO_PRESET_MODE>
   {
      private Option<AUDIO_PRESET_MODE> _optionMode;
      private ObservableCollection<Option<AUDIO_PRESET_MODE>> _presetModeList;

      private ViperProduct ViperProduct { get; set; }

      private AudioPreset StreamPresetMode { get; set; }
      public AUDIO_PRESET_MODE PresetMode { get; set; }

      public Option<AUDIO_PRESET_MODE> OptionMode { get => this._optionMode; set { this._optionMode = value; OnPropertyChanged(nameof(OptionMode)); } }
      public ObservableCollection<Option<AUDIO_PRESET_MODE>> PresetModeList { get => this._presetModeList; set { this._presetModeList = value; OnPropertyChanged(nameof(PresetModeList)); } }

      private ICommand _presetClickedCommand;
      public ICommand PresetClickedCommand => this._presetClickedCommand
         ?? (this._presetClickedCommand = new Command<Option<AUDIO_PRESET_MODE>>((args) => OnPresetModeChanged(args)));

      private ICommand _presetDeletedCommand;
      public ICommand PresetDeletedCommand => this._presetDeletedCommand
         ?? (this._presetDeletedCommand = new Command<Option<AUDIO_PRESET_MODE>>((args) => OnPresetModeDeleted(args)));

      private ICommand _backClickedCommand = null;
      public ICommand BackClickedCommand => this._backClickedCommand
         ?? (this._backClickedCommand = new Command(() => Navigation.GoBack()));

      private ICommand _newPresetCommand = null;
      public ICommand NewPresetCommand => this._newPresetCommand
         ?? (this._newPresetCommand = new Command(() => NewPresetClicked()));

      public StreamPresetViperMobileViewModel()
      {
         PresetModeList = new ObservableCollection<Option<AUDIO_PRESET_MODE>>();
      }

      public override async Task Start(Product product)
      {
         ViperProduct = product as ViperProduct;
         if (PresetModeList.Count == 0)
         {
            SetPresetModeList();
         }
         await base.Start(product);
      }

      private Option<AUDIO_PRESET_MODE> GetSelectedStreamPreset()
      {
         try
         {
            if (StreamPresetMode == null)
            {
               return null;
            }
            if (StreamPresetMode.CustomEQ == null)
            {
               // standard preset modes
               return PresetModeList.FirstOrDefault(spt => spt.Type == StreamPresetMode.Mode);
            }
            // custom stream preset
            return PresetModeList.FirstOrDefault(spt => spt.Id == StreamPresetMode.CustomEQ.NameKey);
         }
         catch (NullReferenceException)
         {
            return null;
         }
      }

      private AudioPreset GetAudioPreset()
      {
         if (ViperProduct == null)
         {
            return null;
         }
         if (OptionMode == null)
         {
            return null;
         }
         // it is a custom stream preset
         if (OptionMode.Type == AUDIO_PRESET_MODE.CUSTOM_EQ)
         {
            foreach (var preset in ViperProduct.AllStreamPresets)
            {
               if (preset.CustomEQ == null)
               {
                  continue;
               }
               if (preset.CustomEQ.NameKey == OptionMode.Id)
               {
                  return preset;
               }
            }
         }
         return ViperProduct.AllStreamPresets.FirstOrDefault(gp => gp.Mode == OptionMode.Type);
      }

      private AudioPreset GetAudioPreset(byte id)
      {
         foreach (var preset in ViperProduct.AllStreamPresets)
         {
            if (preset.CustomEQ == null)
            {
               continue;
            }
            if (preset.CustomEQ.NameKey == id)
            {
               return preset;
            }
         }

         return null;
      }

      private void NewPresetClicked()
      {
         Device.BeginInvokeOnMainThread(async () =>
         {
            ViperProduct.StartCustomEQStreamPresetCreationTransaction();
            await Navigation.NavigateToAsync<CustomStreamPreset.Viper.Mobile.CustomStreamPresetViperMobileViewModel, Product>(ViperProduct);
         });
      }

      public void SetPresetModeList()
      {
         if (ViperProduct == null)
         {
            return;
         }
         PresetModeList.Clear();
         foreach (var preset in ViperProduct.AllStreamPresets)
         {
            var thisPreset = new Option<AUDIO_PRESET_MODE>
            {
               Type = preset.Mode,
               CanBeDeleted = preset.Mode == Products.AUDIO_PRESET_MODE.CUSTOM_EQ,
               Name = preset.Mode == Products.AUDIO_PRESET_MODE.CUSTOM_EQ ? preset.CustomEQ.Name : preset.Mode.LocalizedName(),
               Id = preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ ? preset.CustomEQ.NameKey : (Byte)0
            };
            PresetModeList.Add(thisPreset);
            Logger.D($"Preset: {preset}");
         }

         StreamPresetMode = ViperProduct.StreamPreset;
         var optionMode = GetSelectedStreamPreset();
         if(optionMode == null)
         {
            return;
         }
         optionMode.IsSelected = true;
         OptionMode = optionMode;
         PresetMode = OptionMode.Type;
         OptionMode.IsSelected = true;
      }

      public void OnPresetModeChanged(AUDIO_PRESET_MODE mode)
      {
         Logger.D("OnStreamPresetModeChanged: " + mode.String());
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

         StreamPresetMode = GetAudioPreset();
         ViperProduct.StreamPreset = StreamPresetMode;
      }

      public void OnPresetModeDeleted(Option<AUDIO_PRESET_MODE> mode)
      {
         Logger.D("OnStreamPresetModeDeleted: " + mode.Name);
         ViperProduct.RemoveCustomEQStreamPreset(GetAudioPreset(mode.Id));
         if(OptionMode.Id == mode.Id)
         {
            OptionMode = null;
            StreamPresetMode = null;
         }
         SetPresetModeList();
      }
   }
}
