/*
 * Checks and requests the runtime permissions that Bluetooth work needs, choosing the set by
 * Android release. ArePermissionsAccepted is a synchronous check. AskPermissionsAsync builds the
 * list to request through GetPermissionsArray, then either completes at once with GRANTED or asks
 * the system and leaves a static completion source pending. The static OnResult later completes
 * that source from the grant results and records the outcome in currentPermissionType. Each
 * AskPermissionsAsync call replaces the source, so OnResult completes the most recent request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using RENNONOR.Core;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.App.Platform.Android.DependencyService
{
    public class PermissionBase : IPermissionsManagerService
    {
        /// <summary>
        /// Shared between AskPermissionsAsync and the static OnResult, which has no instance to
        /// reach.
        /// </summary>
        private static TaskCompletionSource<SL_PERMISSION_TYPE> tcs;
        /// <summary>
        /// Last recorded outcome; written on an immediate grant and by OnResult for non-empty
        /// results.
        /// </summary>
        private static SL_PERMISSION_TYPE currentPermissionType;

        /// <summary>
        /// Request code passed to RequestPermissions so the result can be matched to this request.
        /// </summary>
        public const int PERMISSION_REQUEST_CODE = 101;

        public PermissionBase() : base()
        {
        }

        public virtual bool ArePermissionsAccepted()
        {
            var context = global::Android.App.Application.Context;
            // API 31 and later need all four Bluetooth permissions. Earlier releases need only one
            // location permission: coarse below API 29, fine on 29 and 30.
            if ((int)Build.VERSION.SdkInt >= 31)
            {
                Logger.D($"Check Android 12 Bluetooth Permissions");
                return ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothConnect) ==
                    global::Android.Content.PM.Permission.Granted &&
                    ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothScan) ==
                    global::Android.Content.PM.Permission.Granted &&
                    ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.Bluetooth) ==
                    global::Android.Content.PM.Permission.Granted &&
                    ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothAdmin) ==
                    global::Android.Content.PM.Permission.Granted;

            }
            else
            {
                Logger.D($"Check Android Location Permission");
                return ContextCompat.CheckSelfPermission(context, (int)Build.VERSION.SdkInt < 29
                    ? global::Android.Manifest.Permission.AccessCoarseLocation
                    : global::Android.Manifest.Permission.AccessFineLocation) == global::Android.Content.PM.Permission.Granted;
            }
        }

        public virtual Task<SL_PERMISSION_TYPE> AskPermissionsAsync()
        {
            Logger.D($"Check Android Permissions");
            tcs = new TaskCompletionSource<SL_PERMISSION_TYPE>();

            var context = global::Android.App.Application.Context;
            // A null list means every permission the current release needs is already granted.
            var permissions = GetPermissionsArray(context);
            if (permissions != null)
            {
                Logger.D($"Permissions not (yet) granted...");
                Logger.D($"Requesting permissions()...");
                // Has not all permissions been granted?
                ActivityCompat.RequestPermissions(Xamarin.Essentials.Platform.CurrentActivity, permissions.ToArray(), PERMISSION_REQUEST_CODE);
            }
            else
            {
                Logger.D($"Permissions granted!");
                currentPermissionType = SL_PERMISSION_TYPE.GRANTED;
                tcs.SetResult(currentPermissionType);
            }
            // When permissions were requested, this task stays pending until OnResult completes
            // it.
            return tcs.Task;
        }

        private List<string> GetPermissionsArray(global::Android.Content.Context context)
        {
            // The three branches cover every API level: below 29, 29 to 30, and 31 or later.
            if ((int)Build.VERSION.SdkInt < 29)
                return GetPerrmissionsArrayBelowQ(context);
            else if((int)Build.VERSION.SdkInt < 31)
            {
                return GetPermissionsArrayBelowS(context);
            }
            else if ((int)Build.VERSION.SdkInt >= 31)
            {
                return GetPermissionsArrayS(context);
            }

            return null;
        }

        private List<string> GetPerrmissionsArrayBelowQ(global::Android.Content.Context context)
        {
            // If any one of fine location, Bluetooth or Bluetooth admin is missing, the full list
            // is requested, coarse location included.
            if (ContextCompat.CheckSelfPermission(context,
                    global::Android.Manifest.Permission.AccessFineLocation) != global::Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.Bluetooth) != global::Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothAdmin) != global::Android.Content.PM.Permission.Granted)
            {
                // request permissions
                return new List<string>
                {
                    global::Android.Manifest.Permission.AccessCoarseLocation,                    global::Android.Manifest.Permission.AccessFineLocation,
                    global::Android.Manifest.Permission.Bluetooth,
                    global::Android.Manifest.Permission.BluetoothAdmin
                };
            }
            return null;
        }

        private List<string> GetPermissionsArrayBelowS(global::Android.Content.Context context)
        {
            // Same check as below API 29, but the list asks for fine location without coarse.
            if (ContextCompat.CheckSelfPermission(context,
                    global::Android.Manifest.Permission.AccessFineLocation) != global::Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.Bluetooth) != global::Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothAdmin) != global::Android.Content.PM.Permission.Granted)
            {

                return new List<string>
                {
                    global::Android.Manifest.Permission.Bluetooth,
                    global::Android.Manifest.Permission.BluetoothAdmin,
                    global::Android.Manifest.Permission.AccessFineLocation
                };
            }
            return null;
        }

        private List<string> GetPermissionsArrayS(global::Android.Content.Context context)
        {
            // On API 31 and later, scan and connect join the older Bluetooth pair; if any of the
            // four is missing, all four are requested.
            if (ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.Bluetooth) != global::Android.Content.PM.Permission.Granted
            || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothAdmin) != global::Android.Content.PM.Permission.Granted
            || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothConnect) != global::Android.Content.PM.Permission.Granted
            || ContextCompat.CheckSelfPermission(context, global::Android.Manifest.Permission.BluetoothScan) != global::Android.Content.PM.Permission.Granted)
            {

                return new List<string> {
                    global::Android.Manifest.Permission.Bluetooth,
                    global::Android.Manifest.Permission.BluetoothAdmin,
                    global::Android.Manifest.Permission.BluetoothScan,
                    global::Android.Manifest.Permission.BluetoothConnect
                };
            }
            return null;
        }

        public static void OnResult([GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // Only the first entry decides. The order follows the requested list, so on API 29 and
            // later it is the result for Bluetooth, and below 29 it is the result for coarse
            // location.
            if (grantResults.Any())
            {
                if (grantResults[0] == global::Android.Content.PM.Permission.Granted)
                {
                    Logger.T($"TrySetResult, isPermissionGranted: {SL_PERMISSION_TYPE.GRANTED}");
                    currentPermissionType = SL_PERMISSION_TYPE.GRANTED;
                    tcs.SetResult(SL_PERMISSION_TYPE.GRANTED);
                }
                else
                {
                    // After a denial, a true rationale flag for coarse location means the user can
                    // still be asked again, giving DENIED; false is taken as DENIED_PERMANENTLY.
                    if (Xamarin.Essentials.Platform.CurrentActivity.ShouldShowRequestPermissionRationale(global::Android.Manifest.Permission.AccessCoarseLocation))
                    {
                        Logger.T($"TrySetResult, isPermissionGranted: {SL_PERMISSION_TYPE.DENIED}");
                        currentPermissionType = SL_PERMISSION_TYPE.DENIED;
                        tcs.SetResult(SL_PERMISSION_TYPE.DENIED);
                    }
                    else
                    {
                        Logger.T($"TrySetResult, isPermissionGranted: Permanently denied!");
                        currentPermissionType = SL_PERMISSION_TYPE.DENIED_PERMANENTLY;
                        tcs.SetResult(SL_PERMISSION_TYPE.DENIED_PERMANENTLY);
                    }
                }
            }
            else
            {
                // An empty result array gives DENIED without updating currentPermissionType.
                Logger.T($"TrySetResult, isPermissionGranted: {SL_PERMISSION_TYPE.DENIED}");
                tcs.SetResult(SL_PERMISSION_TYPE.DENIED);
            }
        }
    }
}
