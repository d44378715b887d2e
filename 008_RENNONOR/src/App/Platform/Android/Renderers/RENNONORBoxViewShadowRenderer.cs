/*
 * Draws a semi-transparent rounded rectangle that fills the clip bounds, with a black shadow,
 * before the standard box drawing.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.App.Platform.Android.Renderers
{
    public class RENNONORBoxViewShadowRenderer : BoxRenderer
    {
        public RENNONORBoxViewShadowRenderer(Context context) : base(context)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            var paint = new Paint(PaintFlags.AntiAlias);
            paint.Color = Element.BackgroundColor.ToAndroid();

            float shadowRadius = 20.0f;
            float shadowDx = 0.0f;
            // A negative dy shifts the shadow 30 px upward with a 20 px blur. Corners use radius
            // 60, and alpha 200 of 255 leaves the fill about 78% opaque.
            float shadowDy = -30.0f;
            Color shadowColor = Xamarin.Forms.Color.Black.ToAndroid();

            paint.SetShadowLayer(shadowRadius, shadowDx, shadowDy, shadowColor);

            var rect = new Rect();
            paint.Alpha = 200;
            canvas.GetClipBounds(rect);
            var rectangleF = new RectF();
            rectangleF.Set(rect);
            canvas.DrawRoundRect(rectangleF, 60, 60, paint);
            base.OnDraw(canvas);
        }
    }
}
