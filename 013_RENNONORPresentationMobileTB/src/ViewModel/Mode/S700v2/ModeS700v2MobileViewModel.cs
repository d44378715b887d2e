using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.Mode.S700v2
{
    public class ModeS700v2MobileViewModel :
            MobileProductViewModel,
            IPresetSettingsListener<S700V2_REMAPPABLE_BUTTON_FUNCTION>
    {
        private S700V2_REMAPPABLE_BUTTON_FUNCTION _presetMode;
        private Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> _optionMode;
        private ObservableCollection<Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>> _presetModeList;
        private DUAL_MODE _dualMode;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        protected S700v2Product S700v2Product { get; set; }

        public ModeS700v2MobileViewModel()
        {
            PresetModeList = new ObservableCollection<Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>>();
        }

        public override async Task Start(Product product)
        {
            S700v2Product = product as S700v2Product;
            SetPresetModeList();
            await base.Start(product);
        }

        private Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> GetSelectedMode()
        {
            return  PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
        }

        protected virtual List<S700V2_REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions()
        {
            switch (DualMode)
            {
                case DUAL_MODE.XBOX:
                    return ((S700v2XProduct)S700v2Product).AllRemappableButtonFunctions;

                case DUAL_MODE.PLAYSTATION:
                    return S700v2Product.AllRemappableButtonFunctions;
            }

            return null;
        }

        protected virtual void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
        }

        protected virtual Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> CreateOption(S700V2_REMAPPABLE_BUTTON_FUNCTION preset)
        {
            return new Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>
            {
                Type = preset,
                Name = preset.LocalizedName()
            };
        }

        public void SetPresetModeList()
        {
            if (S700v2Product == null)
                return;

            PresetModeList.Clear();

            var AllRemappableButtonFunctions = this.AllRemappableButtonFunctions();

            foreach (var preset in AllRemappableButtonFunctions)
            {
                Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption = CreateOption(preset);
                PresetModeList.Add(newOption);
                Logger.D($"Preset: {preset}");
            }

            PresetModeList.LastOrDefault().IsLastItem = true;

            var option = GetSelectedMode();
            if (option == null)
                return;

            option.IsSelected = true;
            OptionMode = option;
            PresetMode = OptionMode.Type;
        }

        public void OnPresetModeChanged(S700V2_REMAPPABLE_BUTTON_FUNCTION mode)
        {
            Logger.D($"OnPresetModeChanged: {mode}");
        }

        public void OnPresetModeChanged(Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> option)
        {
            if (option.Type == PresetMode)
                return;

            OnPresetModeChanged(option.Type);

            var previousOption = GetSelectedMode();
            if (previousOption != null)
                previousOption.IsSelected = false;
            PresetMode = option.Type;
            OptionMode = option;
            var newOption = GetSelectedMode();
            newOption.IsSelected = true;

            OnPresetModeChanged(DualMode, newOption);


        }

        public void OnPresetModeEdited(Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> mode)
        {
        }

        public S700V2_REMAPPABLE_BUTTON_FUNCTION PresetMode 
        { 
            get { return _presetMode; }
            set 
            {
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }

        }

        public Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> OptionMode
        {
            get { return _optionMode; }
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public virtual bool IsQuick7 => false;

        public virtual string ConsoleText => string.Empty;

        public ObservableCollection<Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>> PresetModeList
        {
            get { return _presetModeList; }
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public virtual DUAL_MODE DualMode 
        {
            get { return _dualMode; }
            set { _dualMode = value; }
        
        }

        public virtual bool IsConsoleClicked { get; set; }
        public virtual bool IsPCClicked { get; set; }

        public ICommand BackClickedCommand =>
            (_backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen())));

        public ICommand PresetClickedCommand =>
           (_presetClickedCommand ?? (_presetClickedCommand = new Command<Option<S700V2_REMAPPABLE_BUTTON_FUNCTION>>((args) => OnPresetModeChanged(args))));

        public virtual ICommand ConsoleClickedCommand => null;

        public virtual ICommand PCClickedCommand => null;

    }


}
