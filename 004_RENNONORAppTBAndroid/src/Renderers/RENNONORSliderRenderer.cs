/*
 * Gives Android sliders a custom thumb drawable and wide horizontal padding when the native
 * control is first attached.
 */
using Android.Content;
using AndroidX.Core.Content;
using Xamarin.Forms.Platform.Android;
using XSlider = Xamarin.Forms.Slider;

namespace RENNONOR.App.TB.Android.Renderers
{
	public class RENNONORSliderRenderer : SliderRenderer
	{
		public RENNONORSliderRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<XSlider> e)
		{
			base.OnElementChanged(e);

			if (Control == null)
				return;

			// Skips element swaps and removal, so thumb and padding are set once.
			if (e.OldElement == null && e.NewElement != null)
			{
				Control.SetThumb(ContextCompat.GetDrawable(MainActivity.Instance, Resource.Drawable.slider_thumb_android));
				Control.SetPadding(60, 0, 60, 0);
			}
		}
	}
}
