// Stand-in for the lifecycle calls the host's activity (004/003 MainActivity) or window (005 App and
// MainWindow) makes into the shared code: the ILifecycleEventPropagator the host registered hears the
// launch, each visibility change and the termination, and on a phone Forms hears the app go to sleep and
// resume. Each runs on the main thread, as the platform calls them there.
using RENNONOR.Core.Platform;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public static class HostLifecycle
    {
        static ILifecycleEventPropagator Propagator => DependencyService.Get<ILifecycleEventPropagator>(DependencyFetchTarget.GlobalInstance);

        static bool IsPhone => FormsHost.RuntimePlatform == Device.Android || FormsHost.RuntimePlatform == Device.iOS;

        // After LoadApplication: OnCreate's (MainWindow's) OnLaunched, then OnResume's (OnActivated's) VISIBLE.
        public static void Launch() => FormsHost.MainThread.Invoke(() =>
        {
            Propagator.OnLaunched();
            Propagator.OnVisibilityChanged(VISIBILITY.VISIBLE);
        });

        // OnPause then OnStop on a phone; OnDeactivated on Windows.
        public static void MoveToBackground() => FormsHost.MainThread.Invoke(() =>
        {
            FormsHost.Log.WriteLine("[platform] app in the background");
            Propagator.OnVisibilityChanged(VISIBILITY.INVISIBLE);
            if (IsPhone)
                Application.Current?.SendSleep();
        });

        // OnRestart, OnStart then OnResume on a phone; OnActivated on Windows.
        public static void MoveToForeground() => FormsHost.MainThread.Invoke(() =>
        {
            FormsHost.Log.WriteLine("[platform] app in the foreground");
            if (IsPhone)
                Application.Current?.SendResume();
            Propagator.OnVisibilityChanged(VISIBILITY.VISIBLE);
        });

        // OnDestroy on a phone; OnExit on Windows.
        public static void Terminate() => FormsHost.MainThread.Invoke(() => Propagator.OnWillTerminate());
    }
}
