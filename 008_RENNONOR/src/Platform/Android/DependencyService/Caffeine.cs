using Xamarin.Essentials;
using RENNONOR.Core.Platform;
using Android.OS;
using Android.Views;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.Caffeine))]
namespace RENNONOR.Platform.Android.DependencyService
{
	public class Caffeine : ICaffeine
	{
		private PowerManager.WakeLock wakeLock;

		public void StayAwake(bool awake)
		{
			// Runs on the main thread because KeepScreenOn and the wake lock touch the current
			// activity's window.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				// The lock is created once from the current activity and reused on later calls.
				if (this.wakeLock == null)
				{
					var pm = (PowerManager)Xamarin.Essentials.Platform.CurrentActivity.GetSystemService(global::Android.Content.Context.PowerService);
					wakeLock = pm.NewWakeLock(WakeLockFlags.Full, "My Lock");
					wakeLock.SetReferenceCounted(false);
				}

				if (awake)
				{
					DeviceDisplay.KeepScreenOn = true;
					// Each true call acquires again; the lock is not reference counted, so a
					// single release frees it after repeated true calls.
					wakeLock?.Acquire();
				}
				else
				{
					DeviceDisplay.KeepScreenOn = false;

					// Checking IsHeld avoids the exception Release throws on a lock that is not
					// held.
					if (wakeLock != null && wakeLock.IsHeld)
					{
						wakeLock?.Release();
					}
				}
			});
		}
	}
}
