// Stand-in for the host's IIODeviceManager (008's over Bluetooth LE on a phone, 009's USBDeviceManager over
// USB HID on Windows), for a host with no radio and no USB port. Its headsets are the simulated ones
// (Devices/) the host or a test attaches, by name from the SimulatedDevices catalogue (a Halo transmitter and
// receiver attached together are paired) or as device objects. An attached headset is bound to the first
// configuration it matches (SimulatedDevice.Matches/Bind) that the products register after it was attached,
// so it is the device Device(configuration) hands the endpoint: attach it before the products register, as
// the endpoints ask when they register and listen only to what they got. Discovery reports it from a
// background thread, as the platform's scan does: each bound headset is plugged in (SimulatedDevice.Plug:
// DETACHED -> DISCONNECTED) once, when discovery first finds it; from then on the headset plugs and unplugs
// itself (reset, update) or a test does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Host.Platform.Devices;

namespace RENNONOR.Host.Platform
{
    public sealed class IODeviceManager : IIODeviceManager
    {
        readonly object _lock = new object();
        readonly List<Dictionary<string, object>> _configurations = new List<Dictionary<string, object>>();
        readonly List<Dictionary<string, object>> _unsupportedConfigurations = new List<Dictionary<string, object>>();
        readonly List<SimulatedDevice> _attached = new List<SimulatedDevice>();
        readonly HashSet<SimulatedDevice> _reported = new HashSet<SimulatedDevice>();
        readonly List<object> _observers = new List<object>();

        public bool IsDiscovering { get; private set; }

        public IReadOnlyList<SimulatedDevice> AttachedDevices
        {
            get { lock (_lock) return _attached.ToArray(); }
        }

        public void RegisterConfigurations(List<Dictionary<string, object>> configurations) =>
            Register(configurations, _configurations, false);

        public void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> configurations) =>
            Register(configurations, _unsupportedConfigurations, true);

        // The headset bound to the registered configuration (the same identifier), as 009 looks it up.
        public IIODevice Device(Dictionary<string, object> configuration) => Bound(_configurations, configuration);

        public IIODevice UnsupportedDevice(Dictionary<string, object> configuration) => Bound(_unsupportedConfigurations, configuration);

        // As 008 does: only while the app is in the foreground unless told otherwise; the first observer
        // starts the scan, each observer is kept once.
        public void StartDiscovery(object observer, bool ignoreBackgroundState = false)
        {
            lock (_lock)
            {
                if (!GlobalState.Instance.IsAppInForeground && !ignoreBackgroundState)
                {
                    Logger.W("Ignoring request to start discovery because app is not in foreground and 'ignoreBackgroundState' is set to 'false'.");
                    return;
                }
                if (_observers.Count == 0)
                {
                    IsDiscovering = true;
                    FormsHost.Log.WriteLine($"[devices] discovery started: {_configurations.Count + _unsupportedConfigurations.Count} configurations, {_attached.Count} headsets attached");
                }
                if (!_observers.Contains(observer))
                    _observers.Add(observer);
            }
            ReportAttached();
        }

        public void StartDiscoveryForOtherEndpoint(object observer, bool ignoreBackgroundState = false) =>
            StartDiscovery(observer, ignoreBackgroundState);

        // The scan stops once no observer is left.
        public void StopDiscovery(object observer)
        {
            lock (_lock)
            {
                _observers.Remove(observer);
                if (_observers.Count == 0 && IsDiscovering)
                {
                    IsDiscovering = false;
                    FormsHost.Log.WriteLine("[devices] discovery stopped");
                }
            }
        }

        // New headsets from the SimulatedDevices catalogue, paired where they pair, attached in order.
        // Throws for a name the catalogue does not know (SimulatedDevices.IsKnown).
        public IReadOnlyList<SimulatedDevice> Attach(params string[] names)
        {
            var devices = SimulatedDevices.Create(names);
            foreach (var device in devices)
                Attach(device);
            return devices;
        }

        // Attaches a headset: it is bound to the first configuration it matches that the products register
        // from now on, and discovery plugs it in.
        public void Attach(SimulatedDevice device)
        {
            lock (_lock)
                _attached.Add(device);
        }

        // A headset that dropped off the bus and came back by itself (a unit reset by the updater): 009's watcher
        // reports the removal (DETACHED) but drops an arrival while discovery is off, so it is found again by
        // discovery, now or the next time it runs (DETACHED -> DISCONNECTED).
        public void Rediscover(SimulatedDevice device)
        {
            device.Unplug();
            lock (_lock)
                _reported.Remove(device);
            ReportAttached();
        }

        void Register(List<Dictionary<string, object>> configurations, List<Dictionary<string, object>> registered, bool unsupported)
        {
            lock (_lock)
            {
                foreach (var configuration in configurations)
                {
                    if (registered.Any(other => SameIdentifier(other, configuration)))
                    {
                        Logger.W($"Device for config already exists: {configuration[IODEVICE_CONFIGURATION_KEY.DESCRIPTION]}");
                        continue;
                    }
                    registered.Add(configuration);
                    _attached.FirstOrDefault(device => !IsBound(device) && device.Matches(configuration))?.Bind(configuration, unsupported);
                }
            }
            ReportAttached();
        }

        bool IsBound(SimulatedDevice device) =>
            _configurations.Contains(device.Configuration) || _unsupportedConfigurations.Contains(device.Configuration);

        IIODevice Bound(List<Dictionary<string, object>> registered, Dictionary<string, object> configuration)
        {
            lock (_lock)
                return _attached.FirstOrDefault(device => registered.Contains(device.Configuration) && SameIdentifier(device.Configuration, configuration));
        }

        static bool SameIdentifier(Dictionary<string, object> a, Dictionary<string, object> b) =>
            Equals(a[IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR], b[IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR]);

        // Discovery finds each bound headset once: it is plugged in.
        void ReportAttached()
        {
            SimulatedDevice[] found;
            lock (_lock)
            {
                if (!IsDiscovering)
                    return;
                found = _attached.Where(device => IsBound(device) && _reported.Add(device)).ToArray();
            }
            if (found.Length > 0)
                Task.Run(() =>
                {
                    foreach (var device in found)
                        device.Plug();
                });
        }
    }
}
