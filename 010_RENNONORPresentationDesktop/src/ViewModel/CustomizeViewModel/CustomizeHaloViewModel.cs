using System;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;

namespace RENNONOR.Presentation.Desktop.ViewModel.CustomizeViewModel
{
    /// <summary>
    /// Customize tab of the Halo home: auto shut-off, voice prompt and tone levels, and the wheel
    /// and button functions in PC and console mode. The home screen fills the values from the
    /// headset's reports (through ICustomize); the drop-downs write a pick through their actions and
    /// the two sliders through their ValueChanged commands.
    /// </summary>
    public abstract class CustomizeHaloViewModel : BindableObject, ILifecycleObject
    {
        float _tonesLevel;
        float _voicePromptsLevel;

        ICommand _sliderToneValueChanged;
        ICommand _sliderVoicePromptsValueChanged;

        protected HaloProduct HaloProduct { get; set; }

        public ICustomize ICustomize { get; set; }

        public IModeListener<AUTO_SHUTOFF_TIME> AutoShutOffPresetsAction { get; set; }
        public IModeListener<REMAPPABLE_ENCODER_FUNCTION> PCWheelPresetAction { get; set; }
        public IModeListener<REMAPPABLE_BUTTON_FUNCTION> PCModePresetAction { get; set; }
        public IModeListener<REMAPPABLE_ENCODER_FUNCTION> ConsoleWheelPresetAction { get; set; }
        public IModeListener<REMAPPABLE_BUTTON_FUNCTION> ConsoleModePresetAction { get; set; }

        /// <summary>
        /// The actions must be assigned before Start; each builds its list from the product.
        /// </summary>
        public virtual void Start(Product product)
        {
            HaloProduct = product as HaloProduct;

            AutoShutOffPresetsAction?.Start(product);
            PCWheelPresetAction?.Start(product);
            PCModePresetAction?.Start(product);
            ConsoleWheelPresetAction?.Start(product);
            ConsoleModePresetAction?.Start(product);

            AutoShutOffPresetsAction?.SetFunctionList();
            PCWheelPresetAction?.SetFunctionList();
            PCModePresetAction?.SetFunctionList();
            ConsoleWheelPresetAction?.SetFunctionList();
            ConsoleModePresetAction?.SetFunctionList();

            AutoShutOffPresetsAction?.InitFunctionMode();
            PCWheelPresetAction?.InitFunctionMode();
            PCModePresetAction?.InitFunctionMode();
            ConsoleWheelPresetAction?.InitFunctionMode();
            ConsoleModePresetAction?.InitFunctionMode();

            OnAppearing();
        }

        /// <summary>
        /// Asks the home screen (ICustomize) to show the product's current values.
        /// </summary>
        public virtual void OnAppearing()
        {
            if (HaloProduct == null)
            {
                return;
            }

            ICustomize?.OnAutoShutoffTimeChanged(HaloProduct.AutoShutoffTime);
            ICustomize?.OnVoicePromptsLevelChanged(HaloProduct.VoicePromptsLevel);
            ICustomize?.OnTonesLevelChanged(HaloProduct.TonesLevel);
            ICustomize?.OnPCModeRemappableEncoderFunctionChanged(HaloProduct.PCModeRemappableEncoderFunction);
            ICustomize?.OnPCModeRemappableButtonFunctionChanged(HaloProduct.PCModeRemappableButtonFunction);
            ICustomize?.OnConsoleModeRemappableEncoderFunctionChanged(HaloProduct.ConsoleModeRemappableEncoderFunction);
            ICustomize?.OnConsoleModeRemappableButtonFunctionChanged(HaloProduct.ConsoleModeRemappableButtonFunction);

            AutoShutOffPresetsAction?.OnAppearing();
            PCWheelPresetAction?.OnAppearing();
            PCModePresetAction?.OnAppearing();
            ConsoleWheelPresetAction?.OnAppearing();
            ConsoleModePresetAction?.OnAppearing();
        }

        public virtual void OnDisappearing()
        {
            AutoShutOffPresetsAction?.OnDisappearing();
            PCWheelPresetAction?.OnDisappearing();
            PCModePresetAction?.OnDisappearing();
            ConsoleWheelPresetAction?.OnDisappearing();
            ConsoleModePresetAction?.OnDisappearing();
        }

        public float TonesLevel
        {
            get { return _tonesLevel; }
            set { _tonesLevel = value; OnPropertyChanged(); }
        }

        public float VoicePromptsLevel
        {
            get { return _voicePromptsLevel; }
            set { _voicePromptsLevel = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Takes the slider's value (a float from 0 to 1) and writes it to the product's tones level.
        /// </summary>
        public ICommand SliderToneValueChanged =>
            _sliderToneValueChanged ?? (_sliderToneValueChanged = new Command((value) =>
            {
                if (HaloProduct == null)
                    return;

                HaloProduct.TonesLevel = Convert.ToSingle(value);
            }));

        public ICommand SliderVoicePromptsValueChanged =>
            _sliderVoicePromptsValueChanged ?? (_sliderVoicePromptsValueChanged = new Command((value) =>
            {
                if (HaloProduct == null)
                    return;

                HaloProduct.VoicePromptsLevel = Convert.ToSingle(value);
            }));
    }
}
