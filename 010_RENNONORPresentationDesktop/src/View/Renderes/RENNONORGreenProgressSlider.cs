using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Renderes
{
    /// <summary>
    /// Slider drawn as a green progress bar (the master volume). The desktop renderer gives the
    /// native slider the range MinValue..MaxValue and hides its knob unless IsKnobVisible.
    /// </summary>
    public class RENNONORGreenProgressSlider : Slider
    {
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
            nameof(MinValue), typeof(double), typeof(RENNONORGreenProgressSlider), 0d, BindingMode.OneWay);

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue), typeof(double), typeof(RENNONORGreenProgressSlider), 1d, BindingMode.OneWay);

        public static readonly BindableProperty IsKnobVisibleProperty = BindableProperty.Create(
            nameof(IsKnobVisible), typeof(bool), typeof(RENNONORGreenProgressSlider), true, BindingMode.OneWay);

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public bool IsKnobVisible
        {
            get => (bool)GetValue(IsKnobVisibleProperty);
            set => SetValue(IsKnobVisibleProperty, value);
        }
    }
}
