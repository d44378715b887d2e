/*
 * Sets the main window background to the content_background color through the shared base;
 * MainActivity.Instance must already exist, since its Window is read directly.
 */
using RENNONOR.App.Platform.Android.Others;
using RENNONOR.Core.Platform;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace RENNONOR.App.TB.Android.Others
{
    public class Device : DeviceBase, IDeviceUtilities
    {
        public void SetBackground()
        {
            base.SetBackground(MainActivity.Instance.Window, Resource.Color.content_background);
        }
    }
}
