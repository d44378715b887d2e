/*
 * Sets a window's background to the drawable resource with the given id.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace RENNONOR.App.Platform.Android.Others
{
    public class DeviceBase
    {
        public void SetBackground(Window window, int resourceId)
        {
            window.SetBackgroundDrawableResource(resourceId);
        }
    }
}
