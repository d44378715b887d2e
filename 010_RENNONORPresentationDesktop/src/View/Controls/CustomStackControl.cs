/*
 * A StackLayout that only adds a bindable TooltipText string, two-way by default and empty until
 * set; none of the code here reads it.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class CustomStackControl : StackLayout
    {
        public static readonly BindableProperty TooltipTextProperty = BindableProperty.Create("TooltipText", typeof(string), typeof(CustomStackControl), string.Empty, BindingMode.TwoWay);

        public string TooltipText
        {
            get
            {
                return (string)GetValue(TooltipTextProperty);
            }
            set
            {
                SetValue(TooltipTextProperty, value);
            }
        }
    }
}
