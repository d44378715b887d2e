/*
 * Main launcher activity that hosts the Xamarin.Forms app. OnCreate starts App Center analytics
 * and crash reporting, initializes Essentials, the popup plugin, Forms and the carousel renderer,
 * and then creates and loads SelriMexApp. After loading, it resolves the lifecycle propagator from
 * the DependencyService and forwards launch, resume/pause visibility and destroy events to it.
 * Permission and activity results are routed by request code to shared handlers or to the image
 * picker's task source. The static Instance lets other platform code in this assembly reach the
 * activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Rg.Plugins.Popup;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RENNONOR.App.Platform.Android.DependencyService;
using System.IO;
using RENNONOR.Core.Platform;
using Android.Runtime;
using RENNONOR.Core;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using RENNONOR.Presentation.Mobile.TB;

// The platform services of this app that the shared code fetches from the DependencyService (008's
// own services carry their attributes in their files).
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.Platform.LifecycleEventPropagator))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.Platform.ProductRegistry))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.DependencyService.PermissionManager))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.DependencyService.ConnectivitySettingsManager))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.DependencyService.MarketService))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.DependencyService.AppLifeCycle))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.TB.Android.ScreenOrientations.ScreenOrientationManager))]

namespace RENNONOR.App.TB.Android
{
    /// <summary>
    /// Portrait only and not resizable. Because screen-size and orientation changes are declared as
    /// handled, a rotation does not recreate the activity or rerun OnCreate.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@mipmap/ic_launcher", MainLauncher = true, Theme = "@style/MainTheme.Splash", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    public class MainActivity : FormsAppCompatActivity
    {
        SelriMexApp App { get; set; }

        /// <summary>
        /// Assigned in OnCreate to the most recently created activity.
        /// </summary>
        internal static MainActivity Instance { get; private set; }

        /// <summary>
        /// Completed in OnActivityResult for request code 666, either with the picked content
        /// stream or with null when the pick is cancelled or returns no data. Code that launches
        /// the picker needs a fresh source each time, because calling SetResult on a completed
        /// source throws.
        /// </summary>
        public TaskCompletionSource<Stream> PickerImageTaskCompletionSource { set; get; }

        /// <summary>
        /// Assigned only at the end of OnCreate. The resume, pause and destroy overrides call into
        /// it, which relies on OnCreate having already run.
        /// </summary>
        ILifecycleEventPropagator LifecycleEventPropagator { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            Logger.I();

            AppCenter.Start("APPCENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));

            Crashes.SetEnabledAsync(true);

            Instance = this;

            // Must be set before base.OnCreate so that FormsAppCompatActivity can use this toolbar
            // layout.
            ToolbarResource = Resource.Layout.toolbar;

            base.OnCreate(bundle);

            Xamarin.Essentials.Platform.Init(this, bundle);

            // popup nav
            Popup.Init(this);

            // Forms flags only take effect when they are set before Forms.Init.
            Forms.SetFlags("SwipeView_Experimental");

            Forms.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);

            // carousel view
            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init();

            App = new SelriMexApp();

            // Runs before LoadApplication, so version history is already recorded when the app's
            // code first runs.
            VersionTracking.Track();

            LoadApplication(App);

            // Resolves the LifecycleEventPropagator registered by the assembly attribute above.
            LifecycleEventPropagator = Xamarin.Forms.DependencyService.Get<ILifecycleEventPropagator>();

            LifecycleEventPropagator.OnLaunched();
        }


        protected override void OnStart()
        {
            Logger.I();
            base.OnStart();
        }

        protected override void OnResume()
        {
            Logger.I();
            // Resume reports VISIBLE and pause reports INVISIBLE, and each is sent before the base
            // call.
            LifecycleEventPropagator.OnVisibilityChanged(VISIBILITY.VISIBLE);
            base.OnResume();
        }

        protected override void OnPause()
        {
            Logger.I();
            LifecycleEventPropagator.OnVisibilityChanged(VISIBILITY.INVISIBLE);
            base.OnPause();
        }

        protected override void OnStop()
        {
            Logger.I();
            Logger.I();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            Logger.I();
            LifecycleEventPropagator.OnWillTerminate();
            base.OnDestroy();
        }


        protected override void OnRestart()
        {
            Logger.I();
            base.OnRestart();
        }

        // Requesting permissions
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Only request code 101 goes to the shared permission handler; any other code goes to
            // Essentials and the default Forms handling.
            if (requestCode == 101)
            {
                // Only the grant results are passed on, not the permission names.
                PermissionBase.OnResult(grantResults);
            }
            else
            {
                Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }


        // Settings - Location
        protected override void OnActivityResult(int requestCode, Result resultCode, global::Android.Content.Intent data)
        {
            // The base call runs first for every request code, and codes without a case get no
            // further handling.
            base.OnActivityResult(requestCode, resultCode, data);
            switch (requestCode)
            {
                // Codes 102 and 103 pass only the result code to the same handler, so that call
                // cannot tell which of the two requests finished.
                case 102:
                    {
                        ConnectivitySettingsBase.OnResult(resultCode);
                    }
                    break;
                case 103:
                    ConnectivitySettingsBase.OnResult(resultCode);
                    break;
                default:
                    {
                        if (requestCode == 666)
                        {
                            if (resultCode == Result.Ok && data != null)
                            {
                                // For the image pick, the returned content URI is opened through
                                // the ContentResolver. The receiver of the task result owns the
                                // stream and must dispose it.
                                global::Android.Net.Uri uri = data.Data;
                                var stream = this.ContentResolver.OpenInputStream(uri);
                                PickerImageTaskCompletionSource.SetResult(stream);
                            }
                            else
                                PickerImageTaskCompletionSource.SetResult(null);
                        }

                        break;
                    }
            }
        }

        public async override void OnBackPressed()
        {
            // Rg.Plugins.Popup calls the passed callback only when no popup is open; when it
            // returns true a popup is showing, and the plugin itself closes the top popup instead of
            // leaving the activity.
            Popup.SendBackPressed(() => { base.OnBackPressed(); });
        }
    }
}
