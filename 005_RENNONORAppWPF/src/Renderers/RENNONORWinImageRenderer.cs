using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ImageButton), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinImageRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinImageRenderer : ImageButtonRenderer
    {
        protected override void OnElementChanged(
            Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.ImageButton>
                e)
        {
            base.OnElementChanged(e);

            if (Control == null)
                return;

            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            // Replaces the native style with the application resource "RENNONORImageButton". The
            // resource must be a Style, or the cast throws.
            var style = (System.Windows.Style)System.Windows.Application.Current.Resources["RENNONORImageButton"];
            Control.Style = style;
        }
    }
}
