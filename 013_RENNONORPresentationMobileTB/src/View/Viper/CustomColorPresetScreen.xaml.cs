/*
 * Forwards the color from a color picker's view model to the bound Viper view model's LED color
 * handler whenever the picker raises a property change.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using Spillman.Xamarin.Forms.ColorPicker;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomColorPreset.Viper;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    public partial class CustomColorPresetScreen : ContentPage
    {
        /// <summary>
        /// Re-reads BindingContext on each access, so it is null until a matching view model is
        /// bound.
        /// </summary>
        private CustomColorPresetViperMobileViewModel _viperVM => BindingContext as CustomColorPresetViperMobileViewModel;

        public CustomColorPresetScreen()
        {
            InitializeComponent();
        }

        private void ColorPickerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Picker changes arriving before binding are dropped.
            if (_viperVM == null)
                return;
            var viewModel = sender as ColorPickerViewModel;
            // Runs for any property change, since e.PropertyName is not checked.
            var selectedColor = viewModel.Color;

            _viperVM.OnLEDColorChanged(selectedColor);
        }
    }
}
