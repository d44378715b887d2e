/*
 * Forwards WPF application lifecycle events to the globally registered ILifecycleEventPropagator.
 * Activation reports the app as visible, deactivation as invisible, and exit as about to
 * terminate. Each override calls Logger.I() first, then notifies the propagator, and only then
 * runs the base handler.
 */
using System;
using System.Windows;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Platform.WinRT.DependencyService.Platform;
using Application = System.Windows.Application;

namespace RENNONOR.App.WPF
{
    public partial class App : Application
    {
        public App()
        {
            Logger.I();
        }

        protected override void OnActivated(EventArgs e)
        {
            Logger.I();
            // The propagator is resolved again on each event rather than cached here; MainWindow
            // resolves the same global instance to report launch.
            DependencyService.Get<ILifecycleEventPropagator>(DependencyFetchTarget.GlobalInstance).OnVisibilityChanged(VISIBILITY.VISIBLE);
            base.OnActivated(e);

        }

        protected override void OnDeactivated(EventArgs e)
        {
            Logger.I();
            DependencyService.Get<ILifecycleEventPropagator>(DependencyFetchTarget.GlobalInstance).OnVisibilityChanged(VISIBILITY.INVISIBLE);
            base.OnDeactivated(e);
        }
        protected override void OnExit(ExitEventArgs e)
        {
            Logger.I();
            DependencyService.Get<ILifecycleEventPropagator>(DependencyFetchTarget.GlobalInstance).OnWillTerminate();
            base.OnExit(e);
        }

    }
}
