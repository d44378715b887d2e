/*
 * Adapts the shared Android lifecycle base to IAppLifeCycle; MoveAppToBackground returns whatever
 * the base implementation reports, adding no behavior.
 */
using Android.Content.PM;
using Android.Content;
using Xamarin.Essentials;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.App.Platform.Android.DependencyService;

namespace RENNONOR.App.TB.Android.DependencyService
{
    public class AppLifeCycle : AppLifeCycleBase, IAppLifeCycle
    {
        public override bool MoveAppToBackground() => base.MoveAppToBackground();
    }
}
