/*
 * Routes device discovery and lookup to a BLE device manager created in the constructor. It also
 * checks the Bluetooth adapter's bonded devices for a paired unit by name.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Bluetooth;
using RENNONOR.Android.DependencyService.Platform;
using RENNONOR.Platform;

namespace RENNONOR.Android.DependencyService
{
	public class IODeviceManager : IIODeviceManager
    {
		private BLEDeviceManager BLEDeviceManager { get; set; }

        public IODeviceManager()
		{
			BLEDeviceManager = new BLEDeviceManager();
		}

		public void StartDiscovery()
		{
			BLEDeviceManager.StartDiscovery();
		}

		public void StartDiscovery(bool forceDiscovery)
		{
			BLEDeviceManager.StartDiscovery(forceDiscovery);
		}

		public void StopDiscovery()
		{
			BLEDeviceManager.StopDiscovery();
		}

		/// <summary>
		/// Only contexts that carry a "ble_basename" key are handed to the BLE manager; any other
		/// context yields null. A null context throws at ContainsKey.
		/// </summary>
		public IIODevice Device(Dictionary<string, object> context)
		{
			if (context.ContainsKey ("ble_basename")) {
				return BLEDeviceManager.Device(context);
			}

            return null;
		}

        /// <summary>
        /// Returns true as soon as one bonded device's name contains the fixed model string. A
        /// missing Bluetooth service, adapter or bonded set gives false, and so does any exception.
        /// </summary>
        public bool IsE800Present()
        {
            try
            {
                var context = Application.Context;
                var manager = (BluetoothManager)context.GetSystemService("bluetooth");

                if (manager == null)
                    return false;

                var adapter = manager.Adapter;

                if (adapter == null || adapter.BondedDevices == null)
                    return false;

                foreach (var device in adapter.BondedDevices)
                {
                    // Devices with no name are skipped so that Contains is not called on null.
                    if (device.Name == null)
                        continue;

                    if (device.Name.Contains("SelriMex Elite 800") ||
                        device.Name.Contains("SelriMex Elite 800"))
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Logger.E("IsE800Present() " + e.Message);
                return false;
            }
        }
    }
}
