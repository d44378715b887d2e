// Part of the IODeviceManager stand-in: the device object the manager hands an endpoint for one registered
// configuration, as 009's USBDevice is for the USB port a headset may be plugged into. It carries the
// configuration (the endpoint reads its description and identifier) and reads as DETACHED until a headset
// is plugged in and discovery has reported it; from then on it passes the endpoint's calls to the headset
// and the headset's events to the endpoint, with itself as the sender (an unsupported product's port
// raises its connection changes as UnsupportedConnectionStateChanged).
// A headset fits the port when the keys of its transport (USB: vendor, product, logical transport; BLE:
// base name; classic Bluetooth: name) hold the same values in both configurations.
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;

namespace RENNONOR.Host.Platform
{
    sealed class DevicePort : IIODevice
    {
        static readonly Dictionary<PHYSICAL_TRANSPORT_TYPE, string[]> TransportKeys = new Dictionary<PHYSICAL_TRANSPORT_TYPE, string[]>
        {
            [PHYSICAL_TRANSPORT_TYPE.USB] = new[] { IODEVICE_CONFIGURATION_KEY.USB_VID, IODEVICE_CONFIGURATION_KEY.USB_PID, IODEVICE_CONFIGURATION_KEY.USB_LOGICAL_TRANSPORT_TYPE },
            [PHYSICAL_TRANSPORT_TYPE.BLE] = new[] { IODEVICE_CONFIGURATION_KEY.BLE_BASENAME },
            [PHYSICAL_TRANSPORT_TYPE.BTC] = new[] { IODEVICE_CONFIGURATION_KEY.BTC_NAME },
        };

        readonly bool _unsupported;

        public DevicePort(Dictionary<string, object> configuration, bool unsupported)
        {
            Configuration = configuration;
            _unsupported = unsupported;
        }

        public event EventHandler<ConnectionStateChangedEventArgs> UnsupportedConnectionStateChanged;
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
        public event EventHandler<BufferReceivedEventArgs> BufferReceived;
        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        // The headset plugged into this port, if any.
        public IIODevice Device { get; private set; }

        // Set by the manager once discovery has found the headset.
        public bool Reported { get; set; }

        IIODevice Reachable => Reported ? Device : null;

        public Dictionary<string, object> Configuration { get; }

        public CONNECTION_STATE ConnectionState => Reachable?.ConnectionState ?? CONNECTION_STATE.DETACHED;

        public PHYSICAL_TRANSPORT_TYPE PhysicalTransportType => Device?.PhysicalTransportType ?? PHYSICAL_TRANSPORT_TYPE.UNKNOWN;

        public LOGICAL_TRANSPORT_TYPE LogicalTransportType => Device?.LogicalTransportType ?? LOGICAL_TRANSPORT_TYPE.UNKNOWN;

        public object NativeIdentifier => Device?.NativeIdentifier;

        public HashSet<int> AvailableChannels => Device?.AvailableChannels ?? new HashSet<int>();

        public bool Accepts(IIODevice device) =>
            Device == null && TransportKeys.TryGetValue(device.PhysicalTransportType, out var keys) && keys.All(key =>
                Configuration.TryGetValue(key, out var expected) && device.Configuration.TryGetValue(key, out var actual) && SameValue(expected, actual));

        public void Plug(IIODevice device)
        {
            Device = device;
            device.ConnectionStateChanged += (sender, e) =>
            {
                if (Reported)
                    RaiseConnectionStateChanged(e);
            };
            device.BufferReceived += (sender, e) => BufferReceived?.Invoke(this, e);
            device.ErrorOccurred += (sender, e) => ErrorOccurred?.Invoke(this, e);
        }

        // Discovery found the headset: DETACHED to the state it is in (DISCONNECTED: attached, not connected).
        public void ReportAttached() =>
            RaiseConnectionStateChanged(new ConnectionStateChangedEventArgs(Device.ConnectionState, CONNECTION_STATE.DETACHED));

        public void Connect() => Reachable?.Connect();

        public void Disconnect() => Reachable?.Disconnect();

        public void ChangeState(CONNECTION_STATE state, string endpointName) => Reachable?.ChangeState(state, endpointName);

        public void WriteBuffer(byte[] buf, int channel = 0)
        {
            var device = Reachable;
            if (device != null)
                device.WriteBuffer(buf, channel);
            else
                ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(new Error(GetType().Name, Error.CODE.IO, $"No headset attached to {Configuration[IODEVICE_CONFIGURATION_KEY.DESCRIPTION]}")));
        }

        void RaiseConnectionStateChanged(ConnectionStateChangedEventArgs e)
        {
            if (_unsupported)
                UnsupportedConnectionStateChanged?.Invoke(this, e);
            else
                ConnectionStateChanged?.Invoke(this, e);
        }

        // Configurations hold numbers as enums or as plain integers of any width.
        static bool SameValue(object expected, object actual) =>
            Equals(expected, actual) || IsInteger(expected) && IsInteger(actual) && Convert.ToInt64(expected) == Convert.ToInt64(actual);

        static bool IsInteger(object value) =>
            value is IConvertible convertible && convertible.GetTypeCode() is >= TypeCode.SByte and <= TypeCode.UInt64;
    }
}
