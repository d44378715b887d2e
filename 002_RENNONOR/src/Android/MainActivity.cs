/*
 * Hosts the Xamarin.Forms app in a single Android activity locked to portrait. OnCreate sets up
 * the platform plugins and loads the shared App. The lifecycle overrides forward resume, pause and
 * stop to that same App instance. Permission results and back presses are routed to the permission
 * manager, Essentials or the popup plugin, and the static Instance gives renderers a Context for
 * loading resources.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Rg.Plugins.Popup;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;

namespace RENNONOR.Android
{


    /// <summary>
    /// Handling screen size and orientation changes here keeps the activity, and the loaded App,
    /// alive instead of recreating them when the screen configuration changes.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", MainLauncher = true, 
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, 
              ScreenOrientation = ScreenOrientation.Portrait )]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        App App { get; set; }
        /// <summary>
        /// Set first in OnCreate, and the slider renderer reads it to load its thumb drawable, so
        /// it is null until the activity has been created.
        /// </summary>
        internal static MainActivity Instance { get; private set; }
        
        protected override void OnCreate(Bundle bundle)
        {
            Instance = this;
            ToolbarResource = Resource.Layout.toolbar;
            Window.SetBackgroundDrawableResource(Resource.Drawable.grayBackgroundColor);

            base.OnCreate(bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            Popup.Init(this, bundle);
            // Flags must be set before Forms.Init reads them; this one turns on SwipeView, which
            // the swipe renderer builds on.
            Xamarin.Forms.Forms.SetFlags("SwipeView_Experimental");
			Xamarin.Forms.Forms.Init(this, bundle);
            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init ();
            // Kept in a property so that OnResume, OnPause and OnStop forward to the same instance
            // that LoadApplication receives.
            App = new App();
            LoadApplication(App);


		}


		protected override void OnStart()
        {
            base.OnStart();
        }
        protected override void OnResume()
        {
            App.OnForegrounded();
            base.OnResume();

        }
        protected override void OnPause()
        {
            App.OnBackgrounded();
            base.OnPause();
        }
        protected override void OnStop()
        {
            App.OnEnded();
            base.OnStop();

        }


        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            Logger.D("OnRequestPermissionsResult()");
            // Code 101 belongs to the shared PermissionManager; other codes go to Essentials and
            // the base.
            if (requestCode == 101)
            {
                Logger.D("PERMISSION_REQUEST_CODE");
                Android.DependencyService.PermissionManager.OnResult(grantResults);
            }
            else
            {
                Logger.D("-> OnRequestPermissionsResult");
                Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }
        public async override void OnBackPressed()
        {
            // The callback runs the default back action only when no popup is open; otherwise the
            // plugin itself closes the top popup.
            Popup.SendBackPressed(() => { base.OnBackPressed(); });
        }
    }
}
