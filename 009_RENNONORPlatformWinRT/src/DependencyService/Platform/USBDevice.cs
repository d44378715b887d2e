/*
 * Holds the shared state of a USB-attached device built from a configuration dictionary. Vid, Pid,
 * the names and the transport type are all read from that dictionary on demand. Connection state
 * lives in one property whose setter raises ConnectionStateChanged only when the value actually
 * changes. Attach and detach notifications, and passive endpoint reports through ChangeState, all
 * move the device through that property. Subclasses provide the transport-specific connect,
 * disconnect, write and identifier members, and report data and errors through OnBufferReceived
 * and OnError.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Products;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Platform.WinRT.DependencyService.Platform {
    public abstract class USBDevice : IIODevice {

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
        public event EventHandler<ConnectionStateChangedEventArgs> UnsupportedConnectionStateChanged; //HACK hide USB devices still plugged in from endpoints

        public event EventHandler<BufferReceivedEventArgs> BufferReceived;
        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        /// <summary>
        /// This is the backing field for ConnectionState; assigning it directly skips the change
        /// event.
        /// </summary>
        protected CONNECTION_STATE _connectionState;
        private USBDeviceManager Manager {get;set;}
        public Dictionary<string, object> Configuration {get;set;}
        public string Guid => (string)Configuration["IDENTIFIER_UUID_STR"];
        internal string Name => (string)Configuration["DESCRIPTION"];
        internal ushort Vid => (ushort)Configuration["USB_VID"];
        internal ushort Pid => (ushort)Configuration["USB_PID"];
        internal short InterfaceIndex => (short)Configuration["USB_INTERFACE_INDEX"];
        /// <summary>
        /// GenericName is an optional alternative name; when the key is absent it is an empty
        /// string rather than null, so Equals in ChangeState is safe to call.
        /// </summary>
        internal string GenericName => Configuration.ContainsKey("GENERIC_NAME") ? (string)Configuration["GENERIC_NAME"] : string.Empty;

        internal USBDevice(USBDeviceManager manager, Dictionary<string,object> config) {
            // These required keys are read eagerly, so a missing key throws KeyNotFoundException
            // and a wrongly typed value throws InvalidCastException before the device is built.
            ushort vid=(ushort)config["USB_VID"];
            ushort pid=(ushort)config["USB_PID"];
            LOGICAL_TRANSPORT_TYPE lt=(LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
            string guid = (string)config["IDENTIFIER_UUID_STR"];
            Logger.T(String.Format("Creating new USBDevice with vid: 0x{0:X}, pid: 0x{1:X}, logicalType: {2}, guid: {3}", vid, pid, lt, guid));
            Manager = manager;
            Configuration = config;
            ConnectionState = CONNECTION_STATE.DETACHED;
            // ResetState is virtual, so an override runs here before the subclass constructor body
            // has executed.
            ResetState();
        }

        public virtual void Connect() {
            throw new Exception("IMPLEMENT IN SUBCLASS");
        }
        public virtual void Disconnect() {
            throw new Exception("IMPLEMENT IN SUBCLASS");
        }
        public virtual void WriteBuffer(byte[] buf, int channel) {
            throw new Exception("IMPLEMENT IN SUBCLASS");
        }

        public void ChangeState(CONNECTION_STATE newConnectionState, String endpointName) {
            //for passive APIs where we are informed of connection change, but do not need to intervene
            if(Name.Equals(endpointName) || GenericName.Equals(endpointName)) {
                ConnectionState = newConnectionState;
            }
        }

        public PHYSICAL_TRANSPORT_TYPE PhysicalTransportType => PHYSICAL_TRANSPORT_TYPE.USB;
        public LOGICAL_TRANSPORT_TYPE LogicalTransportType => (LOGICAL_TRANSPORT_TYPE)Configuration["USB_LOGICAL_TRANSPORT_TYPE"];

        public CONNECTION_STATE ConnectionState {
            get {
                return _connectionState;
            } set {
                var oldState = _connectionState;
                _connectionState = value;
                // The event fires only on a real change, so setting the same state twice notifies
                // once.
                if(_connectionState != oldState) {
                    Logger.D("Broadcasting connection stage change event for " + Name + ".");
                    ConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(_connectionState, oldState));
                }
            }
        }

        public virtual object NativeIdentifier => throw new Exception("IMPLEMENT IN SUBCLASS");
        public virtual HashSet<int> AvailableChannels => throw new Exception("IMPLEMENT IN SUBCLASS");

        internal virtual bool MatchesConfiguration(Dictionary<string,object> config) {
            // All three keys must be present to match; the VID and PID are cast through their enum
            // types and compared as integers against this device's configuration.
            if(config.ContainsKey("USB_VID") && config.ContainsKey("USB_PID") && config.ContainsKey("USB_LOGICAL_TRANSPORT_TYPE")) {
                USB_VID vid=(USB_VID)config["USB_VID"];
                USB_PID pid=(USB_PID)config["USB_PID"];
                LOGICAL_TRANSPORT_TYPE lt=(LOGICAL_TRANSPORT_TYPE)config["USB_LOGICAL_TRANSPORT_TYPE"];
                return (int)vid==Vid && (int)pid==Pid && lt==LogicalTransportType;
            }
            return false;
        }

        internal virtual void AttachedStateChanged(bool attached) {
            // The format item {1:X} prints the VID in hex; for example 1133 is logged as 0x46D.
            Logger.D(String.Format("Name: '{0}', vid: 0x{1:X}, pid: 0x{2:X}, attached: {3},", Name, Vid, Pid, attached) +
                String.Format(" ConnectionState: {0}", ConnectionState));
            if(attached) {
                // Attaching only promotes DETACHED to DISCONNECTED, which Core's endpoints take as
                // newly attached. A device that is already CONNECTING or CONNECTED keeps its state.
                if(ConnectionState == CONNECTION_STATE.DETACHED) {
                    Logger.D("Newly attached.");
                    ConnectionState= CONNECTION_STATE.DISCONNECTED;
                }
            } else {
                // Any state other than DETACHED, including CONNECTED, drops to DETACHED when the
                // device is detached.
                if(ConnectionState != CONNECTION_STATE.DETACHED) {
                    Logger.D("Newly detached.");
                    ConnectionState = CONNECTION_STATE.DETACHED;
                }
            }
        }

        internal void UnsupportedAttachedStateChanged(bool attached) {
            Logger.D(String.Format("Name: '{0}', vid: 0x{1:X}, pid: 0x{2:X}, attached: {3:X}", Name, Vid, Pid, attached));
            if(attached) {
                Logger.D("Newly attached.");
                Logger.D("Broadcasting connection stage change event for " + Name + ".");
                CONNECTION_STATE oldState = ConnectionState;
                // This assignment also raises ConnectionStateChanged if the state changed.
                // UnsupportedConnectionStateChanged then fires on every attach, even when the
                // state was already DISCONNECTED; detach does nothing here.
                ConnectionState = CONNECTION_STATE.DISCONNECTED;
                UnsupportedConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(ConnectionState, oldState));
            }
        }

        protected virtual void ResetState() {
            Logger.T("");
        }

        protected void OnBufferReceived(byte[] buf) {
            // Every buffer is reported on channel 0, regardless of how the subclass received it.
            BufferReceived?.Invoke(this, new BufferReceivedEventArgs(buf, 0)); //hard code channel 0. only 0 supported so far
        }

        protected void OnError(Error err) {
            // Each error is logged at error level before subscribers are notified, so it is
            // recorded even when no one is listening.
            Logger.E(err.ToString());
            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(err));
        }
    }
}
