/*
 * Keeps each rendered button on one line. On Android 8.0 and later the text shrinks to fit; on
 * older versions it is cut off with an ellipsis at the end.
 */
using Android.Content;
using Android.OS;
using Android.Renderscripts;
using Android.Text;
using Android.Util;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.Droid.Renderers
{
    public class RENNONORButtonRenderer : ButtonRenderer
    {
        public RENNONORButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                return;
            }

            Control.SetMaxLines(1);
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // Android picks the largest size from 17 sp down to 10 sp, in 1 sp steps, that
                // fits the single line.
                Control.SetAutoSizeTextTypeUniformWithConfiguration(10, 17, 1, (int)ComplexUnitType.Sp);
            }
            else
            {
                Control.Ellipsize = TextUtils.TruncateAt.End;
            }
        }
    }
}
