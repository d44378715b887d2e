// Stand-in for 008's ClassicBluetoothHSStatus: the names of the headsets paired with the phone, which are
// the headsets plugged into the host's device manager (their generic names).
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Services.ClassicBluetoothStatus;
using Xamarin.Forms;

namespace RENNONOR.Host.Platform
{
    public sealed class ClassicBluetoothHSStatus : IClassicBluetoothHSStatusManagerService
    {
        public List<string> GetPairedDevicesNames() =>
            (DependencyService.Get<IIODeviceManager>() as IODeviceManager)?.AttachedDevices
                .Select(device => device.Configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.GENERIC_NAME, out var name) ? name as string : null)
                .Where(name => name != null)
                .ToList()
            ?? new List<string>();
    }
}
