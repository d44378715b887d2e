/*
 * Gives every Xamarin.Forms Button on WPF the RENNONORButton style from the application resources,
 * set once when an element is first attached.
 */
using System.Windows;
using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinButtonRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(
            Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Button>
                e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            // A replaced or removed element returns early, and the control keeps the style already
            // set.
            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            // Replaces the native style with the "RENNONORButton" application resource.
            var style = (Style)Application.Current.Resources["RENNONORButton"];
            Control.Style = style;
        }
    }
}
