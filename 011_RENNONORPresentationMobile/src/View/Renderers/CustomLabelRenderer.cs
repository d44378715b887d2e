using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Renderers
{
    /// <summary>
    /// A Label whose text the platform renderer (008 RENNONORCustomLabelRenderer) can justify:
    /// with JustifyText true the lines are spread to the full width, as in the Halo functions
    /// tooltip.
    /// </summary>
    public class CustomLabelRenderer : Label
    {
        public static readonly BindableProperty JustifyTextProperty =
            BindableProperty.Create(nameof(JustifyText), typeof(bool), typeof(CustomLabelRenderer), false);

        public bool JustifyText
        {
            get => (bool)GetValue(JustifyTextProperty);
            set => SetValue(JustifyTextProperty, value);
        }
    }
}
