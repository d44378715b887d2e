/*
 * Manages one Bluetooth Classic serial link to a paired device described by a configuration
 * dictionary. Assigning the BluetoothDevice property starts Connect, which opens an RFCOMM socket
 * on a background task, retrying for up to five seconds, and lands in CONNECTED_NOT_SERVICED. A
 * second Connect moves through CONNECTING to CONNECTED and starts a polling read thread that
 * raises BufferReceived. Callers and the reader share the socket and coordinate by locking on the
 * socket object. Each state change raises ConnectionStateChanged, and operational failures go to
 * the log and to ErrorOccurred.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Android.Bluetooth;
using Java.Util;

using RENNONOR.Core;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Utilities;

using Xamarin.Forms;

namespace RENNONOR.Platform.Android.DependencyService.Platform
{
    public class BTCDevice
    {
        /// <summary>
        /// In milliseconds. The connect task keeps retrying until the elapsed time reaches this
        /// bound, so attempts stop after about five seconds.
        /// </summary>
        private const int CONNECT_TIMEOUT = 5000;
        /// <summary>
        /// Each read allocates a buffer of this size, and only the bytes actually read are handed
        /// to listeners.
        /// </summary>
        private const int READ_CHUNK_SIZE = 65;

        private BTCDeviceManager Manager { get; set; }

        private BluetoothDevice _bluetoothDevice;
        internal BluetoothDevice BluetoothDevice
        {
            get { return _bluetoothDevice; }
            // Resets the state to DISCONNECTED before anything else, raising
            // ConnectionStateChanged if the state changed, so a non-null device always enters
            // Connect's DISCONNECTED branch and opens a fresh socket. Assigning null just leaves
            // the state DISCONNECTED.
            set
            {
                _bluetoothDevice = value;
                ConnectionState = CONNECTION_STATE.DISCONNECTED;
                if (_bluetoothDevice != null)
                {
                    Logger.D("Assigning non-null BluetoothDevice.");
                    Connect();
                }
            }
        }

        /// <summary>
        /// Returns the configuration's DESCRIPTION entry, or an empty string when the key is
        /// absent; ChangeState compares it with endpoint names.
        /// </summary>
        internal string Name
        {
            get
            {
                if (!Configuration.ContainsKey("DESCRIPTION"))
                {
                    return string.Empty;
                }
                return (string)Configuration["DESCRIPTION"];
            }
        }

        /// <summary>
        /// Same lookup as Name, but for the GENERIC_NAME entry, with the same empty-string
        /// fallback.
        /// </summary>
        internal string GenericName
        {
            get
            {
                if (!Configuration.ContainsKey("GENERIC_NAME"))
                {
                    return string.Empty;
                }
                return (string)Configuration["GENERIC_NAME"];
            }
        }

        private BluetoothSocket RFCOMMSocket { get; set; }
        private Thread ReadThread { get; set; }

        /// <summary>
        /// The dictionary is stored by reference as Configuration. Assigning a null device sets the
        /// initial state to DISCONNECTED, and ResetState does nothing here because no socket exists
        /// yet.
        /// </summary>
        public BTCDevice(BTCDeviceManager manager, Dictionary<string, object> matchingCriteria)
        {
            Configuration = matchingCriteria;

            Manager = manager;
            BluetoothDevice = null;

            ResetState();
        }

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
        public event EventHandler<BufferReceivedEventArgs> BufferReceived;
        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        /// <summary>
        /// Acts by current state and returns before any connection completes, so results arrive
        /// through ConnectionStateChanged. DISCONNECTED builds a new socket and connects in the
        /// background, CONNECTED_NOT_SERVICED finishes the connection in the background, and any
        /// other state reports SUB_COMPONENT_FAILED through ErrorOccurred.
        /// </summary>
        public void Connect()
        {
            Logger.D("Connect()");
            if (ConnectionState == CONNECTION_STATE.DISCONNECTED)
            {
                // Tears down any socket and read thread left from an earlier attempt before a new
                // socket replaces the reference.
                ResetState();

                // Attempt connection.
                Logger.I("Connecting...");
                try
                {
                    Logger.D("Creating RFCOMM socket...");
                    // The UUID is the well-known Serial Port Profile service UUID, so this opens a
                    // serial-style RFCOMM channel.
                    RFCOMMSocket = BluetoothDevice.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805F9B34FB"));

                    // RFCOMMSocket.Connect blocks, so the attempts run on a pool thread and
                    // Connect returns at once.
                    Task.Run(() =>
                    {
                        var connectSuccessful = false;
                        var startTime = RENNONOR.Core.Utilities.Utilities.CurrentTime(DateTime.Now);
                        var endTime = 0.0d;
                        // endTime changes only after a failed attempt and is scaled by 1000 to
                        // compare with CONNECT_TIMEOUT, so CurrentTime is treated as seconds.
                        // Example: a failure at 4.2 s gives 4200 < 5000 and another attempt
                        // follows; one at 5.1 s gives 5100 and ends the loop.
                        do
                        {
                            try
                            {
                                Logger.D("Attempting RFCOMM connection...");
                                RFCOMMSocket.Connect();
                                connectSuccessful = true;
                                break;
                            }
                            catch (Java.IO.IOException)
                            {
                                endTime = RENNONOR.Core.Utilities.Utilities.CurrentTime(DateTime.Now) - startTime;
                                Logger.W(string.Format("RFCOMM connection ATTEMPT failed. Elapsed time: {0:0.}ms", endTime * 1000.0d));
                            }
                        }
                        while (endTime * 1000.0d < CONNECT_TIMEOUT);

                        if (connectSuccessful)
                        {
                            Logger.D("RFCOMM connection succeeded.");
                            // The link is open but not yet in use; a second Connect call moves it
                            // on to CONNECTED.
                            ConnectionState = CONNECTION_STATE.CONNECTED_NOT_SERVICED;
                        }
                        else
                        {
                            // On timeout an error is raised and the socket torn down; the state
                            // stays DISCONNECTED.
                            Logger.W("RFCOMM connection failed.");
                            OnConnectionTimeout();
                        }
                    });
                }
                catch (Java.IO.IOException)
                {
                    Logger.W("RFCOMM connection failed.");
                }
            }
            else if (ConnectionState == CONNECTION_STATE.CONNECTED_NOT_SERVICED)
            {
                // Reuses the socket that is already open. The state passes through CONNECTING, so
                // listeners see that transition before OnConnected sets CONNECTED and starts the
                // reader.
                Task.Run(() =>
                {
                    Logger.D("RFCOMM connection previously established, transitioning to CONNECTION_STATE.CONNECTED...");
                    ConnectionState = CONNECTION_STATE.CONNECTING;
                    OnConnected();
                });
            }
            else
            {
                // CONNECTING and CONNECTED land here. The call is rejected through ErrorOccurred,
                // not by throwing an exception.
                string msg = String.Format("Cannot connect while in state: {0}", RENNONOR.Core.Platform.Utilities.String(ConnectionState));
                Error error = new Error(GetType().Name, Error.CODE.SUB_COMPONENT_FAILED, msg);
                Logger.E(error.ToString());
                OnError(error);
            }
        }

        /// <summary>
        /// A public disconnect is soft: it only steps CONNECTED back to CONNECTED_NOT_SERVICED and
        /// keeps the RFCOMM socket open, so a later Connect can return to CONNECTED without
        /// reconnecting. A hard teardown happens on ACL loss or connection timeout.
        /// </summary>
        public void Disconnect()
        {
            Disconnect(false);
        }

        /// <summary>
        /// Writes the whole buffer and flushes, but only while CONNECTED. A wrong state, a missing
        /// socket or a write exception each raise ErrorOccurred instead of throwing, and the caller
        /// gets no return value to check.
        /// </summary>
        public void WriteBuffer(byte[] buf, int channel = 0)
        {
            if (ConnectionState == CONNECTION_STATE.CONNECTED)
            {
                if (RFCOMMSocket != null)
                {
                    try
                    {
                        RFCOMMSocket.OutputStream.Write(buf);
                        RFCOMMSocket.OutputStream.Flush();
                    }
                    catch (System.Exception e)
                    {
                        string msg = string.Format("Exception writing RFCOMM socket: {0}", e);
                        var error = new Error(GetType().Name, Error.CODE.MEMORY_FAILED, msg);
                        Logger.E(error.ToString());
                        OnError(error);
                    }
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.MEMORY_FAILED, "RFCOMM socket is null.");
                    Logger.E(error.ToString());
                    OnError(error);
                }
            }
            else
            {
                string msg = string.Format("Cannot write data while in state: {0}", RENNONOR.Core.Platform.Utilities.String(ConnectionState));
                var error = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, msg);
                Logger.E(error.ToString());
                OnError(error);
            }
        }

        /// <summary>
        /// Lets a caller set the state directly when endpointName equals DESCRIPTION or
        /// GENERIC_NAME. Because absent keys read as empty strings, an empty endpointName matches
        /// whenever either key is missing.
        /// </summary>
        public void ChangeState(CONNECTION_STATE newConnectionState, string endpointName)
        {
            // Ignore irrelevant transitions.
            if (this.Name.Equals(endpointName) || this.GenericName.Equals(endpointName))
            {
                ConnectionState = newConnectionState;
            }
        }

        public PHYSICAL_TRANSPORT_TYPE PhysicalTransportType { get { return PHYSICAL_TRANSPORT_TYPE.BTC; } }
        public LOGICAL_TRANSPORT_TYPE LogicalTransportType { get { return LOGICAL_TRANSPORT_TYPE.RFCOMM; } }

        private CONNECTION_STATE _connectionState;
        public CONNECTION_STATE ConnectionState
        {
            get { return _connectionState; }

            // Raises ConnectionStateChanged synchronously, on whichever thread assigns the value,
            // and only when the value actually changes; assigning the same state twice raises
            // nothing.
            private set
            {
                CONNECTION_STATE oldCS = this._connectionState;
                this._connectionState = value;
                if (this._connectionState != oldCS)
                {
                    this.ConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(this._connectionState, oldCS));
                }
            }
        }

        public Dictionary<string, object> Configuration { get; set; }

        /// <summary>
        /// The attached device's hardware address string, or null while no device is attached.
        /// </summary>
        public object NativeIdentifier
        {
            get
            {
                if (BluetoothDevice != null)
                {
                    return (object)BluetoothDevice.Address;
                }
                return null;
            }
        }

        public HashSet<int> AvailableChannels
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Expects Configuration to hold BTC_NAME and a device to be attached. Through Connect, a
        /// DISCONNECTED device opens a socket, a CONNECTED_NOT_SERVICED one moves to CONNECTED, and
        /// one already connecting or connected gets an error event.
        /// </summary>
        internal void OnACLConnected()
        {
            Logger.I("BTCDevice: " + (string)Configuration["BTC_NAME"] + "/" + _bluetoothDevice.Address + ", ACL CONNECTED.");

            // Always attempt a connection on ACL connect:
            Connect();
        }

        internal void OnACLDisconnected()
        {
            Logger.I("BTCDevice: " + (string)Configuration["BTC_NAME"] + "/" + _bluetoothDevice.Address + ", ACL DISCONNECTED.");

            // The physical link is down, do a hard disconnect.
            Disconnect(true);
        }

        /// <summary>
        /// Setting CONNECTED before the thread starts means WriteBuffer is accepted immediately.
        /// The IsAlive check keeps repeated calls from starting a second reader on the same socket.
        /// </summary>
        private void OnConnected()
        {
            Logger.D();
            ConnectionState = CONNECTION_STATE.CONNECTED;

            // Start a socket read thread.
            Logger.D("Starting socket read thread...");
            if (ReadThread == null || !ReadThread.IsAlive)
            {
                ReadThread = new Thread(ReadSocket);
                ReadThread.Start();
            }
        }

        /// <summary>
        /// Reports COMMUNICATIONS_FAILED, then hard-disconnects to release the socket that never
        /// connected. With no read thread started, Disconnect(true) reaches ResetState to close and
        /// dispose it.
        /// </summary>
        private void OnConnectionTimeout()
        {
            Logger.D();

            var error = new Error(GetType().Name, Error.CODE.COMMUNICATIONS_FAILED, "Bluetooth RFCOMM connection timed out.");
            Logger.E(error.ToString());
            OnError(error);
            Disconnect(true);
        }

        /// <summary>
        /// Closes the socket under its lock, waits for the read thread to exit, then disposes the
        /// socket and drops both references.
        /// </summary>
        private void ResetState()
        {
            Logger.D();

            if (RFCOMMSocket != null)
            {
                // Taking the socket's lock waits for ReadSocket to finish any read in progress, so
                // the socket is not closed in the middle of a read.
                lock (RFCOMMSocket)
                {
                    RFCOMMSocket.Close();
                }
                if (ReadThread != null && ReadThread.IsAlive)
                {
                    // Closing makes IsConnected false, which ends the reader's loop, so this join
                    // can complete.
                    ReadThread.Join();
                }
                RFCOMMSocket.Dispose();
                RFCOMMSocket = null;
                ReadThread = null;
            }
        }

        /// <summary>
        /// A hard disconnect closes the socket, joins the reader, disposes the socket and sets
        /// DISCONNECTED. A soft disconnect only steps CONNECTED back to CONNECTED_NOT_SERVICED.
        /// Either path raises an error instead of acting when its precondition is not met: a socket
        /// for hard, the CONNECTED state for soft.
        /// </summary>
        private void Disconnect(bool hardDisconnect)
        {
            if (hardDisconnect)
            {
                // Release all resources.
                if (RFCOMMSocket != null)
                {
                    if (ReadThread != null)
                    {
                        if (ReadThread.IsAlive)
                        {
                            // Close the socket, unblocking the read thread if it's blocked in RFCOMMSocket.read().
                            lock (RFCOMMSocket)
                            {
                                Logger.D("Closing RFCOMM socket...");
                                RFCOMMSocket.Close();
                            }

                            // Wait for the read thread to exit.
                            Logger.D("Joining socket read thread...");
                            ReadThread.Join();
                        }

                        RFCOMMSocket.Dispose();
                        RFCOMMSocket = null;
                        ReadThread = null;
                    }
                    // Covers a socket that exists without a read thread, as after a timeout. When
                    // the branch above has already released everything, it finds nothing left to
                    // do.
                    ResetState();
                    ConnectionState = CONNECTION_STATE.DISCONNECTED;
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.MEMORY_FAILED, "RFCOMMSocket is null.");
                    Logger.E(error.ToString());
                    OnError(error);
                }
            }
            else
            {
                // Transition to "serviced but not connected."
                if (ConnectionState == CONNECTION_STATE.CONNECTED)
                {
                    ConnectionState = CONNECTION_STATE.CONNECTED_NOT_SERVICED;
                }
                else
                {
                    string msg = string.Format("Cannot disconnect while in state: {0}", RENNONOR.Core.Platform.Utilities.String(ConnectionState));
                    var error = new Error(GetType().Name, Error.CODE.OPERATION_INVALID, msg);
                    Logger.E(error.ToString());
                    OnError(error);
                }
            }
        }

        /// <summary>
        /// Polls instead of blocking: it reads only when IsDataAvailable reports waiting bytes, so
        /// the socket lock is never held during a blocking Read and Close can always get the lock.
        /// </summary>
        private void ReadSocket()
        {
            do
            {
                // Copied to a local so that another thread nulling RFCOMMSocket cannot change
                // which object this pass locks and reads.
                var socket = RFCOMMSocket;
                if (socket == null)
                {
                    break;
                }
                lock (socket)
                {
                    if(socket.IsConnected && socket.InputStream.IsDataAvailable()){
                        try
                        {
                            var buf = new byte[READ_CHUNK_SIZE];

                            var count = socket.InputStream.Read(buf);
                            if (count > 0)
                            {
                                // Trims the buffer to the count actually read; for example, 20
                                // bytes read into the 65-byte buffer give a 20-byte array.
                                // Listeners run on this reader thread while the socket lock is
                                // held.
                                Array.Resize(ref buf, count);
                                this.BufferReceived?.Invoke(this, new BufferReceivedEventArgs(buf, 0));
                            }
                        }
                        catch (System.Exception e)
                        {
                            string msg = string.Format("Exception reading RFCOMM socket: {0}", e);
                            var error = new Error(GetType().Name, Error.CODE.MEMORY_FAILED, msg);
                            Logger.E(error.ToString());
                            OnError(error);
                            // In a do-while, continue jumps to the loop condition, so after a read
                            // error the 10 ms sleep is skipped and the loop ends if the socket is
                            // no longer connected.
                            continue;
                        }
                    }
                }

                // Pauses between polls so that an idle link does not keep the thread spinning.
                Thread.Sleep(10);

            } while (RFCOMMSocket?.IsConnected == true);

            Logger.D("Exited RFCOMM read loop.");
        }

        /// <summary>
        /// Raised synchronously on the calling thread, which may be the connect task, the reader
        /// thread or the thread that called a public method.
        /// </summary>
        private void OnError(Error err)
        {
            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(err));
        }
    }
}
