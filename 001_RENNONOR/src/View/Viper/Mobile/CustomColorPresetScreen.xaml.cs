/*
 * Passes each color reported by a color picker's view model to the page's bound view model as an
 * LED color change.
 */
using System.ComponentModel;

using Spillman.Xamarin.Forms.ColorPicker;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomColorPresetScreen : ContentPage
    {
        /// <summary>
        /// Re-read from BindingContext on every access; null when the context is unset or another
        /// type.
        /// </summary>
        private RENNONOR.ViewModel.CustomColorPreset.Viper.Mobile.CustomColorPresetViperMobileViewModel _viperVM => BindingContext as RENNONOR.ViewModel.CustomColorPreset.Viper.Mobile.CustomColorPresetViperMobileViewModel;

        public CustomColorPresetScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ignores e.PropertyName, so any property notification resends the current color.
        /// </summary>
        private void ColorPickerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_viperVM == null)
            {
                return;
            }

            Color color = (sender as ColorPickerViewModel).Color;
            _viperVM.OnLEDColorChanged(color);
        }
    }
}
