using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Services.Navigation;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomColorPreset.Viper;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.LedColor.Viper
{
    public class LedColorViperMobileViewModel : MobileProductViewModel, IPresetSettingsListener<RENNONOR.Core.Products.Viper.LEDColor>
    {
        private ViperProduct ViperProduct { get; set; }

        private LEDColor _presetMode;
        private Option<LEDColor> _optionMode;
        private ObservableCollection<Option<LEDColor>> _presetModeList;
        private ICommand _presetClickedCommand;
        private ICommand _presetDeletedCommand;
        private ICommand _backClickedCommand;
        private ICommand _newPresetCommand;

        private const int MaxTitles = 2;

        public LEDColor PresetMode
        {
            get { return _presetMode; }
            set
            {
                _presetMode = value;
                OnPropertyChanged("PresetMode");
            }
        }

        public Option<LEDColor> OptionMode
        {
            get { return _optionMode; }
            set
            {
                _optionMode = value;
                OnPropertyChanged("OptionMode");
            }
        }

        public ObservableCollection<Option<LEDColor>> PresetModeList
        {
            get { return _presetModeList; }
            set
            {
                _presetModeList = value;
                OnPropertyChanged("PresetModeList");
            }
        }

        public ICommand PresetClickedCommand
        {
            get
            {
                return _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<LEDColor>>((args) =>
                    {
                        OnPresetModeChanged(args);
                    }));
            }
        }

        public ICommand PresetDeletedCommand
        {
            get
            {
                return _presetDeletedCommand ?? (_presetDeletedCommand = new Command<Option<LEDColor>>((args) =>
                    {
                        OnPresetModeEdited(args);
                    }));
            }
        }

        public ICommand BackClickedCommand
        {
            get
            {
                return _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                    {
                        MobileNavigation.GoBack();
                    }));
            }
        }
        public ICommand NewPresetCommand
        {
            get
            {
                return _newPresetCommand ?? (_newPresetCommand = new Command(() =>
                    {
                        NewPresectClicked();
                    }));
            }
        }

        public LedColorViperMobileViewModel()
        {
            PresetModeList = new ObservableCollection<Option<LEDColor>>();
        }

        public override async Task Start(Product product)
        {
            ViperProduct = product as ViperProduct;
            await base.Start(product);
        }

        private Option<LEDColor> GetSelectedLedColorPreset()
        {
            if(PresetMode == null)
                return null;
            if (PresetModeList.Count == 0)
                return null;

            if (PresetModeList.Count == 1)
                return PresetModeList.First();

            return PresetModeList.FirstOrDefault(pm => pm.Id == PresetMode.NameKey && !pm.IsTitle);
        }

        private void NewPresectClicked()
        {
            Device.BeginInvokeOnMainThread(async () =>
                {
                    ViperProduct.StartLEDColorCreationTransaction(); 
                    await MobileNavigation.NavigateToAsync<CustomColorPresetViperMobileViewModel, Core.Products.Product>(ViperProduct);
                });
        }

        private void AddAllLedColors(System.Collections.Generic.List<LEDColor> allLedColors)
        {
            PresetModeList.Add(CreateTitleCell(Localized.Standard));
            foreach (var ledColor in allLedColors)
            {
                var option = CreateLedColorOption(ledColor);
                Logger.D($"Color: {ledColor}");
                PresetModeList.Add(option);
            }

            //Setting last option 
            var lastOption = PresetModeList.LastOrDefault(x => !x.CanBeDeleted);
            lastOption.IsLastItem = true;
        }

        private void RemoveLastDeleteColor(System.Collections.Generic.List<LEDColor> allLedColors)
        {
            foreach(var ledColor in PresetModeList)
            {
                var allLedColor = allLedColors.FirstOrDefault(lc => lc.NameKey == ledColor.Id);
                if (allLedColor == null)
                {
                    PresetModeList.Remove(ledColor);
                    break;
                }
            }
        }

        private Option<LEDColor> CreateLedColorOption(LEDColor ledColor)
        {
            return new Option<LEDColor>()
            {
                Type = ledColor,
                Name = ledColor.Name,
                Id = ledColor.NameKey,
                CanBeDeleted = ViperProduct.DefaultLEDColor.Name == ledColor.Name ? false : true
            };
        }

        private void AddNewAddedColor(System.Collections.Generic.List<LEDColor> allLedColors)
        {
            foreach (var ledColor in allLedColors)
            {
                var option = CreateLedColorOption(ledColor);
                if (!PresetModeList.Contains(option))
                {
                    PresetModeList.Add(option);
                    break;
                }
            }
        }

        private void AddRemoveCustomColorTitleCell(System.Collections.Generic.List<LEDColor> allLedColors)
        {
            // has a custom color
            if (allLedColors.Any(x => ViperProduct.DefaultLEDColor.Name != x.Name))
            {
                PresetModeList.Where(x => x.IsLastItem && x.CanBeDeleted).All(x => x.IsLastItem = false);
                PresetModeList.LastOrDefault().IsLastItem = true;


                //Setting titlecell
                if (PresetModeList.Count(x => x.IsTitle) == MaxTitles)
                    return;

                var item = PresetModeList.FirstOrDefault(x => x.CanBeDeleted);
                if (item != null)
                {
                    var position = PresetModeList.IndexOf(item);
                    PresetModeList.Insert(position, CreateTitleCell("Custom Color"));
                }

            }
            else // hasn't a custom color
            {
                //Remove title if it is there
                var item = PresetModeList.LastOrDefault();
                if(item.IsTitle)
                    PresetModeList.Remove(item);
            }
        }

        private Option<LEDColor> CreateTitleCell(string name)
        {
            return new Option<LEDColor>()
            {
                Type = ViperProduct.DefaultLEDColor,
                IsTitle = true,
                CanBeDeleted = false,
                Name = name
            };
        }

        public void SetPresetModeList()
        {
            if (ViperProduct == null)
                return;
            var allLedColors = ViperProduct.AllLEDColors;
            if(PresetModeList.Count == 0)
            {
                AddAllLedColors(allLedColors);

            }
            else
            {
                if (OptionMode != null)
                    OptionMode.IsSelected = false;
                
                AddNewAddedColor(allLedColors);
                RemoveLastDeleteColor(allLedColors);
            }

            AddRemoveCustomColorTitleCell(allLedColors);

            //Setting Preset Stuffs
            PresetMode = ViperProduct.LEDColor;
            var selectedOption = GetSelectedLedColorPreset();
            if (selectedOption == null)
                return;
            
            selectedOption.IsSelected = true;
            OptionMode = selectedOption;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged(LEDColor mode)
        {
            Logger.D($"OnLedColorPresetModeChanged: {mode.Name}");
        }

        public void OnPresetModeChanged(Option<LEDColor> mode)
        {
            OnPresetModeChanged(mode.Type);
            if (OptionMode == null)
            {
                OptionMode = mode;
            }
            else
            {
                OptionMode.IsSelected = false;
            }

            OptionMode = mode;
            PresetMode = mode.Type;
            OptionMode.IsSelected = true;
            ViperProduct.LEDColor = PresetMode;
        }

        public void OnPresetModeEdited(Option<LEDColor> mode)
        {
            Logger.D($"OnLedColorPresetModeDeleted: {mode.Name}");
            ViperProduct.RemoveLEDColor(mode.Type);
            if (OptionMode != null && OptionMode.Id == mode.Id)
            {
                OptionMode = null;
            }
            SetPresetModeList();
        }
    }
}
