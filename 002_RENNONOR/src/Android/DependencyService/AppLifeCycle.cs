/*
 * Lets shared code push the whole app to the background: the singleton main activity moves its
 * task to the back, and the call always reports true.
 */
using Android.App;
using Xamarin.Forms;
using RENNONOR.Android.DependencyService;
using RENNONOR.Services.AppLifeCycle;

[assembly: Dependency(typeof (AppLifeCycle))]
namespace RENNONOR.Android.DependencyService
{
   public class AppLifeCycle : IAppLifeCycle
    {
        #region IMPLEMENTATION

        public bool MoveAppToBackground()
        {
            var activity = MainActivity.Instance;
            activity.MoveTaskToBack(true);
            return true;
        }

        #endregion
    }
}
