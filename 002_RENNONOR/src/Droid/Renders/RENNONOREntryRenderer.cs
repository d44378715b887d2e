/*
 * Strips the native background, which draws the default underline, and the inner padding from each
 * Entry it renders, so only the text and the Forms layout show.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.Droid.Renders
{
    public class RENNONOREntryRenderer : EntryRenderer
    {
        public RENNONOREntryRenderer(global::Android.Content.Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.SetBackgroundResource(0);
                Control.SetPadding(0, 0, 0, 0);
            }
        }
    }

}
