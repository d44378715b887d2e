/*
 * Replaces the native slider thumb with the sliderThumb drawable and adds horizontal padding. This
 * happens only when the renderer first gets an element, not when an existing element is swapped.
 */
using AndroidX.Core.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.Droid.Renders
{
    public class RENNONORSliderRenderer : SliderRenderer
    {
        public RENNONORSliderRenderer(global::Android.Content.Context context) : base(context)
        {  
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Slider> e)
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

            // Needs MainActivity.Instance, which OnCreate sets. The padding is 60 raw pixels per
            // side, not density-independent units.
            Control.SetThumb(ContextCompat.GetDrawable(RENNONOR.Android.MainActivity.Instance, Resource.Drawable.sliderThumb));
            Control.SetPadding(60, 0, 60, 0);
        }
    }

}
