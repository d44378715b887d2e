/*
 * Moves the app's whole task to the background through the current activity, even when that
 * activity is not the task's root, and always returns true.
 */
using RENNONOR.Core.Services.AppLifeCycle;
using Xamarin.Essentials;

namespace RENNONOR.App.Platform.Android.DependencyService
{
    public class AppLifeCycleBase : IAppLifeCycle
    {
        public virtual bool MoveAppToBackground()
        {
            Xamarin.Essentials.Platform.CurrentActivity.MoveTaskToBack(true);
            return true;
        }
    }
}
