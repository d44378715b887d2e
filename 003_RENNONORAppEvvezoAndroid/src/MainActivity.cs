/*
 * Acts as the Android entry activity of the Evvezo app. OnCreate starts App Center analytics and
 * crash reporting, initialises Xamarin.Essentials, the popup plugin and Xamarin.Forms, loads the
 * shared app and then reports the launch to the lifecycle propagator fetched from the
 * DependencyService. The resume, pause and destroy callbacks forward to that same propagator, so
 * it must be fetched in OnCreate before any of them run. Permission and activity results are
 * routed by request code to the shared permission and connectivity services or to the image
 * picker's pending task.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Content.PM;
using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Threading.Tasks;
using System.IO;
using RENNONOR.Core.Platform;
using RENNONOR.Presentation.Mobile.Evvezo;

// The platform services of this app that the shared code fetches from the DependencyService: its
// own lifecycle propagator and product registry, and 008's permission, connectivity and app lifecycle
// services, which this app uses as they are (008's platform services carry their attributes in their files).
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.Evvezo.Android.Platform.LifecycleEventPropagator))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.Evvezo.Android.Platform.ProductRegistry))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.Platform.Android.DependencyService.PermissionBase))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.Platform.Android.DependencyService.ConnectivitySettingsBase))]
[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.Platform.Android.DependencyService.AppLifeCycleBase))]

namespace RENNONOR.App.Evvezo.Android
{
	[Activity(Label = "@string/app_name", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
	{
		EvvezoApp App { get; set; }
		/// <summary>
		/// Set to the current activity in OnCreate and null until then.
		/// </summary>
		internal static MainActivity Instance { get; private set; }
		/// <summary>
		/// Must be set before a result with request code 666 arrives, because OnActivityResult
		/// completes it without a null check.
		/// </summary>
		public TaskCompletionSource<Stream> PickerImageTaskCompletionSource { get; set; }
		private ILifecycleEventPropagator LifecycleEventPropagator { get; set; }

		protected override void OnCreate(Bundle bundle)
        {
			// Runs before any other startup step, so App Center is already running while Forms and
			// the app initialise.
			AppCenter.Start(Constants.APP_CENTER_KEY, typeof(Analytics), typeof(Crashes));
			_ = Crashes.SetEnabledAsync(true);

			Instance = this;

			// Assigned before base.OnCreate so the Forms activity picks up this toolbar layout
			// when it builds its views.
			ToolbarResource = Resource.Layout.toolbar_bluish_black;

			base.OnCreate(bundle);
			
			Xamarin.Essentials.Platform.Init(this, bundle);
			Rg.Plugins.Popup.Popup.Init(this);

			// Xamarin.Forms requires flags to be set before Forms.Init.
			Forms.SetFlags("SwipeView_Experimental");
			Forms.Init(this, bundle);
			Xamarin.Essentials.Platform.Init(this, bundle);

			App = new EvvezoApp();
			Xamarin.Essentials.VersionTracking.Track();
			LoadApplication(App);
			// The lifecycle overrides below dereference this without a null check, so it must be
			// assigned here.
			LifecycleEventPropagator = Xamarin.Forms.DependencyService.Get<ILifecycleEventPropagator>();
			LifecycleEventPropagator.OnLaunched();
		}

		protected override void OnStart()
		{
			Core.Logger.I();
			base.OnStart();
		}

        protected override void OnResume()
		{
			Core.Logger.I();
			LifecycleEventPropagator.OnVisibilityChanged(VISIBILITY.Resume);
			base.OnResume();
		}

		protected override void OnPause()
		{
			Core.Logger.I();
			LifecycleEventPropagator.OnVisibilityChanged(VISIBILITY.Pause);
			base.OnPause();
		}

		protected override void OnStop()
		{
			Core.Logger.I();
			Core.Logger.I();
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			Core.Logger.I();
			LifecycleEventPropagator.OnWillTerminate();
			base.OnDestroy();
		}

		protected override void OnRestart()
		{
			Core.Logger.I();
			base.OnRestart();
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			// Request code 101 goes only to the shared permission service, bypassing
			// Xamarin.Essentials and the base handler.
			if (requestCode == 101)
			{
				RENNONOR.App.Platform.Android.DependencyService.PermissionBase.OnResult(grantResults);
				return;
			}

			// Any other code is passed to Xamarin.Essentials so its own permission requests
			// complete.
			Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// Codes 102 and 103 both report to the connectivity settings service. Any other code
			// is ignored after the base call.
			switch (requestCode)
			{
				case 102:
					RENNONOR.App.Platform.Android.DependencyService.ConnectivitySettingsBase.OnResult(resultCode);
					break;
				case 103:
					RENNONOR.App.Platform.Android.DependencyService.ConnectivitySettingsBase.OnResult(resultCode);
					break;
				//picker
				case 666:
					// The picked image is opened through the ContentResolver, and the awaiting
					// task receives the open stream.
					if (resultCode == Result.Ok && data != null)
					{
						global::Android.Net.Uri selectedImageUri = data.Data;
						Stream imageStream = ContentResolver.OpenInputStream(selectedImageUri);
						PickerImageTaskCompletionSource.SetResult(imageStream);

						break;
					}

					// A cancelled pick or an empty intent completes the task with null, so the
					// awaiting code still resumes.
					PickerImageTaskCompletionSource.SetResult(null);
					break;

				default:
					break;
			}
		}

		public override async void OnBackPressed()
		{
			// SendBackPressed returns true when a popup is open; the plugin then closes it itself,
			// otherwise base.OnBackPressed runs.
			Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
		}
	}
	
	/// <summary>
	/// Holds the App Center key that OnCreate passes to AppCenter.Start.
	/// </summary>
	public class Constants
	{
		public const string APP_CENTER_KEY = "YOUR_APP_CENTER_SECRET";
	}
}
