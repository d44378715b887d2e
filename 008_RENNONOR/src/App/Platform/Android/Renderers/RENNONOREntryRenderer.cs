/*
 * Strips the native entry's background and padding so only its text shows.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace RENNONOR.App.Platform.Android.Renderers
{
    public class RENNONOREntryRenderer : EntryRenderer
    {
        public RENNONOREntryRenderer(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (Control == null) return;

            // Resource 0 removes the background, including the default underline.
            Control.SetBackgroundResource(0);
            Control.SetPadding(0, 0, 0, 0);


        }
    }
}
