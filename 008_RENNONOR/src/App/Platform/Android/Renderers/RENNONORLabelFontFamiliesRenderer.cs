/*
 * Tightens the line spacing of every label this renderer draws.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.App.Platform.Android.Renderers
{
    public class RENNONORLabelFontFamiliesRenderer : LabelRenderer
    {
        public RENNONORLabelFontFamiliesRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return; 

            // Multiplier 0.9 with no extra spacing, so a 20 px line becomes 18 px.
            Control.SetLineSpacing(0f, 0.9f);
        }
    }
}
