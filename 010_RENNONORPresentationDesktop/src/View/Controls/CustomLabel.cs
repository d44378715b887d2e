/*
 * A Label with its own bindable TextAlignment of type CustomTextAlignment, defaulting to Left. The
 * class only stores the value. Unlike the Xamarin.Forms TextAlignment, the enum also offers
 * Justify.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class CustomLabel : Label
    {
        public enum CustomTextAlignment
        {
            Left,
            Right,
            Center,
            Justify
        }

        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(CustomTextAlignment), typeof(CustomLabel), CustomTextAlignment.Left);

        public CustomTextAlignment TextAlignment
        {
            get
            {
                return (CustomTextAlignment)GetValue(TextAlignmentProperty);
            }
            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }
    }
}
