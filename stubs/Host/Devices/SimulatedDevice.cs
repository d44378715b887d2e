// Stand-in for a USB HID device of the Windows/Android host (009's HIDDevice over a real headset): a
// simulated device with no hardware behind it. It is plugged and unplugged by the host or a test
// (Plug/Unplug: DETACHED <-> DISCONNECTED), connected by the Core (Connect: CONNECTING -> CONNECTED),
// takes 64-byte output reports through WriteBuffer and answers with 64-byte input reports raised
// later on a thread-pool thread, in order, as HID input arrives. What a report means is up to the
// subclass (SimulatedDIAGHeadset and the products built on it).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Products;
using Version = RENNONOR.Core.Products.Version;

namespace RENNONOR.Host.Platform.Devices
{
    public abstract class SimulatedDevice : IIODevice
    {
        /// <summary>
        /// Size of the HID reports without their report ID (the DIAG frame size).
        /// </summary>
        public const int REPORT_SIZE = 64;

        /// <summary>
        /// The vendor-defined HID collection the DIAG channel sits on.
        /// </summary>
        public const ushort DIAG_USAGE_PAGE = 0xFF00;
        public const ushort DIAG_USAGE_ID = 0x0001;

        static int _instances;

        readonly object _stateLock = new object();
        readonly object _eventLock = new object();
        readonly object _queueLock = new object();
        readonly object _framesLock = new object();
        readonly List<byte[]> _receivedFrames = new List<byte[]>();
        readonly Dictionary<string, byte[]> _firmwareImages = new Dictionary<string, byte[]>();
        CONNECTION_STATE _connectionState = CONNECTION_STATE.DETACHED;
        Task _queue = Task.CompletedTask;

        protected SimulatedDevice(string description, USB_VID vendorId, USB_PID productId,
            LOGICAL_TRANSPORT_TYPE logicalTransportType = LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT,
            ushort usagePage = DIAG_USAGE_PAGE, ushort usageId = DIAG_USAGE_ID)
        {
            Description = description;
            VendorId = vendorId;
            ProductId = productId;
            LogicalTransportType = logicalTransportType;
            UsagePage = usagePage;
            UsageId = usageId;

            int instance = Interlocked.Increment(ref _instances);
            // Shaped like a Windows HID instance path: 009 reads VID_xxxx/PID_xxxx out of it.
            NativeIdentifier = string.Format(@"\\?\HID#VID_{0:X4}&PID_{1:X4}#SIM{2:D4}#{{4d1e55b2-f16f-11cf-88cb-001111000030}}",
                (ushort)vendorId, (ushort)productId, instance);

            Configuration = new Dictionary<string, object>
            {
                { IODEVICE_CONFIGURATION_KEY.GENERIC_NAME, description },
                { IODEVICE_CONFIGURATION_KEY.DESCRIPTION, description },
                { IODEVICE_CONFIGURATION_KEY.IDENTIFIER_UUID_STR, Guid.NewGuid().ToString() },
                { IODEVICE_CONFIGURATION_KEY.CHANNEL_COUNT, 1 },
                { IODEVICE_CONFIGURATION_KEY.CHANNEL_DESCRIPTIONS, new[] { "DIAG" } },
                { IODEVICE_CONFIGURATION_KEY.ALLOWS_DUPLICATES, false },
                { IODEVICE_CONFIGURATION_KEY.USB_VID, vendorId },
                { IODEVICE_CONFIGURATION_KEY.USB_PID, productId },
                { IODEVICE_CONFIGURATION_KEY.USB_INTERFACE_INDEX, USB_INTERFACE_INDEX.NONE },
                { IODEVICE_CONFIGURATION_KEY.USB_LOGICAL_TRANSPORT_TYPE, logicalTransportType },
            };
            if (logicalTransportType == LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT)
            {
                Configuration[IODEVICE_CONFIGURATION_KEY.USB_HID_USAGE_PAGE] = usagePage;
                Configuration[IODEVICE_CONFIGURATION_KEY.USB_HID_USAGE_ID] = usageId;
            }
        }

        #region Identity

        public string Description { get; }

        public USB_VID VendorId { get; }

        public USB_PID ProductId { get; }

        public ushort UsagePage { get; }

        public ushort UsageId { get; }

        /// <summary>
        /// The running firmware; the desktop updater stand-in replaces it.
        /// </summary>
        public Version FirmwareVersion { get; set; }

        /// <summary>
        /// The images the last firmware update wrote, by their version.ini key (FW, EXTFLASH, ...).
        /// </summary>
        public IReadOnlyDictionary<string, byte[]> FirmwareImages
        {
            get { lock (_firmwareImages) return new Dictionary<string, byte[]>(_firmwareImages); }
        }

        #endregion

        #region Timing (milliseconds)

        /// <summary>
        /// Time from Connect to CONNECTED (the host opening the HID handle).
        /// </summary>
        public int ConnectDelay { get; set; } = 10;

        /// <summary>
        /// Time from an output report to the input report answering it.
        /// </summary>
        public int ResponseDelay { get; set; } = 2;

        /// <summary>
        /// Time a reset or a firmware update keeps the device off the bus.
        /// </summary>
        public int RebootDelay { get; set; } = 300;

        #endregion

        #region IIODevice

        public event EventHandler<ConnectionStateChangedEventArgs> UnsupportedConnectionStateChanged;
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
        public event EventHandler<BufferReceivedEventArgs> BufferReceived;
        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        /// <summary>
        /// The device's own description until a device manager binds it to the endpoint
        /// configuration it matches (Bind); then that very dictionary, as the endpoints compare it by
        /// reference.
        /// </summary>
        public Dictionary<string, object> Configuration { get; private set; }

        public virtual object NativeIdentifier { get; }

        /// <summary>
        /// HID has one channel.
        /// </summary>
        public virtual HashSet<int> AvailableChannels => new HashSet<int> { 0 };

        public virtual PHYSICAL_TRANSPORT_TYPE PhysicalTransportType => PHYSICAL_TRANSPORT_TYPE.USB;

        public LOGICAL_TRANSPORT_TYPE LogicalTransportType { get; }

        public CONNECTION_STATE ConnectionState
        {
            get { lock (_stateLock) return _connectionState; }
        }

        /// <summary>
        /// DISCONNECTED -> CONNECTING at once, CONNECTING -> CONNECTED after ConnectDelay. Ignored while
        /// connecting or connected; a device that is not plugged in reports FAILED_CONNECT.
        /// </summary>
        public void Connect()
        {
            lock (_eventLock)
            {
                var state = ConnectionState;
                if (state == CONNECTION_STATE.CONNECTING || state == CONNECTION_STATE.CONNECTED)
                {
                    Logger.D(string.Format("[{0}] Connect ignored in state {1}", Description, state));
                    return;
                }
                if (!SetState(CONNECTION_STATE.CONNECTING, s => s == CONNECTION_STATE.DISCONNECTED))
                {
                    Post(() => RaiseError(Error.CODE.FAILED_CONNECT, "The device is not plugged in."));
                    return;
                }
            }
            Post(() => SetState(CONNECTION_STATE.CONNECTED, s => s == CONNECTION_STATE.CONNECTING), ConnectDelay);
        }

        /// <summary>
        /// CONNECTING or CONNECTED -> DISCONNECTED; the device stays plugged in.
        /// </summary>
        public void Disconnect()
        {
            SetState(CONNECTION_STATE.DISCONNECTED, s => s == CONNECTION_STATE.CONNECTED || s == CONNECTION_STATE.CONNECTING);
        }

        /// <summary>
        /// As 009: applied only when endpointName is this device's configured DESCRIPTION or
        /// GENERIC_NAME (the endpoint it is bound to).
        /// </summary>
        public void ChangeState(CONNECTION_STATE state, string endpointName)
        {
            if (endpointName == null)
            {
                return;
            }
            object description, genericName;
            Configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.DESCRIPTION, out description);
            Configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.GENERIC_NAME, out genericName);
            if (endpointName.Equals(description as string) || endpointName.Equals(genericName as string))
            {
                SetState(state, s => true);
            }
        }

        /// <summary>
        /// Sends one output report: the buffer (at most 64 bytes, zero-padded to 64) behind report ID
        /// 0. The answer, if any, comes through BufferReceived on channel 0 after ResponseDelay, with
        /// the input report's ID removed. Faults come through ErrorOccurred, as on 009.
        /// </summary>
        public virtual void WriteBuffer(byte[] buf, int channel = 0)
        {
            if (buf == null)
            {
                Post(() => RaiseError(Error.CODE.WRITE_FAIL, "Nothing to write."));
                return;
            }
            var state = ConnectionState;
            if (state != CONNECTION_STATE.CONNECTED)
            {
                Post(() => RaiseError(Error.CODE.BAD_STATE, "Cannot write data while in state: " + state));
                return;
            }
            object presenceOnly;
            if (Configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.HID_PRESENCE_ONLY, out presenceOnly) && presenceOnly is bool && (bool)presenceOnly)
            {
                Logger.W(string.Format("[{0}] Attempting to write to a HID_PRESENCE_ONLY device!", Description));
                return;
            }
            if (buf.Length > REPORT_SIZE)
            {
                Post(() => RaiseError(Error.CODE.WRITE_FAIL, string.Format("A {0}-byte buffer does not fit a {1}-byte output report.", buf.Length, REPORT_SIZE)));
                return;
            }

            // Output report: [report ID 0, 64 bytes]; the device reads the 64 bytes after the ID.
            byte[] report = new byte[REPORT_SIZE + 1];
            Array.Copy(buf, 0, report, 1, buf.Length);
            byte[] frame = new byte[REPORT_SIZE];
            Array.Copy(report, 1, frame, 0, REPORT_SIZE);

            lock (_framesLock)
            {
                _receivedFrames.Add(frame);
            }

            Post(() =>
            {
                byte[] answer = OnOutputReport((byte[])frame.Clone());
                if (answer != null)
                {
                    SendInputReport(answer);
                }
            }, ResponseDelay);
        }

        #endregion

        #region Plugging, matching

        public bool IsPlugged => ConnectionState != CONNECTION_STATE.DETACHED;

        /// <summary>
        /// Plugs the device in: DETACHED -> DISCONNECTED (the Core's "newly attached").
        /// </summary>
        public void Plug()
        {
            if (SetState(CONNECTION_STATE.DISCONNECTED, s => s == CONNECTION_STATE.DETACHED))
            {
                OnPlugged();
            }
        }

        /// <summary>
        /// Pulls the device out: a connected device first drops to DISCONNECTED (the Core's
        /// "disconnected"), then DISCONNECTED -> DETACHED.
        /// </summary>
        public void Unplug()
        {
            lock (_eventLock)
            {
                SetState(CONNECTION_STATE.DISCONNECTED, s => s != CONNECTION_STATE.DETACHED && s != CONNECTION_STATE.DISCONNECTED);
                SetState(CONNECTION_STATE.DETACHED, s => s != CONNECTION_STATE.DETACHED);
            }
        }

        /// <summary>
        /// Whether an endpoint configuration describes this device: same USB VID and PID, and the same
        /// logical transport and HID usage page/id where the configuration names them.
        /// </summary>
        public virtual bool Matches(Dictionary<string, object> configuration)
        {
            if (configuration == null)
            {
                return false;
            }
            object vid, pid, transport, usagePage, usageId;
            if (!configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.USB_VID, out vid) ||
                !configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.USB_PID, out pid))
            {
                return false;
            }
            if (Number(vid) != (int)VendorId || Number(pid) != (int)ProductId)
            {
                return false;
            }
            if (configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.USB_LOGICAL_TRANSPORT_TYPE, out transport) &&
                Number(transport) != (int)LogicalTransportType)
            {
                return false;
            }
            if (LogicalTransportType == LOGICAL_TRANSPORT_TYPE.HID_INPUT_OUTPUT)
            {
                if (configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.USB_HID_USAGE_PAGE, out usagePage) && Number(usagePage) != UsagePage)
                {
                    return false;
                }
                if (configuration.TryGetValue(IODEVICE_CONFIGURATION_KEY.USB_HID_USAGE_ID, out usageId) && Number(usageId) != UsageId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the endpoint configuration this device is handed out for (IIODeviceManager.Device,
        /// or UnsupportedDevice: then its connection changes are raised as
        /// UnsupportedConnectionStateChanged), so Configuration is that dictionary itself.
        /// </summary>
        public void Bind(Dictionary<string, object> configuration, bool unsupported = false)
        {
            if (!Matches(configuration))
            {
                throw new ArgumentException(string.Format("The configuration does not describe {0}.", this), nameof(configuration));
            }
            Configuration = configuration;
            IsUnsupported = unsupported;
        }

        /// <summary>
        /// Bound to an unsupported product's configuration.
        /// </summary>
        public bool IsUnsupported { get; private set; }

        #endregion

        #region What reached the device

        /// <summary>
        /// Every 64-byte frame written to the device, oldest first.
        /// </summary>
        public IReadOnlyList<byte[]> ReceivedFrames
        {
            get { lock (_framesLock) return _receivedFrames.ToArray(); }
        }

        public void ClearReceivedFrames()
        {
            lock (_framesLock)
            {
                _receivedFrames.Clear();
            }
        }

        /// <summary>
        /// Completes once everything the device has queued so far (answers, state changes, a
        /// reboot) has been raised.
        /// </summary>
        public Task WhenIdle()
        {
            lock (_queueLock)
            {
                return _queue;
            }
        }

        #endregion

        #region Firmware

        /// <summary>
        /// The device leaves its application mode to be flashed (it drops off the bus).
        /// </summary>
        public virtual void BeginFirmwareUpdate()
        {
            Unplug();
        }

        /// <summary>
        /// Stores the images and the new version, then the device restarts in its application mode
        /// (plugged in again).
        /// </summary>
        public virtual void CompleteFirmwareUpdate(Version version, IDictionary<string, byte[]> images)
        {
            lock (_firmwareImages)
            {
                _firmwareImages.Clear();
                foreach (var image in images)
                {
                    _firmwareImages[image.Key] = image.Value;
                }
            }
            FirmwareVersion = version;
            Plug();
        }

        #endregion

        #region For subclasses

        /// <summary>
        /// Answers one output report (64 bytes, report ID removed) with an input report (64 bytes) or
        /// null for none. Runs on the device's queue, in the order the reports were written.
        /// </summary>
        protected abstract byte[] OnOutputReport(byte[] report);

        /// <summary>
        /// Called after the device was plugged in.
        /// </summary>
        protected virtual void OnPlugged()
        {
        }

        /// <summary>
        /// Raises an input report (64 bytes) as the host does: the report arrives with ID 0 in front
        /// and the host hands the 64 bytes after it on. Dropped unless connected.
        /// </summary>
        protected void SendInputReport(byte[] data)
        {
            if (ConnectionState != CONNECTION_STATE.CONNECTED)
            {
                Logger.D(string.Format("[{0}] Input report dropped, not connected.", Description));
                return;
            }
            byte[] report = new byte[REPORT_SIZE + 1];
            Array.Copy(data, 0, report, 1, Math.Min(data.Length, REPORT_SIZE));
            byte[] trimmed = new byte[REPORT_SIZE];
            Array.Copy(report, 1, trimmed, 0, REPORT_SIZE);
            BufferReceived?.Invoke(this, new BufferReceivedEventArgs(trimmed, 0));
        }

        /// <summary>
        /// Raises data the device sent as it arrived, on the given channel (a transport without
        /// reports, such as a GATT notification).
        /// </summary>
        protected void RaiseBufferReceived(byte[] data, int channel)
        {
            BufferReceived?.Invoke(this, new BufferReceivedEventArgs(data, channel));
        }

        /// <summary>
        /// Keeps a frame written to the device for ReceivedFrames.
        /// </summary>
        protected void RecordReceivedFrame(byte[] frame)
        {
            lock (_framesLock)
            {
                _receivedFrames.Add(frame);
            }
        }

        /// <summary>
        /// Off the bus for RebootDelay, then plugged in again; only a plugged device reboots.
        /// Queued, so it happens after the answer being built.
        /// </summary>
        protected void Reboot(Action onRestarted = null)
        {
            if (!IsPlugged)
            {
                onRestarted?.Invoke();
                return;
            }
            Post(Unplug);
            Post(() =>
            {
                onRestarted?.Invoke();
                Plug();
            }, RebootDelay);
        }

        /// <summary>
        /// Runs an action on the device's queue (a thread-pool thread) after delay milliseconds and
        /// after everything queued before it.
        /// </summary>
        protected void Post(Action action, int delay = 0)
        {
            lock (_queueLock)
            {
                _queue = _queue.ContinueWith(async previous =>
                {
                    if (delay > 0)
                    {
                        await Task.Delay(delay).ConfigureAwait(false);
                    }
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Logger.E(string.Format("[{0}] {1}", Description, e));
                    }
                }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default).Unwrap();
            }
        }

        protected void RaiseError(Error.CODE code, string description)
        {
            var error = new Error(GetType().Name, code, description);
            Logger.E(string.Format("[{0}] {1}", Description, error));
            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(error));
        }

        #endregion

        /// <summary>
        /// Moves to newState when the current state passes the test; raises ConnectionStateChanged
        /// (new, old). Transitions are raised one at a time, in order.
        /// </summary>
        bool SetState(CONNECTION_STATE newState, Func<CONNECTION_STATE, bool> from)
        {
            lock (_eventLock)
            {
                CONNECTION_STATE oldState;
                lock (_stateLock)
                {
                    oldState = _connectionState;
                    if (oldState == newState || !from(oldState))
                    {
                        return false;
                    }
                    _connectionState = newState;
                }
                Logger.D(string.Format("[{0}] {1} -> {2}", Description, oldState, newState));
                (IsUnsupported ? UnsupportedConnectionStateChanged : ConnectionStateChanged)?.Invoke(this, new ConnectionStateChangedEventArgs(newState, oldState));
                return true;
            }
        }

        static int Number(object value)
        {
            return Convert.ToInt32(value);
        }

        public override string ToString()
        {
            return string.Format("{0} [VID 0x{1:X4}, PID 0x{2:X4}, {3}]", Description, (ushort)VendorId, (ushort)ProductId, ConnectionState);
        }
    }
}
