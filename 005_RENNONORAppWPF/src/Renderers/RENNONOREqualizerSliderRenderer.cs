/*
 * Configures the native slider once, when a new element replaces no old one, and then follows
 * IsEnabled changes with opacity, 1 when enabled and 0.25 when disabled. Opacity is read from the
 * native control's state after the base handler runs, not from the element.
 */
#region Usings

using System.ComponentModel;
using System.Windows;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Renderes;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Renderes.RENNONOREqualizerSlider), typeof(RENNONOR.App.WPF.Renderers.RENNONOREqualizerSliderRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    /// <summary>
    /// Sets the range and Equalizer_Slider style on a RENNONOREqualizerSlider.
    /// </summary>
    public class RENNONOREqualizerSliderRenderer : SliderRenderer
    {
        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Slider> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // An as-cast; an element that is not a RENNONOREqualizerSlider gives null here.
            var sld = Element as RENNONOREqualizerSlider;

            // The range is copied only at attach time, so later MinValue or MaxValue changes are
            // not applied by this renderer.
            Control.Minimum = sld.MinValue;
            Control.Maximum = sld.MaxValue;

            var template = (Style)Application.Current.Resources["Equalizer_Slider"];

            Control.Style = template;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // No other property change gets special handling beyond what the base renderer does.
            if (e.PropertyName == "IsEnabled")
                UpdateControlOpacity(Control.IsEnabled);
        }

        #endregion

        #region Methods

        private void UpdateControlOpacity(bool isEnabled)
        {
            Control.Opacity = isEnabled ? 1 : 0.25;
        }

        #endregion
    }
}
