/*
 * Tracks a set of IO devices, turns their events into endpoint state, and holds the queue, pending
 * message, byte accumulator and timers that a subclass uses to send one message at a time. The
 * constructor subscribes to every distinct device. Entering CONNECTING or CONNECTED, or dropping
 * from a connection, resets the queue, pending message and buffer and reports the aggregate state
 * to the Product. Received bytes are appended to an accumulator and handed to
 * CheckIncomingAccumBuffer. A response timer fails a message that gets no answer, and a follow-on
 * timer re-runs dispatch after a gap. Name, Devices, SendMessage and the dispatch and parse hooks
 * throw here and must be overridden.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using RENNONOR.Platform;
using RENNONOR.Platform.EventArgs;
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Utilities;

namespace RENNONOR.Products.Endpoints
{
    public abstract class ProductEndpoint
    {
        #region Interface

        /// <summary>
        /// Throws unless overridden; ToString and the log lines here read it.
        /// </summary>
        public virtual string Name
        {
            get => throw new Exception("Template method. Override in subclass.");
        }

        /// <summary>
        /// Throws unless overridden. The constructor reads it through RegisterForDeviceEvents, so
        /// an override runs before the derived constructor body and must not depend on fields that
        /// body sets.
        /// </summary>
        public virtual List<IIODevice> Devices
        {
            get => throw new Exception("Template method. Override in subclass.");
        }

        public virtual MSG_SOURCE_TYPE SourceType
        {
            get
            {
                // Requires a connected device, because ConnectedDevice is null otherwise. USB maps
                // to USB_HEADSET, both Bluetooth transports map to BLUETOOTH, and anything else
                // maps to NONE.
                var t = this.ConnectedDevice.PhysicalTransportType;
                switch (t)
                {
                    case PHYSICAL_TRANSPORT_TYPE.USB: return MSG_SOURCE_TYPE.USB_HEADSET;
                    case PHYSICAL_TRANSPORT_TYPE.BT_HEADSET:
                    case PHYSICAL_TRANSPORT_TYPE.BT_GENERIC_LE: return MSG_SOURCE_TYPE.BLUETOOTH;
                }
                return MSG_SOURCE_TYPE.NONE;
            }
        }

        public virtual MSG_DESTINATION_TYPE DestinationType
        {
            get => MSG_DESTINATION_TYPE.HEADSET;
        }

        /// <summary>
        /// Values are in milliseconds: a 250 ms reply timeout when a message sets none, a 100 ms
        /// minimum gap after a received frame before the next send, and a 100 ms hold after an
        /// outgoing-only send.
        /// </summary>
        public virtual int IOMessageDefaultResponseTimeout
        {
            get => 250;
        }

        public virtual int IOMessageFollowonDelay
        {
            get => 100;
        }

        public virtual int IOMessageOutgoingOnlyDelay
        {
            get => 100;
        }

        #endregion

        public IIODevice ConnectedDevice
        {
            get
            {
                // Returns the first device in list order whose state is CONNECTED, or null when
                // none is.
                foreach (var e in this.Devices)
                {
                    if (e.ConnectionState == CONNECTION_STATE.CONNECTED)
                        return e;
                }
                return null;
            }
        }

        public Product Product { get; private set; }

        public CONNECTION_STATE ConnectionState
        {
            get
            {
                CONNECTION_STATE state = CONNECTION_STATE.DETACHED;
                if (this.Devices != null)
                {
                    foreach (IIODevice d in this.Devices)
                    {
                        if (d != null)
                        {
                            // Keeps the largest state by enum value, so the declaration order of
                            // CONNECTION_STATE decides which device's state wins. With no non-null
                            // devices the result is DETACHED.
                            if (d.ConnectionState > state)
                            {
                                state = d.ConnectionState;
                            }
                        }
                    }
                }
                return state;
            }
        }

        /// <summary>
        /// At most one message is in flight. PendingDispatchedMessage holds it until a reply,
        /// failure, timeout, reset or the outgoing-only delay clears it, while later messages wait
        /// in the queue.
        /// </summary>
        protected Queue<OutgoingDIAGMessage> MessageDispatchQueue { get; set; }
        protected OutgoingDIAGMessage PendingDispatchedMessage { get; set; }
        protected List<byte> IncomingAccumBuffer { get; set; }
        protected Timer ResponseMessageTimeoutTimer { get; set; }
        protected Timer FollowonMessageDelayTimer { get; set; }

        /// <summary>
        /// Times are in seconds from Utilities.CurrentTime; ResetState and a response timeout set
        /// them back to 0.
        /// </summary>
        protected double PendingDispatchedMessageSendTime { get; set; }
        protected double LastReceivedMessageTime { get; set; }

        /// <summary>
        /// Each lock guards the member of the same name. Monitor locks are reentrant, so the nested
        /// calls here that retake a lock already held do not block.
        /// </summary>
        protected readonly object LOCK_MessageDispatchQueue = new object();
        protected readonly object LOCK_PendingDispatchedMessage = new object();
        protected readonly object LOCK_IncomingAccumBuffer = new object();
        protected readonly object LOCK_ResponseMessageTimeoutTimer = new object();
        protected readonly object LOCK_FollowonMessageDelayTimer = new object();

        #region Life cycle

        protected ProductEndpoint(Product product)
        {
            this.Product = product;
            this.MessageDispatchQueue = new Queue<OutgoingDIAGMessage>();
            this.PendingDispatchedMessage = null;
            this.IncomingAccumBuffer = new List<byte>();
            this.LastReceivedMessageTime = 0;

            RegisterForDeviceEvents();
        }

        #endregion

        #region Event handling

        public void OnDeviceConnectionStateChanged(object device, ConnectionStateChangedEventArgs args)
        {
            var newState = args.NewState;
            var oldState = args.OldState;
            IIODevice d = (device as IIODevice);

            Logger.I("OnDeviceConnectionStateChanged(): device: " + device.GetType().Name + ", " + Platform.Utilities.String(oldState) + " -> " + Platform.Utilities.String(newState));

            // CONNECTED resets state and reports it. A drop from CONNECTED or DISCONNECTING fails
            // all messages first. Any other move into a down state triggers a reconnect, but only
            // while the app is in the foreground.
            if (newState == CONNECTION_STATE.CONNECTED)
            {
                OnConnected();
            }
            else if (newState == CONNECTION_STATE.DISCONNECTING || newState == CONNECTION_STATE.DISCONNECTED || newState == CONNECTION_STATE.DETACHED)
            {
                if (oldState == CONNECTION_STATE.DISCONNECTING || oldState == CONNECTION_STATE.CONNECTED)
                {
                    OnDisconnected();
                }
                else
                {
                    if (GlobalState.Instance.IsAppInForeground)
                    {
                        Logger.D("[" + Name + "] Attempting IODevice connection...");
                        d.Connect();
                    }
                    else
                    {
                        Logger.W("App is not in foreground, not attempting device connection.");
                    }
                }

            }
            else if (newState == CONNECTION_STATE.CONNECTING)
            {
                Logger.D("[" + Name + "] Waiting for IODevice to connect...");
                OnConnecting();
            }
            else
            {
                Logger.W($"[{Name}] Unexpected IODevice state transition: {oldState} -> {newState}");
            }
        }

        public void OnDeviceBufferReceived(object device, BufferReceivedEventArgs args)
        {
            // The accumulator lock is held through parsing, so bytes from another callback cannot
            // interleave with a frame being cut. CheckIncomingAccumBuffer retakes the same lock
            // reentrantly.
            lock (LOCK_IncomingAccumBuffer)
            {
                byte[] buffer = args.Data;
                Logger.D("<-- '" + Utilities.Utilities.HEXString(buffer) + "'");

                foreach (byte b in buffer)
                    IncomingAccumBuffer.Add(b);
                CheckIncomingAccumBuffer();
            }
        }

        public void OnDeviceErrorOccurred(object device, ErrorOccurredEventArgs args)
        {
            Error error = args.Error;
            Logger.E($"OnDeviceErrorOccurred(): error: {error}");

            // Only FAILED_CONNECT errors reach the Product; all others are only logged.
            if (error.Code == Error.CODE.FAILED_CONNECT)
            {
                this.Product.OnEndpointError(error);
            }
        }

        #endregion

        #region Command handling

        public virtual Error SendMessage(OutgoingDIAGMessage msg)
        {
            throw new System.MissingMethodException("Template method. Override in subclass.");
        }

        #endregion

        #region State machine

        protected virtual void OnConnected()
        {
            Logger.D();

            // The reset drops anything queued without failing it. The Product then receives the
            // aggregate ConnectionState, not the single device's new state.
            ResetState();
            this.Product.OnEndpointConnectionStateChanged(this, this.ConnectionState);
        }

        protected virtual void OnDisconnected()
        {
            Logger.D();

            // Fails the pending and queued messages before ResetState clears them; in the reverse
            // order they would be discarded with no callback.
            FailAllPendingMessages();
            ResetState();
            this.Product.OnEndpointConnectionStateChanged(this, this.ConnectionState);
        }

        protected virtual void OnConnecting()
        {
            Logger.D();

            ResetState();
            this.Product.OnEndpointConnectionStateChanged(this, this.ConnectionState);
        }

        protected virtual void ResetState()
        {
            // Stops both timers before clearing state so that neither fires afterwards. The
            // accumulator is replaced by a new list rather than cleared.
            StopResponseMessageTimeoutTimer();
            StopFollowonMessageDelayTimer();

            lock (LOCK_PendingDispatchedMessage)
            {
                this.PendingDispatchedMessage = null;
            }
            lock (LOCK_MessageDispatchQueue)
            {
                this.MessageDispatchQueue.Clear();
            }
            lock (LOCK_IncomingAccumBuffer)
            {
                this.IncomingAccumBuffer = new List<byte>();
            }
            this.PendingDispatchedMessageSendTime = 0;
            this.LastReceivedMessageTime = 0;
        }

        protected virtual void CheckDispatchMessage()
        {
            throw new System.MissingMethodException("Template method. Override in subclass.");
        }

        protected virtual Error DispatchMessage(OutgoingDIAGMessage msg)
        {
            throw new System.MissingMethodException("Template method. Override in subclass.");
        }

        protected virtual void WriteMessageBuffer(OutgoingDIAGMessage msg)
        {
            throw new System.MissingMethodException("Template method. Override in subclass.");
        }

        protected virtual void CheckIncomingAccumBuffer()
        {
            throw new System.MissingMethodException("Template method. Override in subclass.");
        }

        protected virtual void StartResponseMessageTimeoutTimer(int timeoutMS)
        {
            // Replaces any running timeout. The new timer fires once, because AutoReset is false,
            // on a thread-pool thread and calls OnOutgoingMessageTimeout.
            StopResponseMessageTimeoutTimer();

            Logger.D($"Response message timeout timer started for outgoing message: {timeoutMS}ms");

            lock (LOCK_ResponseMessageTimeoutTimer)
            {
                this.ResponseMessageTimeoutTimer = new Timer(timeoutMS);
                this.ResponseMessageTimeoutTimer.Elapsed += new ElapsedEventHandler(OnOutgoingMessageTimeout);
                this.ResponseMessageTimeoutTimer.AutoReset = false;
                this.ResponseMessageTimeoutTimer.Enabled = true;
            }
        }

        protected virtual void StopResponseMessageTimeoutTimer()
        {
            Logger.T();

            lock (LOCK_ResponseMessageTimeoutTimer)
            {
                if (ResponseMessageTimeoutTimer != null)
                {
                    ResponseMessageTimeoutTimer.Stop();
                    // Removing a newly created delegate works because delegates compare equal by
                    // target and method.
                    ResponseMessageTimeoutTimer.Elapsed -= new ElapsedEventHandler(OnOutgoingMessageTimeout);
                    ResponseMessageTimeoutTimer.Dispose();
                }
                ResponseMessageTimeoutTimer = null;
            }
        }

        protected virtual void OnOutgoingMessageTimeout(object source, ElapsedEventArgs args)
        {
            Logger.D();

            // Fails the pending message with TIMEOUT, clears it and both times, then dispatches.
            // With LastReceivedMessageTime at 0, the next queued message goes out without a
            // follow-on wait.
            lock (LOCK_PendingDispatchedMessage)
            {
                double msSinceDispatch = (Utilities.Utilities.CurrentTime(System.DateTime.Now) - PendingDispatchedMessageSendTime) * 1000;
                Logger.E($"MESSAGE TIMEOUT: PendingDispatchedMessage: {PendingDispatchedMessage.GetType().Name}, msSinceDispatch: {msSinceDispatch:0.}ms, maxMS: {((Timer)source).Interval:0.}ms");

                PendingDispatchedMessage.OnFailed(this, new Error(GetType().Name, Error.CODE.TIMEOUT, "Message timed out."));
                PendingDispatchedMessage = null;
                this.PendingDispatchedMessageSendTime = 0;
                this.LastReceivedMessageTime = 0;

                CheckDispatchMessage();
            }
        }

        protected virtual void StartFollowonMessageDelayTimer(int delayRemainingMS)
        {
            StopFollowonMessageDelayTimer();

            Logger.T();
            // The 5 ms margin means the measured gap has passed IOMessageFollowonDelay when the
            // timer fires, so CheckDispatchMessage dequeues instead of waiting again. For example,
            // 58 ms remaining arms a 63 ms timer.
            Timer t = new Timer(delayRemainingMS + 5);
            t.Elapsed += new ElapsedEventHandler(OnFollowonMessageDelayTimer);
            t.AutoReset = false;
            t.Enabled = true;
            lock (LOCK_FollowonMessageDelayTimer)
            {
                FollowonMessageDelayTimer = t;
            }
        }

        protected virtual void StopFollowonMessageDelayTimer()
        {
            Logger.T();

            lock (LOCK_FollowonMessageDelayTimer)
            {
                if (FollowonMessageDelayTimer != null)
                {
                    FollowonMessageDelayTimer.Stop();
                    FollowonMessageDelayTimer.Dispose();
                }
                FollowonMessageDelayTimer = null;
            }
        }

        protected virtual void OnFollowonMessageDelayTimer(object source, ElapsedEventArgs args)
        {
            Logger.D();

            lock (LOCK_PendingDispatchedMessage)
            {
                // Only an outgoing-only message is released here; one awaiting a reply stays
                // pending until its reply or timeout.
                if (PendingDispatchedMessage != null && PendingDispatchedMessage.IsOutgoingOnly)
                {
                    PendingDispatchedMessage = null;
                }
            }

            // Also serves as the retry for a follow-on wait armed in CheckDispatchMessage.
            CheckDispatchMessage();
        }

        protected virtual void FailAllPendingMessages()
        {
            Logger.W("FailAllPendingMessages()");

            lock (LOCK_PendingDispatchedMessage)
            {
                StopResponseMessageTimeoutTimer();
                StopFollowonMessageDelayTimer();

                // Calls OnFailed with an IO error for the pending message and for each queued one,
                // but removes none of them; OnDisconnected relies on ResetState to clear them
                // afterwards.
                if (this.PendingDispatchedMessage != null)
                {
                    this.PendingDispatchedMessage.OnFailed(this, new Error(GetType().Name, Error.CODE.IO, "Unexpected IO error."));
                }
            }
            lock (LOCK_MessageDispatchQueue)
            {
                foreach (var m in this.MessageDispatchQueue)
                {
                    m.OnFailed(this, new Error(GetType().Name, Error.CODE.IO, "Unexpected IO error."));
                }
            }
        }

        protected void RegisterForDeviceEvents()
        {
            Logger.T();

            List<IIODevice> registeredDevices = new List<IIODevice>();
            if (Devices != null)
            {
                foreach (IIODevice d in Devices)
                {
                    if (d != null)
                    {
                        // Skips nulls and repeated entries, so a device listed twice gets only one
                        // set of handlers and its events are not handled twice.
                        if (!registeredDevices.Contains(d))
                        {
                            Logger.T($"Registering device for events: {d}");
                            d.ConnectionStateChanged += this.OnDeviceConnectionStateChanged;
                            d.BufferReceived += this.OnDeviceBufferReceived;
                            d.ErrorOccurred += this.OnDeviceErrorOccurred;

                            registeredDevices.Add(d);
                        }
                    }
                }
            }
        }

        #endregion

        #region Convenience

        public override string ToString()
        {
            // Formats as "[TypeName]: Name", for example "[DIAGEndpoint]: " followed by Name.
            return $"[{GetType().Name}]: {Name}";
        }

        #endregion

    }
}
