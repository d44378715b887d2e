/*
 * Wraps one USB HID device for Windows Runtime apps as a single-channel byte stream. Connect looks
 * the device up by instance id, opens it read-write and subscribes to its input reports. Each
 * incoming report loses its leading report-ID byte before it is passed to the base class's
 * BufferReceived event. WriteBuffer does the reverse: it prepends a zero report ID and sends the
 * result as an output report. Connect must succeed before WriteBuffer is called, because writes
 * are refused unless the state is CONNECTED.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Collections.Generic;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.Devices.Enumeration;
using Windows.Devices.HumanInterfaceDevice;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform {
    public class HIDDevice : USBDevice {
        //*************************************** TRANSPORT specific ***********/
        internal ushort UsagePage => (ushort)Configuration["HID_USAGE_PAGE"];
        internal ushort UsageID => (ushort)Configuration["HID_USAGE_ID"];
        /// <summary>
        /// Only Connect sets this handle and Disconnect clears it; WriteBuffer relies on it being
        /// non-null while the state is CONNECTED.
        /// </summary>
        private HidDevice _hidDevice {get; set;}

        public HIDDevice(USBDeviceManager manager, Dictionary<string, object> context) : base(manager, context) {
        }

        /// <summary>
        /// Dispose and OnUnAttached both call ResetState, which this class does not override, so
        /// the base version runs and only writes a trace log.
        /// </summary>
        public void Dispose() {
            ResetState();
        }

        public void OnUnAttached() {
            ResetState();
        }

        public async override void Connect() {
            Logger.T("");
            if(ConnectionState == CONNECTION_STATE.CONNECTING || ConnectionState == CONNECTION_STATE.CONNECTED) {
                Logger.D("Request to Connect ignored for state: " + Utilities.String(ConnectionState));
                return; //ignore, already in progress
            }

            // The state is set before the first await, so a second Connect made while the lookup
            // is still running hits the guard above and returns.
            ConnectionState = CONNECTION_STATE.CONNECTING;
            // The AQS "~~" operator does a contains match, so this finds devices whose instance id
            // contains NativeIdentifier; only the first match is opened.
            String deviceSelector = "System.Devices.DeviceInstanceId:~~\"" + (string)NativeIdentifier + "\"";
            DeviceInformationCollection devices = await DeviceInformation.FindAllAsync(deviceSelector);
            if(devices.Count == 0) {
                //weird, we were just enumerating and found it...??
                OnError(new Error(GetType().Name, Error.CODE.HARDWARE_UNAVAILABLE, "Device could not be reaccessed!"));
                return;
            }

            // FromIdAsync returns null when the device cannot be opened (for example, access
            // denied or in use); the device goes back to DISCONNECTED so a later Connect tries again.
            _hidDevice = await HidDevice.FromIdAsync(devices[0].Id, FileAccessMode.ReadWrite);
            if(_hidDevice == null) {
                ConnectionState = CONNECTION_STATE.DISCONNECTED;
                OnError(new Error(GetType().Name, Error.CODE.FAILED_OPENING_USB_CONNECTION, "Device could not be opened!"));
                return;
            }
            // The handler is attached before the state becomes CONNECTED, so listeners that react
            // to the state change can already receive reports.
            _hidDevice.InputReportReceived += HandleHidDeviceInputReportReceived;
            ConnectionState = CONNECTION_STATE.CONNECTED;
        }

        /// <summary>
        /// Closes the opened device; the device stays attached, so the state goes back to
        /// DISCONNECTED and a later Connect opens it again.
        /// </summary>
        public override void Disconnect() {
            Logger.T("");
            if(_hidDevice != null) {
                // The handler is detached before Dispose so no report arrives on a released
                // handle.
                _hidDevice.InputReportReceived -= HandleHidDeviceInputReportReceived;
                _hidDevice.Dispose();
                _hidDevice = null;
            }
            // DETACHED and DISCONNECTED are left unchanged; only an open or opening device returns
            // to DISCONNECTED.
            if(ConnectionState == CONNECTION_STATE.CONNECTING || ConnectionState == CONNECTION_STATE.CONNECTED) {
                ConnectionState = CONNECTION_STATE.DISCONNECTED;
            }
        }

        public void HandleHidDeviceInputReportReceived(object sender, HidInputReportReceivedEventArgs args) {
            try {
                HidInputReport report = args.Report;
                DataReader reader = DataReader.FromBuffer(report.Data);
                byte[] receivedBytes = new byte[report.Data.Length];
                reader.ReadBytes(receivedBytes);
                //to be consistent with the core implementation, and with HIDLib for Android, ignore the report ID when passing to clients
                //In Core, MiddleLayerWriter applies the 0x00 report ID on WriteBuffer()
                byte[] btrim = new byte[receivedBytes.Length-1];
                // Every byte is shifted down by one, which drops index 0; for example {0x00, 0x11,
                // 0x22} becomes {0x11, 0x22}.
                for(int i=1; i<receivedBytes.Length; i++) {
                    btrim[i-1] = receivedBytes[i];
                }
                OnBufferReceived(btrim);
            } catch (Exception e) {
                // Any exception here is reported as an UNKOWN error. This includes a zero-length
                // report, for which the array size of -1 throws.
                OnError(new Error(GetType().Name, Error.CODE.UNKOWN, String.Format("{0}", e)));
            }
        }

        //**********************************  IIODevice *************************

        public async override void WriteBuffer(byte[] buf, int channel) {
            Logger.T("");
            // Writes are accepted only while CONNECTED; any other state produces a BAD_STATE error
            // instead.
            if(ConnectionState == CONNECTION_STATE.CONNECTED) {
                // HID_PRESENCE_ONLY is optional, and a missing key means writing is allowed.
                if(Configuration.ContainsKey("HID_PRESENCE_ONLY") && (bool)Configuration["HID_PRESENCE_ONLY"]) {
                    Logger.W("Attempting to write to a HID_PRESENCE_ONLY device!");
                    return;
                }

                // The payload is copied one position right behind a zero byte; for example {0xAA,
                // 0xBB} becomes {0x00, 0xAA, 0xBB}.
                byte[] b = new byte[buf.Length+1]; //add unused report ID to buffer
                b[0] = 0;
                for(int i=0; i < buf.Length; i++) {
                    b[i+1] = buf[i];
                }

                try {
                    DataWriter dataWriter = new DataWriter();
                    dataWriter.WriteBytes(b);
                    HidOutputReport report = _hidDevice.CreateOutputReport();
                    report.Data = dataWriter.DetachBuffer();
                    // SendOutputReportAsync returns the number of bytes written, so a result of 0
                    // is reported as WRITE_FAIL.
                    uint ret = await _hidDevice.SendOutputReportAsync(report);
                    if(ret == 0) {
                        OnError(new Error(GetType().Name, Error.CODE.WRITE_FAIL, String.Format("Error writing buffer: {0}", ret)));
                    }
                } catch (Exception e) {
                    string readable = RENNONOR.Core.Utilities.Utilities.GetEnglishMessageAndStackTrace(e);
                    // The error code is chosen from the exception text: a message containing "not
                    // connected" maps to NOT_CONNECTED, and anything else maps to UNKOWN.
                    if(readable.ToLower().Contains("not connected")) {
                        OnError(new Error(GetType().Name, Error.CODE.NOT_CONNECTED, readable));
                    } else {
                        OnError(new Error(GetType().Name, Error.CODE.UNKOWN, String.Format("{0}", e)));
                    }
                }
            } else {
                OnError(new Error(GetType().Name, Error.CODE.BAD_STATE, "Cannot write data while in state: " + Utilities.String(ConnectionState)));
            }
        }

        public override object NativeIdentifier => "Dmumy";
        /// <summary>
        /// Only channel 0 is exposed, which matches the channel that OnBufferReceived hard-codes.
        /// </summary>
        public override HashSet<int> AvailableChannels => new HashSet<int> { 0 }; //HID has only one channel
    }
}
