/*
 * Serves as the Android entry point for finding I/O devices. It owns one BLEDeviceManager, created
 * in the constructor, and hands configuration registration, device lookup and discovery calls to
 * it. Lookups are served only for criteria that contain a BLE_BASENAME key; any other criteria
 * return null.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Platform.Android.DependencyService;
using RENNONOR.Platform.Android.DependencyService.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.Platform.Android.DependencyService.IODeviceManager))]

namespace RENNONOR.Platform.Android.DependencyService
{
	public class IODeviceManager : IIODeviceManager
	{
		private BLEDeviceManager BLEDeviceManager { get; set; }

		public IODeviceManager()
		{
			BLEDeviceManager = new BLEDeviceManager();
		}

		public void RegisterConfigurations(List<Dictionary<string, object>> matchingCriteria)
		{
			BLEDeviceManager.RegisterConfigurations(matchingCriteria);
		}

		public void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> matchingCriteria)
		{
			BLEDeviceManager.RegisterUnsupportedConfigurations(matchingCriteria);
		}

		public IIODevice Device(Dictionary<string, object> matchingCriteria)
		{
			// Only BLE criteria are recognised, so a dictionary without BLE_BASENAME yields null
			// without consulting the BLE manager; a null dictionary throws on ContainsKey.
			if (matchingCriteria.ContainsKey("BLE_BASENAME"))
			{
				return BLEDeviceManager.Device(matchingCriteria);
			}

			return null;
		}

		public IIODevice UnsupportedDevice(Dictionary<string, object> matchingCriteria)
		{
			if (matchingCriteria.ContainsKey("BLE_BASENAME"))
			{
				return BLEDeviceManager.UnsupportedDevice(matchingCriteria);
			}

			return null;
		}

		public void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false)
		{
		}

		public void StartDiscovery(object observer, bool ignoreBackgroundState = false)
		{
			// The ignoreBackgroundState argument is not passed on: the BLE manager always receives
			// false.
			BLEDeviceManager.StartDiscovery(observer, false);
		}

		public void StopDiscovery(object observer)
		{
			BLEDeviceManager.StopDiscovery(observer);
		}

		/// <summary>
		/// Reflects the discovery state reported by the BLE manager.
		/// </summary>
		public bool IsDiscovering => BLEDeviceManager.IsDiscovering;
	}
}
