/*
 * Applies the Horizontal_Slider style to every Xamarin.Forms Slider on WPF, dims the slider to
 * half opacity while it is disabled, and swallows arrow keys before the slider sees them.
 * OnElementChanged moves the key handler from the old element's control to the new one.
 * OnElementPropertyChanged refreshes the opacity when IsEnabled changes.
 */
using System.Windows.Input;
using System.ComponentModel;
using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Slider), typeof(RENNONOR.App.WPF.Renderers.RENNONORSliderRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    /// <summary>
    /// Custom Slider Renderer created to make it ignore the keyboard direction input.
    /// </summary>
    public class RENNONORSliderRenderer : SliderRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Slider> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            // Unsubscribing first keeps a reused control from running OnPreviewKeyDown twice.
            if (e.OldElement != null)
            {
                Control.PreviewKeyDown -= OnPreviewKeyDown;
            }

            if (e.NewElement != null)
            {
                System.Windows.Style style = (System.Windows.Style)System.Windows.Application.Current.Resources["Horizontal_Slider"];
                Control.Style = style;
                // IsEnabled must be copied before the next line, because SetSliderOpacity reads it
                // from the native control. The result is written to both the native control and
                // the Forms element.
                Control.IsEnabled = e.NewElement.IsEnabled;
                Control.Opacity = e.NewElement.Opacity = SetSliderOpacity();

                // Disable Keyboard Direction control
                Control.IsMoveToPointEnabled = true;
                // Marking the preview event handled stops the key from reaching the slider's own
                // arrow-key handling.
                Control.PreviewKeyDown += OnPreviewKeyDown;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // The opacity is recomputed from the native control's IsEnabled after the base handler
            // has run.
            if (e.PropertyName == Xamarin.Forms.VisualElement.IsEnabledProperty.PropertyName)
            {
                Control.Opacity = SetSliderOpacity();
            }
        }

        private double SetSliderOpacity()
        {
            if (!Control.IsEnabled)
                return 0.5;
            return 1;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so Down is swallowed only when IsDown is true, while Up,
            // Left and Right are swallowed on any key event.
            if (e.IsDown && e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Left || e.Key == Key.Right)
                e.Handled = true;
        }
    }
}
