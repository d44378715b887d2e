/*
 * Drives a Bluetooth Classic RFCOMM link for one BluetoothDevice through the states DISCONNECTED,
 * CONNECT_PENDING, CONNECTED and DATA_CONNECTION, reporting state changes through
 * ConnectionStateChanged and detected failures through ErrorOccurred rather than by throwing.
 * Assigning a device calls Connect, which opens the socket on a background task with retries until
 * a timeout and stops at CONNECT_PENDING. A further Connect call, such as the one from
 * OnACLConnected, moves through CONNECTED to DATA_CONNECTION and starts a reader thread. That
 * thread polls the socket under a lock on the socket object and raises BufferReceived for each
 * chunk. A soft Disconnect only drops back to CONNECT_PENDING, while an ACL disconnect or a
 * connect timeout closes the socket, joins the reader and returns to DISCONNECTED.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Android.Bluetooth;

using Java.Util;

using RENNONOR.Platform;
using RENNONOR.Platform.EventArgs;

using RENNONOR.Utilities;

namespace RENNONOR.Android.DependencyService.Platform
{
    public class BTCDevice : IIODevice
    {
        /// <summary>
        /// Compared in Connect with an elapsed value that is scaled by 1000 and logged as
        /// milliseconds; the retry loop gives up once a failed attempt finds at least this much
        /// elapsed.
        /// </summary>
        const int CONNECT_TIMEOUT = 5000;
        /// <summary>
        /// Upper bound on bytes per read, so each BufferReceived carries between 1 and 65 bytes.
        /// </summary>
        const int READ_CHUNK_SIZE = 65;

        BluetoothDevice _bluetoothDevice;
        
        CONNECTION_STATE _connectionState;

        public event System.EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
        public event System.EventHandler<BufferReceivedEventArgs> BufferReceived;
        public event System.EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        BTCDeviceManager Manager { get; set; }

        /// <summary>
        /// Setting this first forces DISCONNECTED, which raises ConnectionStateChanged only if the
        /// state differed, and then starts a fresh Connect for a non-null device; a socket left
        /// from an earlier device is closed by the ResetState inside Connect.
        /// </summary>
        internal BluetoothDevice BluetoothDevice
        {
            get 
            {
                return _bluetoothDevice;
            }
            set
            {
                _bluetoothDevice = value;

                ConnectionState = CONNECTION_STATE.DISCONNECTED;

                if (null != _bluetoothDevice)
                {
                    Logger.D("Assigning non-null BluetoothDevice.");

                    Connect();
                }
            }
        }

        /// <summary>
        /// Shared by the connect task, the reader thread and the disconnect paths; the socket
        /// instance itself is the lock that serializes reads with Close.
        /// </summary>
        BluetoothSocket RFCOMMSocket { get; set; }

        Thread ReadThread { get; set; }

        /// <summary>
        /// Assigning a null device here only sets DISCONNECTED without connecting, and ResetState
        /// has no socket to release yet.
        /// </summary>
        public BTCDevice(BTCDeviceManager manager, Dictionary<string, object> context)
        {
            Context = context;

            Manager = manager;

            BluetoothDevice = null;

            ResetState();
        }

        /// <summary>
        /// What a call does depends on the state. From DISCONNECTED it opens the socket and stops
        /// at CONNECT_PENDING, and from CONNECT_PENDING it promotes to CONNECTED and then
        /// DATA_CONNECTION. In any other state it reports OPERATION_NOT_SUPPORTED, so a full
        /// connect takes two calls.
        /// </summary>
        public void Connect()
        {
            Logger.D("Connect()");

            if (ConnectionState == CONNECTION_STATE.DISCONNECTED)
            {
                ResetState();

                Logger.I("Connecting...");

                try
                {
                    Logger.D("Creating RFCOMM socket...");
                    
                    // Creating the socket does not connect it; the blocking connect runs on the
                    // task below, so the caller returns at once.
                    RFCOMMSocket = BluetoothDevice.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805F9B34FB"));
                    
                    Task.Run(() => 
                    {
                        var connected = false;
                        var start = Utilities.Utilities.CurrentTime(DateTime.Now);
                        var elapsed = 0.0;

                        // Each IOException is followed by an immediate retry with no pause, and
                        // elapsed is refreshed only after a failure. Example: failures at 1200,
                        // 3400 and 5100 ms leave elapsed at 5100, which is not below 5000, so the
                        // loop ends and the timeout path runs.
                        while (!connected && elapsed < CONNECT_TIMEOUT)
                        {
                            try
                            {
                                Logger.D("Attempting RFCOMM connection...");

                                RFCOMMSocket.Connect();

                                connected = true;
                            }
                            catch (Java.IO.IOException)
                            {
                                elapsed = (Utilities.Utilities.CurrentTime(DateTime.Now) - start) * 1000.0;

                                Logger.W(string.Format("RFCOMM connection ATTEMPT failed. Elapsed time: {0:0.}ms", elapsed));
                            }
                        }

                        if (connected)
                        {
                            Logger.D("RFCOMM connection succeeded.");

                            ConnectionState = CONNECTION_STATE.CONNECT_PENDING;
                            
                            // Read thread starts on transition to connected state.
                        }
                        else
                        {
                            // Timeout reports an error and tears down the socket; the state stays
                            // DISCONNECTED.
                            Logger.W("RFCOMM connection failed.");

                            OnConnectionTimeout();
                        }
                    });
                }
                catch (Java.IO.IOException)
                {
                    // Reached only if creating the socket throws; failed connect attempts are
                    // handled inside the task, and no error event is raised here.
                    Logger.W("RFCOMM connection failed.");
                }
            }
            else if (ConnectionState == CONNECTION_STATE.CONNECT_PENDING)
            {
                // The socket is already connected, so no I/O happens; a pool thread raises two
                // ConnectionStateChanged events, CONNECTED and then DATA_CONNECTION.
                Task.Run(() =>
                {
                    Logger.D("RFCOMM connection previously established, transitioning to CONNECTION_STATE.CONNECTED...");

                    ConnectionState = CONNECTION_STATE.CONNECTED;

                    OnConnected();
                });
            }
            else
            {
                var msg = string.Format("Cannot connect while in state: {0}", RENNONOR.Platform.Utilities.String(ConnectionState));

                var err = new Error(this.GetType().Name, Error.CODE.OPERATION_NOT_SUPPORTED, msg);

                Logger.E(err.ToString());

                OnError(err);
            }
        }

        public void Disconnect()
        {
            // The public form is the soft disconnect, which leaves the socket open.
            Disconnect(false);
        }
        
        public void WriteBuffer(byte[] buf)
        {
            // Writes are accepted only in DATA_CONNECTION; in CONNECT_PENDING the socket may still
            // be open, yet writes are rejected with DISCONNECTED.
            if (ConnectionState == CONNECTION_STATE.DATA_CONNECTION)
            {
                if (null != RFCOMMSocket)
                {
                    try
                    {
                        RFCOMMSocket.OutputStream.Write(buf);

                        RFCOMMSocket.OutputStream.Flush();
                    }
                    catch (Exception e)
                    {
                        // The exception is turned into an UNKNOWN_ERROR event and swallowed, so
                        // callers learn of a failed write only through ErrorOccurred.
                        var msg = string.Format("Exception writing RFCOMM socket: {0}", e);

                        var err = new Error(this.GetType().Name, Error.CODE.UNKNOWN_ERROR, msg);

                        Logger.E(err.ToString());

                        OnError(err);
                    }
                }
                else
                {
                    var err = new Error(this.GetType().Name, Error.CODE.UNKNOWN_ERROR, "RFCOMM socket is null.");

                    Logger.E(err.ToString());

                    OnError(err);
                }
            }
            else
            {
                var msg = string.Format("Cannot write data while in state: {0}", RENNONOR.Platform.Utilities.String(ConnectionState));

                var err = new Error(this.GetType().Name, Error.CODE.DISCONNECTED, msg);

                Logger.E(err.ToString());

                OnError(err);
            }
        }

        public PHYSICAL_TRANSPORT_TYPE PhysicalTransportType
        {
            get
            {
                return PHYSICAL_TRANSPORT_TYPE.Bluetooth;
            }
        }
        
        public LOGICAL_TRANSPORT_TYPE LogicalTransportType
        {
            get
            {
                return LOGICAL_TRANSPORT_TYPE.BluetoothClassic;
            }
        }

        public CONNECTION_STATE ConnectionState 
        { 
            get 
            {
                return _connectionState;
            }
            private set 
            {
                // The event fires only on an actual change, on whichever thread made the
                // assignment, with the new state first and the old state second.
                var old = _connectionState;
                
                _connectionState = value;

                if (_connectionState != old)
                {
                    ConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(_connectionState, old));
                }
            }
        }

        /// <summary>
        /// Must hold a string under btc_name before the ACL handlers run; their direct cast means a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, object> Context { get; set; }

        internal void OnACLConnected()
        {
            Logger.I("BTCDevice: " + (string)Context["btc_name"] + "/" + _bluetoothDevice.Address + ", ACL CONNECTED.");

            Connect();
        }

        internal void OnACLDisconnected()
        {
            Logger.I("BTCDevice: " + (string)Context["btc_name"] + "/" + _bluetoothDevice.Address + ", ACL DISCONNECTED.");
            
            // Hard disconnect: tears down the socket and reader and ends in DISCONNECTED, or
            // reports UNKNOWN_ERROR if no socket exists.
            Disconnect(true);            
        }

        void OnConnected()
        {
            Logger.D();

            ConnectionState = CONNECTION_STATE.DATA_CONNECTION;

            Logger.D("Starting socket read thread...");

            // A new reader thread is created on entry to DATA_CONNECTION unless one is still running.
            if (null != ReadThread && ReadThread.IsAlive)
            {
                // A reader left running after a soft Disconnect keeps serving the same socket, so
                // starting another would make two threads poll it.
                return;
            }

            ReadThread = new Thread(ReadSocket);
            
            ReadThread.Start();
        }
        
        void OnConnectionTimeout()
        {
            Logger.D();

            var err = new Error(this.GetType().Name, Error.CODE.CONNECTION_TIMEOUT, "Bluetooth RFCOMM connection timed out.");
            
            Logger.E(err.ToString());
            
            // The error is raised before teardown, while the socket still exists.
            OnError(err);

            Disconnect(true);
        }

        void ResetState()
        {
            Logger.D();

            if (null != RFCOMMSocket)
            {
                // Taking the socket's lock waits for any read in progress to finish before
                // closing the socket.
                lock (RFCOMMSocket)
                {
                    RFCOMMSocket.Close();
                }

                if (null != ReadThread && ReadThread.IsAlive)
                {
                    // Join returns once the reader's loop condition sees IsConnected turn false
                    // after the Close above.
                    ReadThread.Join();
                }

                RFCOMMSocket.Dispose();
                RFCOMMSocket = null;
                ReadThread = null;
            }
        }

        /// <summary>
        /// The hard path closes the socket under its lock, joins the reader and disposes it; the
        /// ResetState that follows releases a socket that never had a reader, as after a connect
        /// timeout. The soft path only moves DATA_CONNECTION to CONNECT_PENDING and leaves the
        /// socket and reader running.
        /// </summary>
        void Disconnect(bool hardDisconnect)
        {
            if (hardDisconnect)
            {
                if (null != RFCOMMSocket)
                {
                    if (null != ReadThread)
                    {
                        if (ReadThread.IsAlive)
                        {
                            lock (RFCOMMSocket)
                            {                            
                                Logger.D("Closing RFCOMM socket...");

                                RFCOMMSocket.Close();
                            }

                            Logger.D("Joining socket read thread...");

                            ReadThread.Join();
                        }

                        RFCOMMSocket.Dispose();
                        RFCOMMSocket = null;
                        ReadThread = null;
                    }
                    
                    ResetState();
                
                    ConnectionState = CONNECTION_STATE.DISCONNECTED;
                }
                else
                {
                    var err = new Error(this.GetType().Name, Error.CODE.UNKNOWN_ERROR, "RFCOMMSocket is null.");
                    
                    Logger.E(err.ToString());

                    OnError(err);
                } 
            }
            else
            {
                if (ConnectionState == CONNECTION_STATE.DATA_CONNECTION)
                {
                    ConnectionState = CONNECTION_STATE.CONNECT_PENDING;
                }
                else
                {
                    var msg = string.Format("Cannot disconnect while in state: {0}", RENNONOR.Platform.Utilities.String(ConnectionState));
                    var err = new Error(this.GetType().Name, Error.CODE.DISCONNECTED, msg);

                    Logger.E(err.ToString());

                    OnError(err);
                }
            }
        }

        /// <summary>
        /// Runs on ReadThread. Each pass takes the socket lock and reads only when data is already
        /// available, so Read is not left waiting while the lock is held. It then sleeps 10 ms
        /// outside the lock, which lets Close acquire it.
        /// </summary>
        void ReadSocket()
        {          
            do
            {
                lock (RFCOMMSocket)
                {
                    if (RFCOMMSocket.IsConnected && RFCOMMSocket.InputStream.IsDataAvailable())
                    {
                        try
                        {
                            // Example: with 20 bytes waiting, Read fills 20 of the 65 slots and
                            // returns 20; a return of zero or less raises nothing.
                            var buffer = new byte[READ_CHUNK_SIZE];

                            var read = RFCOMMSocket.InputStream.Read(buffer);

                            if (read > 0)
                            {                             
                                // Only the bytes actually read are sent.
                                Array.Resize(ref buffer, read);
                                BufferReceived?.Invoke(this, new BufferReceivedEventArgs(buffer));
                            }
                        }
                        catch (Exception e)
                        {
                            var msg = string.Format("Exception reading RFCOMM socket: {0}", e);

                            var err = new Error(this.GetType().Name, Error.CODE.UNKNOWN_ERROR, msg);

                            Logger.E(err.ToString());

                            OnError(err);

                            // In a do-while, continue jumps straight to the loop condition and
                            // skips the 10 ms sleep, so the next attempt follows at once while the
                            // socket stays connected.
                            continue;
                        }
                    }
                }

                Thread.Sleep(10);

            } while (RFCOMMSocket != null && RFCOMMSocket.IsConnected);

            Logger.D("Exited RFCOMM read loop.");
        }
        
        void OnError(Error err)
        {
            // Raised synchronously on the calling thread, which may be the reader thread, a pool
            // thread or the caller of a public method.
            ErrorOccurred?.Invoke(this, new ErrorOccurredEventArgs(err));
        }
    }
}
