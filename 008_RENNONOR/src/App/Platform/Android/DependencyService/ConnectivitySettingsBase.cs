/*
 * Queries and changes Bluetooth and location state on Android and opens the related settings
 * pages. IsBluetoothOn and IsLocationOn read the system services and report the outcome through
 * StateChange. TurnOnLocation, and TurnOnBluetooth on newer releases, start a system dialog and
 * wait on one static completion source. The static OnResult completes that source with whether the
 * result was Ok. Each call replaces the source, so only the latest request can be completed.
 * RestartBluetooth registers this instance as a broadcast receiver, and OnReceive turns the
 * adapter back on once it reports Off, then unregisters.
 */
using System;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Xamarin.Essentials;
using RENNONOR.Core;
using RENNONOR.Core.Services.DevicePermissions;
using Debug = System.Diagnostics.Debug;

namespace RENNONOR.App.Platform.Android.DependencyService
{
    public class ConnectivitySettingsBase : BroadcastReceiver, IConnectivitySettingsService
    {
        /// <summary>
        /// Shared by TurnOnLocation, TurnOnBluetooth and OnResult; it is static so OnResult can
        /// reach it without an instance.
        /// </summary>
        private static TaskCompletionSource<bool> tcs;
        /// <summary>
        /// Set by TurnOnBluetooth and consumed by the next IsBluetoothOn call.
        /// </summary>
        private bool _isBluetoothProgrammaticallyTurnedOn;

        public Action<APP_AUTHORIZATION> StateChange { get; set; }
        public BLUETOOTH_STATUS BluetoothStatus { get; set; }
        public object GoogleSignIn { get; private set; }
        /// <summary>
        /// Request codes sent with the location resolution and the Bluetooth enable intent, so
        /// their results can be told apart.
        /// </summary>
        public const int PERMISSION_TURN_ON_LOCATION = 102;
        public const int TURN_ON_BLUETOOTH = 103;

        public ConnectivitySettingsBase() : base()
        {

        }

        public virtual bool? IsBluetoothOn()
        {
            var activity = (BluetoothManager)global::Android.App.Application.Context.GetSystemService(Context.BluetoothService);
            // A pending true from TurnOnBluetooth wins over the adapter state, which may not yet
            // show the change. For example, after Enable() returned true, this call reports on
            // even if the adapter still reads disabled. The flag is cleared below, so the next
            // call reads the adapter again.
            var isEnabled = _isBluetoothProgrammaticallyTurnedOn ? _isBluetoothProgrammaticallyTurnedOn : activity.Adapter.IsEnabled;

            _isBluetoothProgrammaticallyTurnedOn = false;
            StateChange?.Invoke(isEnabled ? APP_AUTHORIZATION.BLUETOOTH_ON : APP_AUTHORIZATION.BLUETOOTH_OFF);
            BluetoothStatus = isEnabled ? BLUETOOTH_STATUS.BLUETOOTH_ON : BLUETOOTH_STATUS.BLUETOOTH_OFF;
            return isEnabled;
        }

        public virtual bool IsLocationOn()
        {
            // API 31 and later skip the check and report true without raising StateChange; earlier
            // releases test only the network provider.
            if ((int)Build.VERSION.SdkInt < 31)
            {
                var activity = (LocationManager)global::Android.App.Application.Context.GetSystemService(Context.LocationService);
                var result = activity.IsProviderEnabled(LocationManager.NetworkProvider);
                StateChange?.Invoke(result ? APP_AUTHORIZATION.LOCATION_ON : APP_AUTHORIZATION.LOCATION_OFF);
                return result;
            }
            else
                return true;
        }

        public virtual async Task<bool> TurnOnLocation()
        {
            tcs = new TaskCompletionSource<bool>();
            LocationRequest locationRequest = LocationRequest.Create();
            locationRequest.SetPriority(LocationRequest.PriorityBalancedPowerAccuracy);

            LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);
            builder.SetAlwaysShow(false);

            try
            {
                // When the settings check succeeds, the result is whether the network provider is
                // enabled, set at once so the await below finishes immediately.
                var response = await LocationServices.GetSettingsClient(global::Android.App.Application.Context).CheckLocationSettingsAsync(builder.Build());
                var service =
                    (LocationManager)
                    global::Android.App.Application.Context.GetSystemService(Context.LocationService);
                tcs.SetResult(service.IsProviderEnabled(LocationManager.NetworkProvider));
            }
            catch (ApiException ex)
            {
                // Status 6 is the one case handled as resolvable: the system dialog is shown and
                // tcs stays pending until OnResult completes it.
                if (ex.StatusCode == 6)
                {
                    try
                    {
                        var resolvable = (ResolvableApiException)ex;
                        resolvable.StartResolutionForResult(Xamarin.Essentials.Platform.CurrentActivity, PERMISSION_TURN_ON_LOCATION);
                    }
                    catch { tcs.TrySetResult(false); }
                }
                else
                    tcs.TrySetResult(false);
            }
            // With any other status code or a failed resolution, tcs completes with false.
            return await tcs.Task;
        }

        public virtual async Task TurnOnBluetooth()
        {
            var activity = (BluetoothManager)global::Android.App.Application.Context.GetSystemService(Context.BluetoothService);
            // Up to API 31 the adapter is enabled directly and Enable's return value is stored.
            // Above that, the system enable dialog is shown and the stored value is whether it
            // returned Ok.
            if ((int)Build.VERSION.SdkInt <= 31)
                _isBluetoothProgrammaticallyTurnedOn = activity.Adapter.Enable();
            else
            {
                tcs = new TaskCompletionSource<bool>();
                var enableBluetooth = new Intent(BluetoothAdapter.ActionRequestEnable);
                ((global::Android.App.Activity)Xamarin.Essentials.Platform.CurrentActivity).StartActivityForResult(enableBluetooth, TURN_ON_BLUETOOTH);
                _isBluetoothProgrammaticallyTurnedOn = await tcs.Task;
            }
        }

        public virtual  void RestartBluetooth()
        {
            Context context = global::Android.App.Application.Context;
            var activity = (BluetoothManager)context.GetSystemService(Context.BluetoothService);
            // The receiver is registered before disabling so the Off broadcast is not missed.
            context.RegisterReceiver(this, new IntentFilter(BluetoothAdapter.ActionStateChanged));
            activity.Adapter.Disable();
        }

        public virtual  void OpenAHSettings()
        {
            Context context = global::Android.App.Application.Context;
            // Opens this app's details page in system settings; NewTask is needed because the
            // activity is started from the application context, not from an activity.
            Intent intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
            global::Android.Net.Uri uri = global::Android.Net.Uri.FromParts("package", context.PackageName, null);
            intent.SetData(uri);
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }

        public virtual  void OpenDeviceSettings()
        {
            Context context = global::Android.App.Application.Context;
            // Opens the system Bluetooth settings page, in a new task for the same reason.
            Intent intent = new Intent(global::Android.Provider.Settings.ActionBluetoothSettings);
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            Logger.T("Reset bluetooth");

            if (intent.Action == BluetoothAdapter.ActionStateChanged)
            {
                // A missing extra reads as int.MinValue, which matches no handled state. Only Off
                // acts: it re-enables the adapter to finish the restart and unregisters, so later
                // state changes are ignored.
                var ble = (State)intent.GetIntExtra(BluetoothAdapter.ExtraState, int.MinValue);
                Logger.D($"BluetoothAdapter.ActionStateChanged: {ble}");
                switch (ble)
                {
                    case State.Off:
                        var activity = (BluetoothManager)context.GetSystemService(Context.BluetoothService);
                        activity.Adapter.Enable();
                        context.UnregisterReceiver(this);
                        break;
                }
            }
        }
        /// <summary>
        /// Completes the current tcs with true only for Result.Ok; any other result, Canceled
        /// included, gives false.
        /// </summary>
        public static void OnResult(global::Android.App.Result resultCode) => tcs.SetResult(resultCode == global::Android.App.Result.Ok);
    }
}
