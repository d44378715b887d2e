/*
 * Returns the names of the Bluetooth devices already bonded to the phone's default adapter, and is
 * exposed to shared code through the Xamarin.Forms dependency service.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using RENNONOR.Android.DependencyService;
using RENNONOR.Android.DependencyService.Platform;
using RENNONOR.Discovery;
using RENNONOR.Discovery.Exceptions;
using RENNONOR.Pairing;
using RENNONOR.Services.ClassicBluetoothStatus;

[assembly: Dependency(typeof(ClassicBluetoothHSStatus))]
namespace RENNONOR.Android.DependencyService
{
    public class ClassicBluetoothHSStatus : IClassicBluetoothHSStatusManager
    {

        #region CONSTRUCTOR

        public ClassicBluetoothHSStatus()
        {

        }

        #endregion

        #region IMPLEMENTATION

        public List<string> GetPairedDevicesNames()
        {
            var defaultAdapter = BluetoothAdapter.DefaultAdapter;
            // Discovery is started as a side effect, but the result comes only from the bonded
            // list, so devices found by this scan are not included.
            defaultAdapter.StartDiscovery();

            var ahPairedDevices = defaultAdapter.BondedDevices.ToList();
            return ahPairedDevices.ConvertAll(x => x.Name);
        }

        #endregion

    }
}
