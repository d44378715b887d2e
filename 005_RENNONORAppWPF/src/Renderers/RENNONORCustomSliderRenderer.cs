/*
 * On first attach, copies the element's MinValue and MaxValue into the native slider's range,
 * disables the Forms element and applies the Progress_Green_Slider style. Later IsEnabled changes
 * set opacity from the native control's state: 1 when enabled, 0.25 when disabled.
 * UpdateNativeWidget hides the thumb by setting its width to zero when IsKnobVisible is false.
 */
#region Usings

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Renderes;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Renderes.RENNONORGreenProgressSlider), typeof(RENNONOR.App.WPF.Renderers.RENNONORCustomSliderRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    /// <summary>
    /// Shows a RENNONORGreenProgressSlider as a read-only progress bar styled by
    /// Progress_Green_Slider.
    /// </summary>
    public class RENNONORCustomSliderRenderer : SliderRenderer
    {
        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Slider> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // The element must be a RENNONORGreenProgressSlider, since its MinValue is read
            // straight away.
            var sld                 = Element as RENNONORGreenProgressSlider;

            // The range is copied once, at attach time.
            Control.Minimum               = sld.MinValue;
            Control.Maximum               = sld.MaxValue;
            sld.IsEnabled = false;
            var template = (Style)Application.Current.Resources["Progress_Green_Slider"];

            Control.Style = template;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Control.IsEnabled is read only after the base handler has processed the change.
            if (e.PropertyName == "IsEnabled")
                UpdateControlOpacity(Control.IsEnabled);
        }

        /// <summary>
        /// Only hides the thumb; when IsKnobVisible is true, nothing here restores a width set to
        /// zero earlier.
        /// </summary>
        protected override void UpdateNativeWidget()
        {
            if (Element == null || Control == null) return;

            bool isKnobVisible = (Element as RENNONORGreenProgressSlider).IsKnobVisible;

            if (!isKnobVisible)
            {
                // The track is looked up by its part name in the applied template. A missing
                // template or part leaves the thumb unchanged.
                var progressBar = Control.Template?.FindName("PART_Track", Control) as Track;

                if (progressBar != null)
                    progressBar.Thumb.Width = 0;
             }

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
