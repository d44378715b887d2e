/*
 * Keeps native buttons on one line, shrinking or truncating text to fit, and maps the Forms text
 * transform onto the native control.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.App.Platform.Android.Renderers
{
    public class RENNONORButtonRenderer : ButtonRenderer
    {
        public RENNONORButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
                return;

            Control.SetMaxLines(1);

            // From API 26 the text shrinks from 17 sp down to 10 sp in 1 sp steps; older releases
            // cut the end with an ellipsis.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                Control.SetAutoSizeTextTypeUniformWithConfiguration(10, 17, 1, (int)global::Android.Util.ComplexUnitType.Sp);
            }
            else
            {
                Control.Ellipsize = TextUtils.TruncateAt.End;
            }

            var element = e.NewElement;
            if (element == null)
                return;
            switch (element.TextTransform)
            {
                case TextTransform.Default:
                case TextTransform.None:
                    Control.SetAllCaps(false);
                    break;
                // Lowercase rewrites the text itself and copies it back to the element, while
                // Uppercase only changes how the control displays it.
                case TextTransform.Lowercase:
                    Control.SetAllCaps(false);
                    Control.Text = Control.Text.ToLower();
                    e.NewElement.Text = Control.Text;
                    break;
                case TextTransform.Uppercase:
                    Control.SetAllCaps(true);
                    break;
            }
        }
    }
}
