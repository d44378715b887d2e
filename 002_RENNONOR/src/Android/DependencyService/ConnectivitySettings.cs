/*
 * Checks and changes the phone's Bluetooth and location state for shared code, and opens related
 * settings screens. The status checks read system services through the singleton main activity.
 * They report the result both as a return value and through the optional StateChange callback. The
 * class is also a broadcast receiver, which RestartBluetooth uses to switch the adapter back on
 * once it reports Off.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using RENNONOR.Services.DevicePermissions;
using AndroidPermission = Android.Content.PM.Permission;
using Uri = Android.Net.Uri;
using RENNONOR.Android.DependencyService;
using Xamarin.Forms;

[assembly: Dependency(typeof(ConnectivitySettings))]
namespace RENNONOR.Android.DependencyService
{
    public class ConnectivitySettings : BroadcastReceiver, IConnectivitySettings
    {
        /// <summary>
        /// Optional listener told the result of each Bluetooth or location check; nothing is raised
        /// when it is null.
        /// </summary>
        public Action<APP_AUTHORIZATION> StateChange { get; set; }

        /// <summary>
        /// Updated only by IsBluetoothOn; location checks leave it unchanged.
        /// </summary>
        public BLUETOOTH_STATUS BluetoothStatus { get; set; }

        #region CONSTRUCTOR

        public ConnectivitySettings()
        {
        }

        #endregion

        #region PUBLIC METHODS

        public bool IsBluetoothOn()
        {
            var activity = MainActivity.Instance;
            var manager = (BluetoothManager)activity.GetSystemService(global::Android.Content.Context.BluetoothService);
            bool isBluetoothEnabled = manager.Adapter.IsEnabled;

            // The callback fires before the property is assigned, so a listener that reads
            // BluetoothStatus during the call sees the previous value.
            StateChange?.Invoke(isBluetoothEnabled
                ? APP_AUTHORIZATION.Authorized
                : APP_AUTHORIZATION.NotAuthorized);
            BluetoothStatus = isBluetoothEnabled
                ? BLUETOOTH_STATUS.ON
                : BLUETOOTH_STATUS.OFF;

            return isBluetoothEnabled;
        }

        public bool IsLocationOn()
        {
            var activity = MainActivity.Instance;
            var locationManager = (LocationManager)activity.GetSystemService(global::Android.Content.Context.LocationService);
            // Only the network provider is checked, so a device with GPS on but network location
            // off reports false.
            bool isLocationEnabled = locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

            StateChange?.Invoke(isLocationEnabled
               ? APP_AUTHORIZATION.LocationAuthorized
               : APP_AUTHORIZATION.LocationNotAuthorized);
            return isLocationEnabled;
        }
        
        public async Task TurnOnLocation()
        {
            var activity = MainActivity.Instance;
            var googleClient = new GoogleApiClient.Builder(activity)
                .AddApi(LocationServices.API)
                .Build();
            googleClient.Connect();

            var locationRequest = LocationRequest.Create();
            locationRequest.SetPriority(LocationRequest.PriorityLowPower);

            var gpsBuilder = new LocationSettingsRequest.Builder()
             .AddLocationRequest(locationRequest);
            gpsBuilder.SetAlwaysShow(false);

            var result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(googleClient, gpsBuilder.Build());
            // Only the ResolutionRequired status leads to a prompt; success or any other status
            // returns without action.
            if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
            {
                // Request code 0 is passed, and the user's answer goes to the activity's result
                // handling; this method does not wait for it.
                result.Status.StartResolutionForResult(MainActivity.Instance, 0);
            }
        }

        public void TurnOnBluetooth()
        {
            var activity = MainActivity.Instance;
            var manager = (BluetoothManager)activity.GetSystemService(global::Android.Content.Context.BluetoothService);
            // Enable's return value is ignored, and the method does not wait for the adapter to
            // finish turning on.
            manager.Adapter.Enable();
        }
        
        public void RestartBluetooth()
        {
            var activity = MainActivity.Instance;
            var manager = (BluetoothManager)activity.GetSystemService(global::Android.Content.Context.BluetoothService);
            // The receiver is registered before Disable so that the Off broadcast is not missed.
            activity.RegisterReceiver(this, new IntentFilter(BluetoothAdapter.ActionStateChanged));
            manager.Adapter.Disable();
        }

        public void OpenAHSettings()
        {
            var activity = MainActivity.Instance;
            var intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
            // A package URI built from this app's package name points the settings screen at this
            // app's own details page.
            var uri = Uri.FromParts("package", activity.PackageName, null);
            intent.SetData(uri);
            activity.StartActivity(intent);
        }

        public void OpenDeviceSettings()
        {
            var activity = MainActivity.Instance;
            // Opens the general Bluetooth settings list rather than a single device.
            var intent = new Intent(global::Android.Provider.Settings.ActionBluetoothSettings);
            activity.StartActivity(intent);
        }

        #endregion

        #region OVERRIDE(S)

        public override void OnReceive(Context context, Intent intent)
        {
            Logger.T("Reset bluetooth");

            var action = intent.Action;

            if (action == BluetoothAdapter.ActionStateChanged)
            {
                // A missing extra yields int.MinValue, which matches no case and is ignored.
                State state = (State)intent.GetIntExtra(BluetoothAdapter.ExtraState, int.MinValue);
                Logger.D("BluetoothAdapter.ActionStateChanged: " + state);
                switch (state)
                {
                    case State.Off:
                        {
                            // Once the adapter reports Off it is switched back on and the receiver
                            // unregisters, ending the restart cycle; intermediate states such as
                            // TurningOff are ignored.
                            var manager = (BluetoothManager)context.GetSystemService(Context.BluetoothService);
                            manager.Adapter.Enable();
                            context.UnregisterReceiver(this);
                            break;
                        }
                }
            }
        }

        #endregion
    }
}
