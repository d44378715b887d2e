/*
 * Platform service that lists the names of paired classic Bluetooth devices.
 */
using System.Collections.Generic;

namespace RENNONOR.Core.Services.ClassicBluetoothStatus
{
    public interface IClassicBluetoothHSStatusManagerService
    {
        List<string> GetPairedDevicesNames();
    }
}
