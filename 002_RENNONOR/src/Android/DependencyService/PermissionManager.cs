/*
 * Checks and requests the location and Bluetooth runtime permissions, turning the system's
 * asynchronous permission answer into an awaitable result. AskPermissionsAsync creates a static
 * TaskCompletionSource. It completes the source at once when everything is granted, and otherwise
 * sends a system request that the static OnResult later completes from the grant results. OnResult
 * depends on AskPermissionsAsync having run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Rg.Plugins.Popup.Services.PopupNavigation;
using AndroidPermission = Android.Content.PM.Permission;
using RENNONOR.Android.DependencyService;
using RENNONOR.Services.DevicePermissions;

[assembly: Dependency(typeof(PermissionManager))]
namespace RENNONOR.Android.DependencyService
{
    public class PermissionManager : IPermissionsManager
    {
        #region FIELDS

        /// <summary>
        /// Request code passed with each system permission request.
        /// </summary>
        public const int PERMISSION_REQUEST_CODE = 101;
        /// <summary>
        /// Shared by AskPermissionsAsync and OnResult and replaced on every request, so OnResult
        /// completes only the latest one.
        /// </summary>
        static TaskCompletionSource<SLPermissionType> tcs;
        static SLPermissionType currentPermissionType;

        #endregion

        #region CONSTRUCTOR

        public PermissionManager() { }

        #endregion

        #region PUBLIC METHODS

        public bool IsLocationPermissionAccepted()
        {
            Logger.D("Check Android Location Permission");

            var activity = MainActivity.Instance;
            // Only coarse location is checked; fine and background location are not considered.
            return ContextCompat.CheckSelfPermission(activity, global::Android.Manifest.Permission.AccessCoarseLocation) == AndroidPermission.Granted;
        }

        public Task<SLPermissionType> AskPermissionsAsync()
        {
            Logger.D("Check Android Permissions");

            tcs = new TaskCompletionSource<SLPermissionType>();

            var activity = MainActivity.Instance;
            // Background location is a separate permission from Android 10 (Q) onward, so it is
            // only required there.
            bool bgLocationRequest = global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Q &&
                ContextCompat.CheckSelfPermission(activity, global::Android.Manifest.Permission.AccessBackgroundLocation) != AndroidPermission.Granted;
            // Any single missing permission triggers a request for the whole list.
            if (ContextCompat.CheckSelfPermission(activity, global::Android.Manifest.Permission.AccessCoarseLocation) != AndroidPermission.Granted ||
                ContextCompat.CheckSelfPermission(activity, global::Android.Manifest.Permission.Bluetooth) != AndroidPermission.Granted||
                bgLocationRequest ||
                ContextCompat.CheckSelfPermission(activity, global::Android.Manifest.Permission.BluetoothAdmin) != AndroidPermission.Granted)
            {
                Logger.D("Permissions not (yet) granted...");

                List<string> permissionsToRequest;
                // Below Q the list has three entries; from Q onward it adds fine and background
                // location, five in all. For example, on Android 10 with only background location
                // missing, all five are requested.
                if(global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.Q)
                {
                    permissionsToRequest = new List<string>
                    {
                        global::Android.Manifest.Permission.AccessCoarseLocation,
                        global::Android.Manifest.Permission.Bluetooth,
                        global::Android.Manifest.Permission.BluetoothAdmin
                    };
                } else
                {
                    permissionsToRequest = new List<string>
                    {
                        global::Android.Manifest.Permission.AccessCoarseLocation,
                        global::Android.Manifest.Permission.Bluetooth,
                        global::Android.Manifest.Permission.BluetoothAdmin,
                        global::Android.Manifest.Permission.AccessFineLocation,
                        global::Android.Manifest.Permission.AccessBackgroundLocation
                    };
                }
                
                Logger.D("Requesting permissions()...");

                // The task stays pending until OnResult completes it; no timeout is set here.
                ActivityCompat.RequestPermissions(activity,
                    permissionsToRequest.ToArray(), PERMISSION_REQUEST_CODE);
            }
            else
            {
                Logger.D("Permissions granted!");
                currentPermissionType = SLPermissionType.Granted;
                // TrySetResult makes completing an already completed source do nothing instead of
                // throwing.
                tcs.TrySetResult(currentPermissionType);
            }
            return tcs.Task;
        }

        /// <summary>
        /// Only the first grant result decides the outcome; it corresponds to coarse location,
        /// which heads both request lists.
        /// </summary>
        public static void OnResult([GeneratedEnum] AndroidPermission[] grantResults)
        {
            if (grantResults.Any())
            {
                if (grantResults[0] == AndroidPermission.Granted)
                {
                    Logger.T($"TrySetResult, isPermissionGranted: {SLPermissionType.Granted}");
                    currentPermissionType = SLPermissionType.Granted;
                    tcs.TrySetResult(SLPermissionType.Granted);
                }
                else if (MainActivity.Instance.ShouldShowRequestPermissionRationale(global::Android.Manifest.Permission.AccessCoarseLocation))
                {
                    // A rationale that can still be shown means the denial was not permanent, so a
                    // later request can prompt the user again.
                    Logger.T($"TrySetResult, isPermissionGranted: {SLPermissionType.Denied}");
                    currentPermissionType = SLPermissionType.Denied;
                    tcs.TrySetResult(SLPermissionType.Denied);
                }
                else
                {
                    // A denial with no rationale available is treated as permanent.
                    Logger.T($"TrySetResult, isPermissionGranted: Permanently denied!");
                    currentPermissionType = SLPermissionType.PermanentlyDenied;
                    tcs.TrySetResult(SLPermissionType.PermanentlyDenied);
                }
            }
            else
            {
                // An empty result array, as happens when the request is interrupted, is reported
                // as Denied, and currentPermissionType keeps its earlier value.
                Logger.T($"TrySetResult, isPermissionGranted: {SLPermissionType.Denied}");
                tcs.TrySetResult(SLPermissionType.Denied);
            }
        }

        #endregion
    }
}
