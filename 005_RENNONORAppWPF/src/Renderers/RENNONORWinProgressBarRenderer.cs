/*
 * Gives every Xamarin.Forms ProgressBar on WPF the ProgressBarStyle application resource, set once
 * when an element is first attached to the native control.
 */
using System.Windows;
using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ProgressBar), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinProgressBarRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinProgressBarRenderer : ProgressBarRenderer
    {
        protected override void OnElementChanged(
            Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.ProgressBar>
                e)
        {
            base.OnElementChanged(e);
         
            if (Control == null)
            {
                return;
            }

            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }

            // The cast throws if that resource exists but is not a Style.
            var style = (Style)Application.Current.Resources["ProgressBarStyle"];
            Control.Style = style;
        }
    }
}
