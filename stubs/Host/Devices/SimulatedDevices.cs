// Stand-in: the names the headless start takes for its simulated headsets (--device NAME) and the
// factories behind them. More simulated products register their names here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNONOR.Host.Platform.Devices
{
    public static class SimulatedDevices
    {
        static readonly object _lock = new object();

        static readonly Dictionary<string, Func<SimulatedDevice>> _factories = new Dictionary<string, Func<SimulatedDevice>>(StringComparer.OrdinalIgnoreCase)
        {
            { "halox-tx", () => SimulatedHalo.HaloXTX() },
            { "halox-rx", () => SimulatedHalo.HaloXRX() },
            { "halop-tx", () => SimulatedHalo.HaloPTX() },
            { "halop-rx", () => SimulatedHalo.HaloPRX() },
            { "dagger", () => SimulatedAtlas.Dagger() },
            { "longbow-tx", () => SimulatedAtlas.LongbowTX() },
            { "longbow-rx", () => SimulatedAtlas.LongbowRX() },
            { "viper-x", () => SimulatedViper.ViperX() },
            { "viper-p", () => SimulatedViper.ViperP() },
            { "s700v1-p", () => SimulatedS700v1.S700v1P() },
            { "s700v1-x", () => SimulatedS700v1.S700v1X() },
            { "s700v2-p", () => SimulatedS700v2.S700v2P() },
            { "s700v2-x", () => SimulatedS700v2.S700v2X() },
            { "quick7-mxp", () => SimulatedS700v2.Quick7MXP() },
            { "quick7-mxp-blue", () => SimulatedS700v2.Quick7MXP(blue: true) },
            { "quick7-mpp", () => SimulatedS700v2.Quick7MPP() },
            { "quick7-mpp-107", () => SimulatedS700v2.Quick7MPP(fw107: true) },
            { "airpearl", () => SimulatedAirDevice.AirPearl() },
            { "synbuds", () => SimulatedAirDevice.SynBuds() },
            { "airchatty", () => SimulatedAirDevice.AirChatty() },
            { "elite800-rx", () => new SimulatedElite800() },
            { "halox-tx-xbox", () => new SimulatedHaloXbox() },
        };

        public static IReadOnlyList<string> Names
        {
            get { lock (_lock) return _factories.Keys.OrderBy(name => name).ToList(); }
        }

        public static bool IsKnown(string name)
        {
            lock (_lock)
            {
                return name != null && _factories.ContainsKey(name);
            }
        }

        public static void Register(string name, Func<SimulatedDevice> factory)
        {
            if (string.IsNullOrEmpty(name) || factory == null)
            {
                throw new ArgumentException("A device name needs a factory.");
            }
            lock (_lock)
            {
                _factories[name] = factory;
            }
        }

        /// <summary>
        /// A new, unplugged device of that name.
        /// </summary>
        public static SimulatedDevice Create(string name)
        {
            Func<SimulatedDevice> factory;
            lock (_lock)
            {
                if (name == null || !_factories.TryGetValue(name, out factory))
                {
                    throw new ArgumentException(string.Format("Unknown simulated device '{0}'. Known: {1}.", name, string.Join(", ", Names)), nameof(name));
                }
            }
            return factory();
        }

        /// <summary>
        /// New, unplugged devices for the names, in order; a Halo transmitter and a Halo receiver of
        /// the same model among them are paired (the dongle relays to that headset), and a pair of
        /// earbuds (airpearl, synbuds) gives both earbuds, the left one first.
        /// </summary>
        public static List<SimulatedDevice> Create(IEnumerable<string> names)
        {
            var devices = names.Select(Create)
                .SelectMany(device => device is SimulatedAirDevice air && air.Partner != null ? new SimulatedDevice[] { air, air.Partner } : new[] { device })
                .ToList();
            var halos = devices.OfType<SimulatedHalo>().ToList();
            foreach (var transmitter in halos.Where(halo => halo.Role == HaloRole.TX))
            {
                var receiver = halos.FirstOrDefault(halo => halo.Role == HaloRole.RX && halo.Model == transmitter.Model);
                if (receiver != null)
                {
                    SimulatedHalo.Pair(transmitter, receiver);
                }
            }
            return devices;
        }
    }
}
