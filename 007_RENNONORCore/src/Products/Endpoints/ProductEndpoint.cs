using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Xamarin.Forms;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Platform.EventArgs;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Endpoints
{
    /// <summary>
    /// Subclasses must supply Name, IODeviceConfigurations, OnIncomingAccumBufferUpdated and
    /// EventMessageForBuffer, because the base versions throw; equality and hashing are derived
    /// from the runtime type and Name.
    /// </summary>
    public abstract class ProductEndpoint
    {
        #region Properties

        /// <summary>
        /// Gets the describing name of this product binding.
        /// </summary>
        /// <value>The name describing this product binding.</value>
        public virtual string Name
        {
            get
            {
                // Must be overridden: ToString, GetHashCode, Equals and most log lines read Name,
                // so a subclass that leaves it alone throws on all of those.
                throw new Exception("Template method. Override in subclass.");
            }
        }

        /// <summary>
        /// Gets the IODevice configurations included in this endpoint binding.
        /// </summary>
        /// <value>The list of IODevice configurations composing this endpoint binding.</value>
        public virtual List<Dictionary<string, object>> IODeviceConfigurations
        {
            get
            {
                // Must be overridden: Devices and UnsupportedDevices enumerate these
                // configurations when they build their caches, and each dictionary is handed as-is
                // to the device manager.
                throw new Exception("Template method. Override in subclass.");
            }
        }

        /// <summary>
        /// Action activated when the endpoint connection state is updated.
        /// </summary>
        /// <value>The connection state updated action.</value>
        public Action<ProductEndpoint, RENNONOR.Core.Platform.CONNECTION_STATE, RENNONOR.Core.Platform.CONNECTION_STATE> ConnectionStateChanged { get; set; }

        /// <summary>
        /// Action activated when an underlying error occurs.
        /// </summary>
        /// <value>The error occurred action.</value>
        public Action<ProductEndpoint, Error> ErrorOccurred { get; set; }

        /// <summary>
        /// Action activated when an unsupported endpoint is detected.
        /// </summary>
        /// <value>The unsupported endpoint detected action.</value>
        public Action<ProductEndpoint, RENNONOR.Core.Platform.CONNECTION_STATE, RENNONOR.Core.Platform.CONNECTION_STATE> UnsupportedEndpointAttached { get; set; }

        /// <summary>
        /// Resolved through DependencyService the first time Devices or UnsupportedDevices builds
        /// its list, then shared by both.
        /// </summary>
        private IIODeviceManager _deviceManager;
        /// <summary>
        /// Cached device lists; each getter rebuilds its list whenever it is null or empty.
        /// </summary>
        private List<IIODevice> _devices;
        private List<IIODevice> _unsupportedDevices;

        #region REVIEW

        /// <summary>
        /// One lock per piece of shared state. C# lock is reentrant on the same thread, so a path
        /// that already holds the pending-message lock can call CheckDispatchMessage, which takes
        /// that lock again.
        /// </summary>
        protected readonly object LOCK_MessageDispatchQueue = new object();
        protected readonly object LOCK_PendingDispatchedMessage = new object();
        protected readonly object LOCK_IncomingAccumBuffer = new object();
        protected readonly object LOCK_ResponseMessageTimeoutTimer = new object();
        protected readonly object LOCK_FollowonMessageDelayTimer = new object();

        //Control variables
        /// <summary>
        /// Gets or sets the Queue of outgoing messages pending dispatch.
        /// </summary>
        /// <value>The message dispatch queue.</value>
        protected Queue<OutgoingIOMessage> MessageDispatchQueue { get; set; }
        /// <summary>
        /// Gets or sets the outgoing message pending dispatch.
        /// </summary>
        /// <value>The outgoing message pending dispatch.</value>
        protected OutgoingIOMessage PendingDispatchedMessage { get; set; }
        /// <summary>
        /// Gets or sets the list of still unprocessed incoming messages.
        /// </summary>
        /// <value>The incoming accum buffer.</value>
        protected List<byte> IncomingAccumBuffer { get; set; }
        /// <summary>
        /// Gets or sets the pending send message timeout timer.
        /// </summary>
        /// <value>The response message timeout timer.</value>
        protected Timer ResponseMessageTimeoutTimer { get; set; }
        /// <summary>
        /// Gets or sets the follow-on message send delay timer.
        /// </summary>
        /// <value>The follow-on message delay timer.</value>
        protected Timer FollowonMessageDelayTimer { get; set; }
        /// <summary>
        /// Gets or sets the send time.
        /// </summary>
        /// <value>The pending dispatched message send time.</value>
        protected double  PendingDispatchedMessageSendTime { get; set; }

        /// <summary>
        /// Gets or sets the last received message time.
        /// </summary>
        /// <value>The last received message time.</value>
        protected double LastReceivedMessageTime { get; set; }

        #endregion //REVIEW
        #endregion

        #region Constructors

        /// <summary>
        /// Creates the queue and the accumulation buffer. The timers stay null until first started,
        /// and RegisteredEventMessages stays null until RegisterEventMessages is called.
        /// </summary>
        protected ProductEndpoint()
        {
            MessageDispatchQueue = new Queue<OutgoingIOMessage>();
            PendingDispatchedMessage = null;

            IncomingAccumBuffer = new List<byte>();

            // A zero last-receive time makes the first send's elapsed time very large, so it is
            // not delayed.
            LastReceivedMessageTime = 0;
        }

        #endregion

        #region Properties (REVIEW)

        /// <summary>
        /// Gets the list of IIODevices this endpoint manages.
        /// </summary>
        /// <value>The list of IODevices this endpoint manages.</value>
        public virtual List<IIODevice> Devices
        {
            get
            {
                // The cache is rebuilt when empty as well as when null. If the configurations
                // yield no devices, every access queries the manager again.
                if (_devices == null || _devices.Count == 0)
                {
                    _devices = new List<IIODevice>();
                    if (_deviceManager == null)
                    {
                        _deviceManager = DependencyService.Get<IIODeviceManager>();
                    }
                    foreach (Dictionary<string,object> configuration in IODeviceConfigurations)
                    {
                        // Configurations for which the manager returns null produce no entry, so
                        // Devices can hold fewer items than IODeviceConfigurations.
                        IIODevice dev = _deviceManager.Device(configuration);
                        if (dev != null)
                        {
                            _devices.Add(dev);
                        }
                    }
                }
                return _devices;
            }
        }
        /// <summary>
        /// Gets the list of unsupported IIODevices this endpoint manages.
        /// </summary>
        /// <value>The list of unsupported IODevices this endpoint manages.</value>
        public virtual List<IIODevice> UnsupportedDevices
        {
            get
            {
                // Same lazy rebuild as Devices, but it asks the manager for the unsupported
                // variant of each configuration.
                if (_unsupportedDevices == null || _unsupportedDevices.Count == 0)
                {
                    if (_deviceManager == null)
                    {
                        _deviceManager = DependencyService.Get<IIODeviceManager>();
                    }
                    _unsupportedDevices = new List<IIODevice>();
                    foreach (Dictionary<string,object> configuration in IODeviceConfigurations)
                    {
                        // Null results are skipped here as well.
                        IIODevice dev = _deviceManager.UnsupportedDevice(configuration);
                        if (dev != null)
                        {
                            _unsupportedDevices.Add(dev);
                        }
                    }
                }
                return _unsupportedDevices;
            }
        }

        /// <summary>
        /// Event raised when an event message is received.
        /// </summary>
        public event Action<ProductEndpoint,EventIOMessage> EventMessageReceived;
        /// <summary>
        /// Gets the list of event messages registered with this product endpoint.
        /// </summary>
        /// <value>The list of registered event messages.</value>
        public List<EventIOMessage> RegisteredEventMessages { get; private set; }
        /// <summary>
        /// Gets the default outgoing response message timeout in milliseconds.
        /// </summary>
        /// <value>The default outgoing response message timeout (in milliseconds).</value>
        public virtual int IOMessageDefaultResponseTimeout
        {
            get
            {
                // Used by DispatchMessage when a message's ResponseTimeout is 0; for example, a
                // message with timeout 0 gets a 250 ms timer.
                return 250;
            }
        }
        /// <summary>
        /// Gets the default preferred delay in milliseconds between outgoing and
        /// follow-on messages.
        /// </summary>
        /// <value>The default delay between follow-on messages (in milliseconds).</value>
        public virtual int IOMessageFollowonDelay
        {
            get
            {
                // Minimum gap, in milliseconds, between the last received message and the next
                // dispatch. CheckDispatchMessage enforces it.
                return 100;
            }
        }
        /// <summary>
        /// Gets the default preferred delay in milliseconds between outgoing only messages.
        /// </summary>
        /// <value>The default delay between follow-on messages (in milliseconds).</value>
        public virtual int IOMessageOutgoingOnlyDelay
        {
            get
            {
                // Length of the follow-on timer started after an outgoing-only message. When it
                // fires, that message is cleared from the pending slot.
                return 100;
            }
        }
        /// <summary>
        /// Gets the connected IIODevice managed by this endpoint.
        /// </summary>
        /// <value>The connected IODevice managed by this endpoint, or null if unattached.</value>
        public IIODevice ConnectedDevice
        {
            get
            {
                // Returns the first device in Devices order whose state is CONNECTED. SendMessage,
                // DispatchMessage and WriteMessageBuffer all write through this device.
                foreach (IIODevice dev in Devices)
                {
                    if (dev.ConnectionState == RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
                    {
                        return dev;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the attached IIODevice managed by this endpoint.
        /// </summary>
        /// <value>The attached IODevice managed by this endpoint, or null if detached.</value>
        public IIODevice AttachedDevice
        {
            get
            {
                // Returns the first device whose state is DISCONNECTED, which is the same rule
                // Connect uses to choose a device.
                foreach (IIODevice dev in Devices)
                {
                    if (dev.ConnectionState == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTED)
                    {
                        return dev;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the connection state of this product endpoint.
        /// </summary>
        /// <value>The connection state of this product endpoint.</value>
        public RENNONOR.Core.Platform.CONNECTION_STATE ConnectionState
        {
            get
            {
                // Starts at DETACHED and keeps the greatest state, by the enum's underlying value,
                // among the non-null devices. With no devices the result is DETACHED.
                var connectionState = RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED;
                if (Devices != null)
                {
                    foreach (IIODevice dev in Devices)
                    {
                        if (dev != null)
                        {
                            if (dev.ConnectionState > connectionState)
                            {
                                connectionState = dev.ConnectionState;
                            }
                        }
                    }
                }
                return connectionState;
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Registers this endpoint for IODevice events.
        /// </summary>
        public void RegisterForDeviceEvents()
        {
            if (Devices != null)
            {
                foreach (IIODevice dev in Devices)
                {
                    if (dev != null)
                    {
                        // AttachedEventHandlers unsubscribes before subscribing, so calling this
                        // more than once leaves each handler attached once per device.
                        AttachedEventHandlers(dev);
                    }
                }
            }
        }

        /// <summary>
        /// Registers this endpoint for unsupported IODevice events.
        /// </summary>
        public void RegisterForUnsupportedDeviceEvents()
        {
            // Skips a device that appears twice in the list during this call.
            List<IIODevice> updated = new List<IIODevice>();
            if (UnsupportedDevices != null)
            {
                foreach (IIODevice dev in UnsupportedDevices)
                {
                    if (dev != null && !updated.Contains(dev))
                    {
                        dev.UnsupportedConnectionStateChanged += UnsupportedConnectionStateChanged;

                        updated.Add(dev);
                    }
                }
            }
        }

        /// <summary>
        /// registers event messages with this product endpoint.
        /// </summary>
        /// <param name="eventMessages">Event messages.</param>
        public void RegisterEventMessages(List<EventIOMessage> eventMessages)
        {
            // Stores the caller's list reference as it is, replacing any earlier registration;
            // null is accepted.
            RegisteredEventMessages = eventMessages;
        }

        /// <summary>
        /// Connect to the next attached device.
        /// </summary>
        public virtual bool Connect()
        {
            Logger.I();
            // Starts a connection on the first DISCONNECTED device only. True means a connect
            // request was issued, not that the device is connected; the outcome arrives later
            // through OnDeviceConnectionStateChanged.
            foreach (var device in Devices)
            {
                if (device.ConnectionState == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTED)
                {
                    Logger.D(string.Format("[{0}] Attempting IODevice connection: {1}", Name, device));

                    device.Connect();

                    return true;
                }
            }

            Logger.W("Couldn't find any DISCONNECTED IODevice to connect.");

            // False when no device is in the DISCONNECTED state, for example when every device is
            // detached or already connected.
            return false;
        }
        /// <summary>
        /// Disconnect from any connected devices.
        /// </summary>
        public virtual bool Disconnect()
        {
            Logger.I();

            bool disconnected = false;

            // Unlike Connect, this asks every CONNECTED device to disconnect, and returns true if
            // there was at least one.
            foreach (var device in Devices)
            {
                if (device.ConnectionState == RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
                {
                    Logger.D(string.Format("[{0}] Disconnecting IODevice: {1}", Name, device));

                    device.Disconnect();

                    disconnected = true;
                }
            }

            return disconnected;
        }

        /// <summary>
        /// Sends the given OutgoingIOMessage.
        /// </summary>
        /// <param name="msg">Outgoing message.</param>
        public virtual Error SendMessage(OutgoingIOMessage msg)
        {
            Logger.D(string.Format("msg: {0}", msg));

            // Fails fast when nothing is connected. The message is not queued and its OnFailed is
            // not called; the caller receives the Error directly. Success returns null.
            if (ConnectedDevice == null || ConnectedDevice.ConnectionState != RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
            {
                var error = new Error(GetType().Name, Error.CODE.NOT_CONNECTED, "The underlying native device is not connected.");
                Logger.E(string.Format("Error sending message: {0}", error));

                return error;
            }

            lock (LOCK_MessageDispatchQueue)
            {
                MessageDispatchQueue.Enqueue(msg);
            }

            // Tries to send at once. If another message is pending or the follow-on delay has not
            // passed, the new message waits in the queue.
            CheckDispatchMessage();

            return null;
        }

        /// <summary>
        /// Sets the connection state of all attached devices to the given state.
        /// </summary>
        /// <param name="newConnectionState">New connection state.</param>
        /// <param name="endpointName">OpenEVSE endpoint name.</param>
        public void SetConnectionTo(RENNONOR.Core.Platform.CONNECTION_STATE newConnectionState, string endpointName)
        {
            // Pushes the state onto every device, whatever its current state, and passes the
            // endpoint name through to each device.
            foreach (var device in Devices)
            {
                device.ChangeState(newConnectionState, endpointName);
            }
        }

        #endregion

        #region Protected, ancillary methods requiring potential overrides

        /// <summary>
        /// Reached for a DETACHED to DISCONNECTED transition. It does not reset the queue or
        /// timers.
        /// </summary>
        protected virtual void OnNewlyAttached(CONNECTION_STATE previousState)
        {
            Logger.D();

            // The new state passed on is ConnectionState recomputed across all devices, so it can
            // differ from the state of the single device that raised the event.
            ConnectionStateChanged?.Invoke(this, previousState, ConnectionState);
        }

        protected virtual void OnConnecting(CONNECTION_STATE previousState)
        {
            Logger.D();

            // ResetState drops queued messages without calling their OnFailed.
            ResetState();

            ConnectionStateChanged?.Invoke(this, previousState, ConnectionState);
        }

        protected virtual void OnConnected(CONNECTION_STATE previousState)
        {
            Logger.D();

            ResetState();

            ConnectionStateChanged?.Invoke(this, previousState, ConnectionState);
        }

        protected virtual void OnDisconnected(CONNECTION_STATE previousState)
        {
            Logger.D();

            // Queued and pending messages are sent OnFailed first, while they still exist;
            // ResetState then clears them.
            FailAllPendingMessages();
            ResetState();

            ConnectionStateChanged?.Invoke(this, previousState, ConnectionState);
        }

        protected virtual void OnDetached(CONNECTION_STATE previousState)
        {
            ResetState();

            ConnectionStateChanged?.Invoke(this, previousState, ConnectionState);
        }

        protected virtual void OnPendingDispatchedMessageFailed(Error err)
        {
            // The pending slot is cleared before OnFailed runs, so a callback that calls
            // SendMessage finds the slot free and its message can be dispatched.
            OutgoingIOMessage msg = PendingDispatchedMessage;
            PendingDispatchedMessage = null;

            if (msg != null)
            {
                msg.OnFailed(this, err);
            }
        }

        /// <summary>
        /// Channel handed to the device's WriteBuffer. The base class always uses channel 0.
        /// </summary>
        protected virtual int ChannelForOutgoingMessage(OutgoingIOMessage msg)
        {
            // Return channel 0 by default
            return 0;
        }

        /// <summary>
        /// Stops both timers, discards the pending message and the queue without notifying them,
        /// and replaces the incoming buffer. It zeroes both timestamps, so the next send is not
        /// held back by the follow-on delay.
        /// </summary>
        protected virtual void ResetState()
        {
            StopResponseMessageTimeoutTimer();
            StopFollowonMessageDelayTimer();

            lock (LOCK_PendingDispatchedMessage)
            {
                PendingDispatchedMessage = null;
            }

            lock (LOCK_MessageDispatchQueue)
            {
                MessageDispatchQueue.Clear();
            }

            lock (LOCK_IncomingAccumBuffer)
            {
                IncomingAccumBuffer = new List<byte>();
            }

            PendingDispatchedMessageSendTime = 0;
            LastReceivedMessageTime = 0;
        }

        /// <summary>
        /// Called from SendMessage, after every incoming response, on response timeout, on the
        /// follow-on timer and after device IO errors. Each call dispatches at most one message.
        /// </summary>
        protected virtual void CheckDispatchMessage()
        {
            Logger.T();

            //Only dispatch a message if there isn't one pending response...
            lock (LOCK_MessageDispatchQueue)
            {
                // The count is read only for logging.
                int queueCount = MessageDispatchQueue.Count;
                string sEnding = (queueCount > 1) ? "s" : "";
                if (queueCount > 0)
                {
                    Logger.D(string.Format("{0} message{1} queued.", queueCount, sEnding));
                }
            }

            bool sendReady = false;

            // The pending state is read under its own lock and then released, so the decision to
            // send uses that snapshot.
            lock (LOCK_PendingDispatchedMessage)
            {
                if (PendingDispatchedMessage == null)
                {
                    sendReady = true;
                }
            }

            if (sendReady)
            {
                OutgoingIOMessage msg = null;
                lock (LOCK_MessageDispatchQueue)
                {
                    // If there's a pending message to send...
                    if (MessageDispatchQueue.Count > 0)
                    {
                        // As per OpenEVSE protocol recommendations, wait a certain
                        // amount of time inbetween messages...
                        // (https://openevse.com/2016/08/28/openevse-wifi-prerelease/)
                        int elapsedSinceLastMS = (int)Math.Min(int.MaxValue, Math.Max(0, Math.Round((Core.Utilities.Utilities.CurrentTime(DateTime.Now) - LastReceivedMessageTime) * 1000)));
                        // With a delay of 100ms and 40ms elapsed, the next message waits 60ms
                        // more. Math.Max clamps a clock that reads earlier than the last receive
                        // to 0 and Math.Min caps the value at int.MaxValue. After a reset,
                        // LastReceivedMessageTime is 0, so the elapsed time is very large and the
                        // send is immediate.
                        if (elapsedSinceLastMS >= IOMessageFollowonDelay)
                        {
                            // Dequeue the next message...
                            msg = MessageDispatchQueue.Dequeue();
                        }
                        else
                        {
                            // Otherwise, let's only send the next message after enough
                            // time has elapsed...
                            int msDelayRemaining = IOMessageFollowonDelay - elapsedSinceLastMS;
                            Logger.T(string.Format("Delaying follow-on message -- elapsed time since last received message: {0}ms.  Waiting {1}ms longer.", elapsedSinceLastMS, msDelayRemaining));

                            // The message stays at the head of the queue. When the timer fires,
                            // OnFollowonMessageDelayTimer calls this method again, which
                            // recomputes the elapsed time.
                            StartFollowonMessageDelayTimer(msDelayRemaining);
                        }
                    }
                }

                // Dispatched after the queue lock is released, so this path never takes the
                // pending-message lock while holding the queue lock.
                if (msg != null)
                {
                    // Attempt to dispatch it...
                    Error error = DispatchMessage(msg);

                    // The base DispatchMessage only returns an error before it sets
                    // PendingDispatchedMessage, which leads to the else branch. The first branch
                    // covers an override that fails after claiming the pending slot, so that slot
                    // is cleared as well.
                    if (error != null)
                    {
                        // If there was an error dispatching, notify the
                        // client that we failed to send...
                        if (PendingDispatchedMessage == msg)
                        {
                            OnPendingDispatchedMessageFailed(error);
                        }
                        else
                        {
                            msg.OnFailed(this, error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the pending message, writes its bytes and starts the matching timer. It returns
        /// null on success, or a NOT_CONNECTED error without writing anything.
        /// </summary>
        protected virtual Error DispatchMessage(OutgoingIOMessage msg)
        {
            Logger.D(msg.GetType().Name);

            // Make sure the underlying device is connected before we attempt to
            // ask it to write the buffer bytes.
            if (ConnectedDevice == null ||
                ConnectedDevice.ConnectionState != RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
            {
                return new Error(GetType().Name, Error.CODE.NOT_CONNECTED, "The underlying native device is not connected.");
            }

            lock (LOCK_PendingDispatchedMessage)
            {
                // The pending message and send time are set, under the lock, before the bytes are
                // written. A response handler, which needs the same lock, therefore waits until
                // the message is fully registered.
                PendingDispatchedMessage = msg;
                PendingDispatchedMessageSendTime = Core.Utilities.Utilities.CurrentTime(DateTime.Now);

                // Write the message bytes to the underlying device...
                WriteMessageBuffer(msg);

                // If the sent message is expecting a response, set up the
                // response message timeout timer...
                if (!msg.IsOutgoingOnly)
                {
                    // A timeout of 0 means use the endpoint default. Any other value is used as
                    // given, in milliseconds.
                    int msTimeout = msg.ResponseTimeout;
                    if (msTimeout == 0)
                    {
                        msTimeout = IOMessageDefaultResponseTimeout;
                        Logger.D(string.Format("Using endpoint timeout: {0}ms", msTimeout));
                    }

                    StartResponseMessageTimeoutTimer(msTimeout);
                }
                else
                {
                    Logger.D("Message is outgoing only.");
                    // No response is expected, so the follow-on timer, not a response, later frees
                    // the pending slot and triggers the next dispatch.
                    StartFollowonMessageDelayTimer(IOMessageOutgoingOnlyDelay);
                }

                // OnSent runs with the pending-message lock still held, after the timer has been
                // started.
                PendingDispatchedMessage?.OnSent(this);
            }

            return null;
        }

        protected virtual void WriteMessageBuffer(OutgoingIOMessage msg)
        {
            int msgchannel = ChannelForOutgoingMessage(msg);
            // The message builds its own bytes, and the endpoint is passed in so it can use
            // endpoint settings.
            byte[] buf = msg.Buffer(this);

            Logger.D(string.Format("[{0}] --> '{1}'", msgchannel, Core.Utilities.Utilities.HEXString(buf)));

            ConnectedDevice.WriteBuffer(buf, msgchannel);
        }

        /// <summary>
        /// Called with the accumulation lock held, just after new bytes are appended to
        /// IncomingAccumBuffer. It must be overridden; the base throws.
        /// </summary>
        protected virtual void OnIncomingAccumBufferUpdated(int channel = 0)
        {
            throw new Exception("Template method. Override in subclass.");
        }

        /// <summary>
        /// Delivers a buffer to event subscribers when it matches an event message and a handler is
        /// attached. Otherwise it tries the buffer as the response to the pending request.
        /// </summary>
        protected virtual void OnIncomingMessageBufferReceived(byte[] incomingBuf, int channel = 0)
        {
            EventIOMessage eventMsg = EventMessageForBuffer(incomingBuf);
            // If no handler is subscribed, a buffer that matches an event message is not delivered
            // as an event and goes on to response matching.
            if (eventMsg != null && EventMessageReceived != null)
            {
                eventMsg.SetBuffer(incomingBuf, this);

                EventMessageReceived?.Invoke(this, eventMsg);
                return;
            }

            // Only non-event buffers refresh this timestamp, which CheckDispatchMessage uses for
            // follow-on spacing.
            LastReceivedMessageTime = Core.Utilities.Utilities.CurrentTime(DateTime.Now);

            lock (LOCK_PendingDispatchedMessage)
            {
                if (PendingDispatchedMessage != null)
                {
                    try
                    {
                        var responseType = PendingDispatchedMessage.ResponseMessageType;
                        if (responseType != null)
                        {
                            // Requires the response type to have a public parameterless
                            // constructor. Otherwise the MissingMethodException is caught below
                            // and only logged.
                            var responseMsg = (IncomingIOMessage)Activator.CreateInstance(responseType);
                            Logger.T("Incoming message: " + responseMsg.GetType().Name);

                            // Elapsed time since dispatch, used only in the log line; for example,
                            // a send at 10.000 s and a receive at 10.042 s logs 42 ms.
                            double elapsedMS = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - PendingDispatchedMessageSendTime) * 1000;
                            Logger.D(string.Format("Elapsed time: {0}ms", (int)Math.Round(elapsedMS, 0)));

                            // The response object judges the buffer against the pending request,
                            // and the status selects one of the branches below.
                            RESPONSE_MESSAGE_STATUS status = responseMsg.ResponseStatus(PendingDispatchedMessage, incomingBuf, this);
                            Logger.T(IOMessages.Utilities.String(status));

                            switch (status)
                            {
                                case RESPONSE_MESSAGE_STATUS.VALID:
                                    {
                                        // Stops the timeout before completing, so the timer cannot
                                        // also fail this message.
                                        StopResponseMessageTimeoutTimer();

                                        responseMsg.SetBuffer(incomingBuf, this);
                                        Logger.T(string.Format("Message valid: {0}", responseMsg));

                                        OutgoingIOMessage msg = PendingDispatchedMessage;
                                        // Cleared before OnResponse, for the same reason as in
                                        // OnPendingDispatchedMessageFailed: the callback can queue
                                        // and dispatch a follow-up.
                                        PendingDispatchedMessage = null;

                                        msg.OnResponse(this, responseMsg);
                                    }
                                    break;
                                case RESPONSE_MESSAGE_STATUS.BAD_STATUS:
                                    {
                                        // The device answered with an error status, so the request
                                        // is failed with an IO error instead of waiting for the
                                        // timeout.
                                        StopResponseMessageTimeoutTimer();
                                        Logger.E("[" + Name + "] Bad status in response buffer: " + responseMsg.GetType().Name);
                                        OnPendingDispatchedMessageFailed(new Error(this.GetType().Name, Error.CODE.IO, "Device reported an error."));
                                    }
                                    break;
                                case RESPONSE_MESSAGE_STATUS.MISMATCHED_SUB_COMMAND:
                                    {
                                        Logger.E("[" + Name + "] Mismatched sub command response buffer: " + responseMsg.GetType().Name);
                                        // Only on iOS and Android does a mismatched sub-command
                                        // fail the request at once. On other platforms it stays
                                        // pending until a valid response or the timeout.
                                        if ( ( Device.RuntimePlatform == Device.iOS ) || Device.RuntimePlatform == Device.Android)
                                        {
                                            StopResponseMessageTimeoutTimer();
                                            OnPendingDispatchedMessageFailed(new Error(this.GetType().Name, Error.CODE.BAD_IO_MISMATCHED_RESPOND, "Device reported with a different respond."));
                                        }
                                    }
                                    break;
                                case RESPONSE_MESSAGE_STATUS.MALFORMED:
                                    // Only logged. The request stays pending with its timer
                                    // running, so a later buffer or the timeout settles it.
                                    Logger.E("[" + Name + "] Malformed response buffer: " + responseMsg.GetType().Name);
                                    break;
                                case RESPONSE_MESSAGE_STATUS.MISMATCHED:
                                    // Also only logged, so the pending request keeps waiting for
                                    // its own response.
                                    Logger.E("[" + Name + "] Mismatched response buffer: " + responseMsg.GetType().Name + ". Must be a straggler.");
                                    break;
                            }
                        }
                        else
                        {
                            // The pending message has no response type, which is the case for
                            // outgoing-only messages while their follow-on timer runs. The buffer
                            // is ignored.
                            Logger.W(string.Format("Response to outgoing only message! (PendingDispatchedMessage: {0})", PendingDispatchedMessage));
                        }
                    }
                    catch (MissingMethodException mmEx)
                    {
                        if (PendingDispatchedMessage != null)
                        {
                            Logger.E(string.Format("MissingMethodException: {0}, (PendingDispatchedMessage: {1})", mmEx, PendingDispatchedMessage));
                        }
                        else
                        {
                            Logger.E(string.Format("MissingMethodException: {0}, (PendingDispatchedMessage: is null!)", mmEx));
                        }
                    }
                    catch (Exception ex)
                    {
                        if (PendingDispatchedMessage != null)
                        {
                            Logger.E(string.Format("Exception: {0}, (PendingDispatchedMessage: {1})", ex, PendingDispatchedMessage));
                        }
                        else
                        {
                            Logger.E(string.Format("Exception: {0}, (PendingDispatchedMessage: is null!)", ex));
                        }
                    }
                    finally
                    {
                        // Runs after every outcome, including exceptions and statuses that leave
                        // the request pending. In those cases the pending message blocks a new
                        // dispatch and the call changes nothing.
                        CheckDispatchMessage();
                    }
                }
                else
                {
                    // No request is pending, so the buffer is dropped and no dispatch is
                    // attempted.
                    Logger.W("No pending outgoing message.  Must be a straggler.");
                }
            }
        }

        /// <summary>
        /// Called for every incoming message buffer before response matching. It must be overridden
        /// to return null for non-event buffers; the base throws.
        /// </summary>
        protected virtual EventIOMessage EventMessageForBuffer(byte[] incomingBuf, int channel = 0)
        {
            throw new Exception("Template method.  Override in subclass.");
        }

        #endregion

        #region Private, ancillary methods

        private void AttachedEventHandlers(IIODevice device)
        {
            // Removing before adding keeps each handler subscribed once, however often
            // registration runs.
            device.ConnectionStateChanged -= OnDeviceConnectionStateChanged;
            device.BufferReceived -= OnDeviceBufferReceived;
            device.ErrorOccurred -= OnDeviceErrorOccurred;

            device.ConnectionStateChanged += OnDeviceConnectionStateChanged;
            device.BufferReceived += OnDeviceBufferReceived;
            device.ErrorOccurred += OnDeviceErrorOccurred;
        }

        private void StartResponseMessageTimeoutTimer(int timeoutMS)
        {
            // Only one response timer exists at a time; starting a new one disposes the old one.
            StopResponseMessageTimeoutTimer();

            Logger.D(string.Format("Response message timeout timer started for outgoing message: {0}ms", timeoutMS));
            lock (LOCK_ResponseMessageTimeoutTimer)
            {
                ResponseMessageTimeoutTimer = new System.Timers.Timer(timeoutMS);
                ResponseMessageTimeoutTimer.Elapsed += OnOutgoingMessageTimeout;
                // One-shot: the timer fires once, after timeoutMS.
                ResponseMessageTimeoutTimer.AutoReset = false;
                ResponseMessageTimeoutTimer.Enabled = true;
            }
        }

        private void StopResponseMessageTimeoutTimer()
        {
            Logger.T();

            lock (LOCK_ResponseMessageTimeoutTimer)
            {
                if (ResponseMessageTimeoutTimer != null)
                {
                    ResponseMessageTimeoutTimer.Stop();
                    // The handler is detached before disposal, so a timer that was stopped late
                    // does not report a timeout.
                    ResponseMessageTimeoutTimer.Elapsed -= OnOutgoingMessageTimeout;
                    ResponseMessageTimeoutTimer.Dispose();
                }
                ResponseMessageTimeoutTimer = null;
            }
        }

        /// <summary>
        /// This runs on a timer thread. It holds the pending-message lock while failing the message
        /// and re-checks the queue after releasing it.
        /// </summary>
        private void OnOutgoingMessageTimeout(object source, ElapsedEventArgs args)
        {
            Logger.D();

            lock (LOCK_PendingDispatchedMessage)
            {
                // Measured from the dispatch time, so a 250 ms timeout usually logs about 250 ms,
                // more if the timer thread was late.
                double elapsedMS = (Core.Utilities.Utilities.CurrentTime(DateTime.Now) - PendingDispatchedMessageSendTime) * 1000;
                
                OnPendingDispatchedMessageFailed(new Error(this.GetType().Name, Error.CODE.TIMEOUT, string.Format("Message timed out at {0}ms.", (int)Math.Round(elapsedMS, 0))));
                PendingDispatchedMessageSendTime = 0;
                // Zeroing the last-receive time lets the next queued message go out at once
                // instead of waiting the follow-on delay.
                LastReceivedMessageTime = 0;
            }

            CheckDispatchMessage();
        }

        private void StartFollowonMessageDelayTimer(int delayRemainingMS)
        {
            StopFollowonMessageDelayTimer();

            Logger.T();

            // The 5 ms margin makes the timer fire a little after the remaining delay; for
            // example, 60 ms remaining gives a 65 ms timer.
            var timer = new System.Timers.Timer(delayRemainingMS + 5); // Adding some extra bump up on the Timer = delay in ms
            timer.Elapsed += OnFollowonMessageDelayTimer;
            timer.AutoReset = false;
            timer.Enabled = true;

            // The timer is created and started outside the lock, and only the field assignment is
            // guarded.
            lock (LOCK_FollowonMessageDelayTimer)
            {
                FollowonMessageDelayTimer = timer;
            }
        }

        private void StopFollowonMessageDelayTimer()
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

        /// <summary>
        /// Serves two purposes. It releases an outgoing-only message from the pending slot, and it
        /// resumes dispatch after a spacing delay. A request still awaiting a response is left
        /// pending.
        /// </summary>
        private void OnFollowonMessageDelayTimer(object source, ElapsedEventArgs args)
        {
            Logger.D();

            lock (LOCK_PendingDispatchedMessage)
            {
                if (PendingDispatchedMessage != null && PendingDispatchedMessage.IsOutgoingOnly)
                {
                    PendingDispatchedMessage = null;
                }
            }

            CheckDispatchMessage();
        }

        /// <summary>
        /// Sends an IO error to the pending message and to every queued message but does not remove
        /// them. OnDisconnected calls ResetState right after to clear them.
        /// </summary>
        private void FailAllPendingMessages()
        {
            Logger.W("FailAllPendingMessages()");

            lock (LOCK_PendingDispatchedMessage)
            {
                // Stopping both timers first keeps a timeout or follow-on callback from acting on
                // messages that are being failed.
                StopResponseMessageTimeoutTimer();
                StopFollowonMessageDelayTimer();

                if (this.PendingDispatchedMessage != null)
                {
                    this.PendingDispatchedMessage.OnFailed(this, new Error(this.GetType().Name, Error.CODE.IO, "Unexpected IO error."));
                }
            }

            lock (LOCK_MessageDispatchQueue)
            {
                // Iterating a copy means a failure callback that enqueues a message cannot
                // invalidate this enumeration.
                foreach (OutgoingIOMessage msg in MessageDispatchQueue.ToArray())
                {
                    msg.OnFailed(this, new Error(this.GetType().Name, Error.CODE.IO, "Unexpected IO error."));
                }
            }
        }

        #region Event delegates

        /// <summary>
        /// Turns a device transition into a hook. CONNECTED goes to OnConnected, and CONNECTING
        /// goes to OnConnecting. A move to DISCONNECTING, DISCONNECTED or DETACHED from CONNECTED
        /// or DISCONNECTING goes to OnDisconnected. DETACHED to DISCONNECTED goes to
        /// OnNewlyAttached, and any other move to DETACHED goes to OnDetached. For example,
        /// CONNECTING to DISCONNECTED matches none of the inner branches, so no hook runs.
        /// </summary>
        private void OnDeviceConnectionStateChanged(object device, ConnectionStateChangedEventArgs args)
        {
            RENNONOR.Core.Platform.CONNECTION_STATE oldValue = args.OldState;
            RENNONOR.Core.Platform.CONNECTION_STATE newValue = args.NewState;

            /* Adding device infos for better error produce*/
            IIODevice ioDivice = (IIODevice)device;
            var description = ioDivice.Configuration["DESCRIPTION"];
            var nativeIdentifier = ioDivice.NativeIdentifier;
            var identifierUuidStr = ioDivice.Configuration["IDENTIFIER_UUID_STR"];
            Logger.I(string.Format("device: {0} [description: {1}, uuid: {2}, nativeIdentifier: {3}], ", device.GetType().Name, description, identifierUuidStr, nativeIdentifier) + Platform.Utilities.String(oldValue) + " -> " + Platform.Utilities.String(newValue));
            
            if (newValue == RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
            {
                OnConnected(oldValue);
            }
            else if (newValue == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTING || newValue == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTED || newValue == RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED)
            {
                // A disconnect that passes through DISCONNECTING reaches here twice, once for
                // CONNECTED to DISCONNECTING and again for DISCONNECTING to DISCONNECTED.
                // OnDisconnected runs both times.
                if (oldValue == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTING || oldValue == RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTED)
                {
                    OnDisconnected(oldValue);
                }
                else if (oldValue == RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED && newValue == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTED)
                {
                    OnNewlyAttached(oldValue);
                }
                else if (newValue == RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED)
                {
                    OnDetached(oldValue);
                }
            }
            else if (newValue == RENNONOR.Core.Platform.CONNECTION_STATE.CONNECTING)
            {
                Logger.D("[" + Name + "] Waiting for IODevice to connect...");
                OnConnecting(oldValue);
            }
            else
            {
                Logger.W(string.Format("[{0}] Unexpected IODevice state transition: {1} -> {2}", Name, oldValue, newValue));
            }
        }

        private void UnsupportedConnectionStateChanged(object device, ConnectionStateChangedEventArgs args)
        {
            var oldState = args.OldState;
            var newState = args.NewState;

            /* Adding device infos for better error produce*/
            IIODevice ioDivice = (IIODevice)device;
            var description = ioDivice.Configuration["DESCRIPTION"];
            var nativeIdentifier = ioDivice.NativeIdentifier;
            var identifierUuidStr = ioDivice.Configuration["IDENTIFIER_UUID_STR"];
            Logger.I(string.Format("device: {0} [description: {1}, uuid: {2}, nativeIdentifier: {3}], ", device.GetType().Name, description, identifierUuidStr, nativeIdentifier) + Platform.Utilities.String(oldState) + " -> " + Platform.Utilities.String(newState));

            // Only the DETACHED to DISCONNECTED transition of an unsupported device is forwarded;
            // every other transition is just logged.
            if (oldState == RENNONOR.Core.Platform.CONNECTION_STATE.DETACHED && newState == RENNONOR.Core.Platform.CONNECTION_STATE.DISCONNECTED)
            {
                UnsupportedEndpointAttached?.Invoke(this, oldState, newState);
            }
        }

        /// <summary>
        /// Appends the bytes and lets the subclass parse them while the lock is still held, so
        /// bytes from another callback are not added in the middle of a parse.
        /// </summary>
        protected virtual void OnDeviceBufferReceived(object device, BufferReceivedEventArgs args)
        {
            lock (LOCK_IncomingAccumBuffer)
            {
                int channel = args.Channel;
                byte[] buffer = args.Data;

                Logger.D(string.Format("[{0}] <-- '{1}'", channel, Core.Utilities.Utilities.HEXString(buffer)));

                foreach (var b in buffer)
                {
                    IncomingAccumBuffer.Add(b);
                }

                OnIncomingAccumBufferUpdated(channel);
            }
        }

        private void OnDeviceErrorOccurred(object device, ErrorOccurredEventArgs args)
        {
            Error error = args.Error;

            Logger.E(string.Format("error: {0}", error));

            // Connection failures are passed to ErrorOccurred. IO and GATT_WRITE_INVALID_LENGTH
            // errors fail the pending message and move the queue on. Any other code is only
            // logged.
            switch (error.Code)
            {
                case Error.CODE.FAILED_CONNECT:
                case Error.CODE.FAILED_OPENING_USB_CONNECTION:
                    ErrorOccurred?.Invoke(this, error);
                    break;
                case Error.CODE.IO:
                    {
                        // With nothing pending, an IO error changes no state and does not trigger
                        // a dispatch.
                        if (PendingDispatchedMessage != null)
                        {
                            StopResponseMessageTimeoutTimer();
                            OnPendingDispatchedMessageFailed(error);

                            CheckDispatchMessage();
                        }
                    }
                    break;
                case Error.CODE.GATT_WRITE_INVALID_LENGTH:
                    {
                        Logger.E("GATT_WRITE_INVALID_LENGTH");
                        if (PendingDispatchedMessage != null)
                        {
                            Logger.E("this.PendingDispatchedMessage != null");
                            StopResponseMessageTimeoutTimer();
                            OnPendingDispatchedMessageFailed(error);

                            CheckDispatchMessage();
                        }
                        else
                        {
                            Logger.E("this.PendingDispatchedMessage == null");
                        }
                    }
                    break;
            }
        }

        #endregion

        #endregion

        #region Overrides 

        public override string ToString()
        {
            // Produces "[TypeName]: Name", which Equals compares.
            return string.Format("[{0}]: {1}", GetType().Name, Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ProductEndpoint);
        }

        /// <summary>
        /// Two endpoints are equal when they share a runtime type and their ToString results match,
        /// which means the same Name, even if they are different instances.
        /// </summary>
        public bool Equals(ProductEndpoint endpoint)
        {
            if (object.ReferenceEquals(endpoint, null))
            {
                return false;
            }
            if (object.ReferenceEquals(this, endpoint))
            {
                return true;
            }
            if (GetType() != endpoint.GetType())
            {
                return false;
            }
            return ToString().Equals(endpoint.ToString());
        }

        /// <summary>
        /// Handles a null left side here, because calling Equals on null would throw; two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(ProductEndpoint lhs, ProductEndpoint rhs)
        {
            if (object.ReferenceEquals(lhs, null))
            {
                if (object.ReferenceEquals(rhs, null))
                {
                    return true;
                }
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ProductEndpoint lhs, ProductEndpoint rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            // Hashing Name is consistent with Equals, because equal endpoints always share a Name.
            return Name.GetHashCode();
        }

        #endregion
    }
}
