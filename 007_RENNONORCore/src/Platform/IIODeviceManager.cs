using System.Collections.Generic;

namespace RENNONOR.Core.Platform
{
	/// <summary>
	/// Discovers devices and builds IIODevice instances from registered configurations.
	/// </summary>
	public interface IIODeviceManager
	{
		bool IsDiscovering { get; }

		// Register device configuration
		void RegisterConfigurations(List<Dictionary<string, object>> configurations);

		/// <summary>
		/// Configurations for devices that are detected but not supported.
		/// </summary>
		void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> configurations);

		// a new device for the configuration is returned - MUST Dispose() of devices when no longer needed
		IIODevice Device(Dictionary<string, object> configuration);

		// a new device for the configuration is returned - MUST Dispose() of devices when no longer needed
		IIODevice UnsupportedDevice(Dictionary<string, object> configuration);

		// devices are returned in Connection State Changed events
		void StartDiscovery(object observer, bool ignoreBackgroundState = false);

		// Purpose: Used to start discovery for wPreset/AppSettings reads and writes over the opposite endpoint when no backing device has been assigned.
		void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false);

		/// <summary>
		/// Pass the same observer object that was given to StartDiscovery.
		/// </summary>
		void StopDiscovery(object observer);
	}
}
