/*
 * Lists the names of the Bluetooth devices already bonded with the phone, as read from the system
 * Bluetooth adapter.
 */
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Bluetooth;
using Android.Telephony;

using RENNONOR.Core.Services.ClassicBluetoothStatus;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.ClassicBluetoothHSStatus))]

namespace RENNONOR.Platform.Android.DependencyService
{
	public class ClassicBluetoothHSStatus : IClassicBluetoothHSStatusManagerService
    {
        public ClassicBluetoothHSStatus() { }

        public List<string> GetPairedDevicesNames()
        {
            BluetoothAdapter adapter = ((BluetoothManager)Application.Context.GetSystemService(Application.BluetoothService)).Adapter;
            // Discovery is started before the bonded list is read, but the method does not wait
            // for it, so the result holds only devices that were already bonded.
            adapter.StartDiscovery();
            return adapter.BondedDevices.ToList().ConvertAll(x => x.Name);
        }
    }
}
