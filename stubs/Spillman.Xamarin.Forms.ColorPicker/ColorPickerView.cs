// Stand-in for Spillman.Xamarin.Forms.ColorPicker.ColorPickerView (the package is not served here): the
// picker's view, whose BindingContext is a ColorPickerViewModel, as RENNONOR's XAML sets it. The
// package draws a hue/saturation/luminosity wheel the user drags over; with no platform to draw or touch,
// this view shows the chosen colour as a swatch, and SelectColor stands in for the user's pick: it sets
// the view model's Color, as a drag on the wheel would.
using Xamarin.Forms;

namespace Spillman.Xamarin.Forms.ColorPicker
{
    public class ColorPickerView : ContentView
    {
        private readonly BoxView _swatch = new BoxView();

        public ColorPickerView()
        {
            _swatch.SetBinding(BoxView.ColorProperty, nameof(ColorPickerViewModel.Color));
            Content = _swatch;
        }

        /// <summary>
        /// The view model the picker edits (its BindingContext).
        /// </summary>
        public ColorPickerViewModel ViewModel => BindingContext as ColorPickerViewModel;

        /// <summary>
        /// Picks a colour, as the user's touch on the wheel would.
        /// </summary>
        public void SelectColor(Color color)
        {
            if (ViewModel != null)
            {
                ViewModel.Color = color;
            }
        }
    }
}
