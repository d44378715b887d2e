/*
 * Applies a CustomLabel's TextAlignment to its native control once, when a new element replaces no
 * old one. It always turns on text wrapping.
 */
using System.Windows;
using System.Windows.Controls;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Controls;
using static RENNONOR.Presentation.Desktop.View.Controls.CustomLabel;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Controls.CustomLabel), typeof(RENNONOR.App.WPF.Renderers.RENNONORCustomLabelRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORCustomLabelRenderer : LabelRenderer
    {
        #region Override

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            if (e.OldElement != null) return;

            if (e.NewElement == null) return;

            // A direct cast, so an element other than a CustomLabel throws InvalidCastException.
            var customLabel = (CustomLabel)e.NewElement;

            SetTextAlignment(customLabel.TextAlignment);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Right, Center and Justify map to the WPF alignments of the same name, and any other
        /// value, including Left, falls back to Left. Wrapping is switched on whatever the
        /// alignment.
        /// </summary>
        private void SetTextAlignment(CustomTextAlignment customTextAlignment)
        {
            Control.TextWrapping = TextWrapping.Wrap;

            Control.TextAlignment = customTextAlignment switch {
                CustomTextAlignment.Right   => TextAlignment.Right,
                CustomTextAlignment.Center  => TextAlignment.Center,
                CustomTextAlignment.Justify => TextAlignment.Justify,
                _                           => TextAlignment.Left,
            };
        }

        #endregion
    }
}
