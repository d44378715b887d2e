using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheel.S700v2
{
    public class HeadphoneWheelS700v2MobileViewModel : MobileProductViewModel, IPresetSettingsListener<S700V2_REMAPPABLE_ENCODER_FUNCTION>
    {
        private S700V2_REMAPPABLE_ENCODER_FUNCTION _presetMode;
        private Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> _optionMode;
        private ObservableCollection<Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>> _presetModeList;
        private DUAL_MODE _dualMode;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;
        protected S700v2Product S700v2Product { get; set; }

        public HeadphoneWheelS700v2MobileViewModel()
        {
            PresetModeList = new ObservableCollection<Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>>();
        }

        public override async Task Start(Product product)
        {
            S700v2Product = product as S700v2Product;
            SetPresetModeList();
            await base.Start(product);
        }
        
        private Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> GetSelectedMode()
        {
            return PresetModeList.FirstOrDefault(s => s.Type == PresetMode);
        }

        protected virtual List<S700V2_REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions()
        {
            switch (DualMode)
            {
                case DUAL_MODE.XBOX:
                    return ((S700v2XProduct)S700v2Product).AllRemappableEncoderFunctions;
                case DUAL_MODE.PLAYSTATION:
                    return S700v2Product.AllRemappableEncoderFunctions;
                default:
                    return null;
            }

        }

        protected virtual void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> newOption)
        {
        }

        protected Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> CreateOption(S700V2_REMAPPABLE_ENCODER_FUNCTION preset)
        {
            var option = new Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>();

            option.Type = preset;

            option.Name = Utilities.Utilities.LocalizedName(preset);

            return option;
        }

        public void SetPresetModeList()
        {
            if (S700v2Product == null) return;

            PresetModeList.Clear();
            foreach (var preset in AllRemappableEncoderFunctions())
            {
                var option = CreateOption(preset);
                PresetModeList.Add(option);

                Logger.D($@"Preset: {preset}");
            }

            PresetModeList.LastOrDefault().IsLastItem = true;

            var selected = GetSelectedMode();
            if (selected == null)
                return;

            selected.IsSelected = true;
            OptionMode = selected;
            PresetMode = OptionMode.Type;
        }

        public void OnPresetModeChanged(S700V2_REMAPPABLE_ENCODER_FUNCTION mode)
        {
            Logger.D($@"OnPresetModeChanged: {mode}");
        }

        public virtual void OnPresetModeChanged(Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> option)
        {
            if (option.Type == PresetMode)
                return;

            OnPresetModeChanged(option.Type);

            var previousOption = GetSelectedMode();
            if (previousOption != null)
                previousOption.IsSelected = false;
            PresetMode = option.Type;
            OptionMode = option;

            var newStatus = GetSelectedMode();
            newStatus.IsSelected = true;
            OnPresetModeChanged(DualMode, newStatus);
        }

        public void OnPresetModeEdited(Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> mode)
        {
        }

        public S700V2_REMAPPABLE_ENCODER_FUNCTION PresetMode
        {
            get => _presetMode;
            set
            {
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }
        }

        public Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public virtual bool IsQuick7 => false;
        public virtual string ConsoleText => string.Empty;

        public ObservableCollection<Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public virtual DUAL_MODE DualMode
        {
            get => _dualMode;
            set => _dualMode = value;
        }

        public virtual bool IsConsoleClicked { get; set; }

        public virtual bool IsPCClicked { get; set; }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
        {
            NavigateToPreviousScreen();
        }));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<S700V2_REMAPPABLE_ENCODER_FUNCTION>>((args) =>
        {
            OnPresetModeChanged(args);
        }));

        public virtual ICommand ConsoleClickedCommand => null;

        public virtual ICommand PCClickedCommand => null;
    }
}
