/*
 * Extends the Xamarin.Forms button with a bindable string property for tooltip text.
 */
namespace RENNONOR.Presentation.Desktop.View.Controls.ButtonControls
{
    public class CustomButton : Xamarin.Forms.Button
    {
        /// <summary>
        /// Registered as "TooltipText" with an empty-string default, so an unset button reads ""
        /// rather than null; OneWay means bindings flow from source to button only.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty TooltipTextProperty = Xamarin.Forms.BindableProperty.Create(
                                                                                   "TooltipText",
                                                                                   typeof(string),
                                                                                   typeof(CustomButton),
                                                                                   string.Empty,
                                                                                   Xamarin.Forms.BindingMode.OneWay);

        /// <summary>
        /// Reads and writes go through the bindable property store rather than a backing field, so
        /// bindings and styles see the same value.
        /// </summary>
        public string TooltipText
        {
            get { return (string)GetValue(TooltipTextProperty); }
            set { SetValue(TooltipTextProperty, value); }
        }
    }
}
