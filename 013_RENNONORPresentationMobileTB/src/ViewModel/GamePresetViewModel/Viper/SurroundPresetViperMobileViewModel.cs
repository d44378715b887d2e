using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper
{
   /// <summary>
   /// The PlayStation amplifier's surround mode screen: game, movie, music or stereo. A tap selects
   /// the mode on the amplifier; a mode the amplifier reports moves the selection.
   /// </summary>
   public class SurroundPresetViperMobileViewModel : MobileProductViewModel, IPresetSettingsListener<SURROUND_PRESET_MODE>
   {
      private ObservableCollection<Option<SURROUND_PRESET_MODE>> _surroundPresetModeList;
      public SURROUND_PRESET_MODE PresetMode { get => ViperPProduct.SurroundPresetMode; set { ViperPProduct.SurroundPresetMode = value; OnPropertyChanged(nameof(PresetMode)); } }
      public Option<SURROUND_PRESET_MODE> OptionMode { get; set; }
      public ObservableCollection<Option<SURROUND_PRESET_MODE>> PresetModeList { get => this._surroundPresetModeList; set { this._surroundPresetModeList = value; OnPropertyChanged(nameof(PresetModeList)); } }
      private ViperPProduct ViperPProduct { get; set; }

      private ICommand _presetClickedCommand;
      public ICommand PresetClickedCommand => this._presetClickedCommand
         ?? (this._presetClickedCommand = new Command<Option<SURROUND_PRESET_MODE>>((args) => OnPresetModeChanged(args)));

      private ICommand _backClickedCommand;
      public ICommand BackClickedCommand => this._backClickedCommand
         ?? (this._backClickedCommand = new Command(() => MobileNavigation.GoBack()));

      public SurroundPresetViperMobileViewModel()
      {
         this.PresetModeList = new ObservableCollection<Option<SURROUND_PRESET_MODE>>();
      }

      public override async Task Start(Product product)
      {
         this.ViperPProduct = product as ViperPProduct;
         ViperPProduct.PSettingsListener = this;
         if(this.PresetModeList.Count == 0)
         {
            SetPresetModeList();
         }

         await base.Start(product);
      }

      private Option<SURROUND_PRESET_MODE> GetSelectedSurroundPresetMode()
      {
         return this.PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
      }

      public Option<SURROUND_PRESET_MODE> GetSurroundPresetMode(SURROUND_PRESET_MODE mode)
      {
         return this.PresetModeList.FirstOrDefault(s => s.Type == mode);
      }

      public void SetPresetModeList()
      {
         this.PresetModeList.Clear();
         this.PresetModeList.Add(new Option<SURROUND_PRESET_MODE>()
         {
            Name = Localized.Game,
            Type = SURROUND_PRESET_MODE.GAME,
         });
         this.PresetModeList.Add(new Option<SURROUND_PRESET_MODE>()
         {
            Name = Localized.Movie,
            Type = SURROUND_PRESET_MODE.MOVIE,
         });
         this.PresetModeList.Add(new Option<SURROUND_PRESET_MODE>()
         {
            Name = Localized.Music,
            Type = SURROUND_PRESET_MODE.MUSIC,
         });
         this.PresetModeList.Add(new Option<SURROUND_PRESET_MODE>()
         {
            Name = Localized.Stereo,
            Type = SURROUND_PRESET_MODE.STEREO,
            IsLastItem = true,
         });
         var selectedOption = GetSelectedSurroundPresetMode();
         if (selectedOption == null)
         {
            return;
         }
         selectedOption.IsSelected = true;
         OptionMode = selectedOption;
      }

      public void OnPresetModeChanged(SURROUND_PRESET_MODE mode)
      {
         Logger.D("OnSurroundPresetModeChanged: " + mode.String());
         // The amplifier reports the mode it now uses: the selection follows it.
         var reportedOption = GetSurroundPresetMode(mode);
         if (reportedOption == null)
         {
            return;
         }
         foreach (var option in this.PresetModeList)
         {
            option.IsSelected = false;
         }
         reportedOption.IsSelected = true;
         OptionMode = reportedOption;
      }

      public void OnPresetModeChanged(Option<SURROUND_PRESET_MODE> option)
      {
         if(option.Type == PresetMode)
         {
            return;
         }
         OnPresetModeChanged(option.Type);
         GetSelectedSurroundPresetMode().IsSelected = false;
         PresetMode = option.Type;
         OptionMode = option;
         GetSelectedSurroundPresetMode().IsSelected = true;
      }

      public void OnPresetModeDeleted(Option<SURROUND_PRESET_MODE> mode)
      {
      }

      /// <summary>
      /// The four surround modes are fixed: none can be edited or deleted.
      /// </summary>
      public void OnPresetModeEdited(Option<SURROUND_PRESET_MODE> mode)
      {
         OnPresetModeDeleted(mode);
      }
   }
}
