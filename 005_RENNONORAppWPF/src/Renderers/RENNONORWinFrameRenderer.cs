/*
 * Renders RENNONORFrame on WPF and applies its CustomCornerRadius to the rounded border used as
 * the frame's opacity mask. This happens once, when an element is first attached.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Xamarin.Forms.Platform.WPF;
using RENNONOR.Presentation.Desktop.View.Renderes;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RENNONOR.Presentation.Desktop.View.Renderes.RENNONORFrame), typeof(RENNONOR.App.WPF.Renderers.RENNONORWinFrameRenderer))]

namespace RENNONOR.App.WPF.Renderers
{
    public class RENNONORWinFrameRenderer : FrameRenderer
    {
        private RENNONORFrame element;

        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            if (Control == null) return;
            if (e.OldElement != null || e.NewElement == null) return;

            element = (RENNONORFrame)e.NewElement;

            SetCustomCornerRadius(element.CustomCornerRadius);
        }

        /// <summary>
        /// Reaches through the control's OpacityMask, which must be a VisualBrush whose Visual is a
        /// Border, or the casts throw. A Thickness of (1, 2, 3, 4) becomes top-left 1, top-right 2,
        /// bottom-right 3 and bottom-left 4.
        /// </summary>
        public void SetCustomCornerRadius(Xamarin.Forms.Thickness thickness)
        {
            ((Border)((VisualBrush)Control.OpacityMask).Visual).CornerRadius 
                = new System.Windows.CornerRadius(thickness.Left,thickness.Top, thickness.Right, thickness.Bottom);
        }
    }
}
