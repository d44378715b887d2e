using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using RENNONOR.Presentation.Mobile.View.Renderes;

namespace RENNONOR.App.Platform.Android.Renderers
{
	public class RENNONORFrameDashesRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
	{
        public RENNONORFrameDashesRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			// The cast throws if this renderer is used for a Frame that is not a
			// FrameDashesRenderer; NewElement is null when the element is detached, handled above.
			var stroakedFrame = (FrameDashesRenderer)e.NewElement;
			var border = new GradientDrawable();
			// Stroke is 4 pixels wide, drawn as 25-pixel dashes with 10-pixel gaps.
			border.SetStroke(4, stroakedFrame.BorderDashesColor.ToAndroid(), 25f, 10f);
			// 125 of 255 draws the border at about half opacity.
			border.SetAlpha(125);
			border.SetCornerRadius(stroakedFrame.CornerRadius);

			Control.SetBackground(border);
		}
    }
}
