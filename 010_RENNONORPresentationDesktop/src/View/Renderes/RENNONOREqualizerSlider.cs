using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Renderes
{
    /// <summary>
    /// Slider of an equalizer band. The desktop renderer gives the native slider the range
    /// MinValue..MaxValue and the Equalizer_Slider style when it is attached.
    /// </summary>
    public class RENNONOREqualizerSlider : Slider
    {
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
            nameof(MinValue), typeof(double), typeof(RENNONOREqualizerSlider), -1d, BindingMode.OneWay);

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue), typeof(double), typeof(RENNONOREqualizerSlider), 1d, BindingMode.OneWay);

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
    }
}
