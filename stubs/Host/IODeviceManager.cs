// Stand-in for the host's IIODeviceManager (008's over Bluetooth LE on a phone, 009's USBDeviceManager over
// USB HID on Windows), for a host with no radio and no USB port. As there, each configuration the products
// register gets one device object from the start (a DevicePort: what Device(configuration) hands the
// endpoint), and discovery reports the ports whose headset is attached, from a background thread as the
// platform's scan does. The headsets are the simulated ones the host attaches (Attach); the catalogue of
// simulated headsets --device can name is SimulatedHeadsets, empty until they are written, so for now
// discovery starts and reports nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class IODeviceManager : IIODeviceManager
    {
        // The simulated headsets by the name --device gives them, each a new device when attached.
        public static readonly Dictionary<string, Func<IIODevice>> SimulatedHeadsets =
            new Dictionary<string, Func<IIODevice>>(StringComparer.OrdinalIgnoreCase);

        readonly object _lock = new object();
        readonly List<DevicePort> _ports = new List<DevicePort>();
        readonly List<DevicePort> _unsupportedPorts = new List<DevicePort>();
        readonly List<IIODevice> _attached = new List<IIODevice>();
        readonly List<object> _observers = new List<object>();

        public bool IsDiscovering { get; private set; }

        public IReadOnlyList<IIODevice> AttachedDevices
        {
            get { lock (_lock) return _attached.ToArray(); }
        }

        public void RegisterConfigurations(List<Dictionary<string, object>> configurations) =>
            Register(configurations, _ports, false);

        public void RegisterUnsupportedConfigurations(List<Dictionary<string, object>> configurations) =>
            Register(configurations, _unsupportedPorts, true);

        // The port registered for the configuration (the same identifier), as 009 looks it up.
        public IIODevice Device(Dictionary<string, object> configuration) => Port(_ports, configuration);

        public IIODevice UnsupportedDevice(Dictionary<string, object> configuration) => Port(_unsupportedPorts, configuration);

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
                    FormsHost.Log.WriteLine($"[devices] discovery started: {_ports.Count + _unsupportedPorts.Count} configurations, {_attached.Count} headsets attached");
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

        // Plugs in the simulated headset the catalogue knows by this name; false when it knows none.
        public bool Attach(string name)
        {
            if (!SimulatedHeadsets.TryGetValue(name, out var create))
                return false;
            Attach(create());
            return true;
        }

        // Plugs in a headset: it takes the first free port whose configuration it matches (now, or when
        // the products register theirs), and discovery reports it.
        public void Attach(IIODevice device)
        {
            lock (_lock)
            {
                _attached.Add(device);
                _ports.Concat(_unsupportedPorts).FirstOrDefault(port => port.Accepts(device))?.Plug(device);
            }
            ReportAttached();
        }

        void Register(List<Dictionary<string, object>> configurations, List<DevicePort> ports, bool unsupported)
        {
            lock (_lock)
            {
                foreach (var configuration in configurations)
                {
                    if (PortIn(ports, configuration) != null)
                    {
                        Logger.W($"Device for config already exists: {configuration[IODEVICE_CONFIGURATION_KEY.DESCRIPTION]}");
                        continue;
                    }
                    var port = new DevicePort(configuration, unsupported);
                    ports.Add(port);
                    var device = _attached.FirstOrDefault(d => port.Accepts(d) && !_ports.Concat(_unsupportedPorts).Any(p => p.Device == d));
                    if (device != null)
                        port.Plug(device);
                }
            }
            ReportAttached();
        }

        IIODevice Port(List<DevicePort> ports, Dictionary<string, object> configuration)
        {
            lock (_lock)
                return PortIn(ports, configuration);
        }

        static DevicePort PortIn(List<DevicePort> ports, Dictionary<string, object> configuration) =>
            ports.FirstOrDefault(port => Equals(port.Configuration[IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR],
                configuration[IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR]));

        void ReportAttached()
        {
            DevicePort[] found;
            lock (_lock)
            {
                if (!IsDiscovering)
                    return;
                found = _ports.Concat(_unsupportedPorts).Where(port => port.Device != null && !port.Reported).ToArray();
                foreach (var port in found)
                    port.Reported = true;
            }
            if (found.Length > 0)
                Task.Run(() =>
                {
                    foreach (var port in found)
                        port.ReportAttached();
                });
        }
    }
}
