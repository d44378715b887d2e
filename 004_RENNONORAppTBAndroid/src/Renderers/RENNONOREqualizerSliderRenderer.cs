/*
 * Renders Xamarin.Forms sliders with the stock Android SliderRenderer behavior; OnElementChanged
 * only calls the base, so no styling is added.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Renderscripts;
using AndroidX.Core.Content;
using Xamarin.Forms.Platform.Android;
using XSlider = Xamarin.Forms.Slider;

namespace RENNONOR.App.TB.Android.Renderers
{
    public class RENNONOREqualizerSliderRenderer : SliderRenderer
    {
        public RENNONOREqualizerSliderRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<XSlider> e)
        {
            base.OnElementChanged(e);
        }
    }
}
