using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Renderes
{
    /// <summary>
    /// Entry with the extras the desktop renderer reads: a tooltip, a background colour for the
    /// native text box, and a numbers-only input filter (applied by the renderer).
    /// </summary>
    public class RENNONOREntry : Entry
    {
        /// <summary>
        /// Empty means no tooltip.
        /// </summary>
        public static readonly BindableProperty TooltipTextProperty = BindableProperty.Create(
            nameof(TooltipText), typeof(string), typeof(RENNONOREntry), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// True lets only digits and a decimal separator be typed.
        /// </summary>
        public static readonly BindableProperty OnlyNumbersProperty = BindableProperty.Create(
            nameof(OnlyNumbers), typeof(bool), typeof(RENNONOREntry), false, BindingMode.OneWay);

        /// <summary>
        /// Background of the native text box; transparent lets the surrounding frame show.
        /// </summary>
        public static readonly BindableProperty BgroundColorProperty = BindableProperty.Create(
            nameof(BgroundColor), typeof(Color), typeof(RENNONOREntry), Color.Transparent, BindingMode.OneWay);

        public string TooltipText
        {
            get => (string)GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }

        public bool OnlyNumbers
        {
            get => (bool)GetValue(OnlyNumbersProperty);
            set => SetValue(OnlyNumbersProperty, value);
        }

        public Color BgroundColor
        {
            get => (Color)GetValue(BgroundColorProperty);
            set => SetValue(BgroundColorProperty, value);
        }
    }
}
