/*
 * Sends outgoing messages one at a time over the connected device and matches 64-byte reply frames
 * to the message in flight. SendMessage queues a message and calls CheckDispatchMessage. That
 * method dequeues only when nothing is pending and the follow-on gap since the last frame has
 * passed; otherwise it arms a timer that retries. DispatchMessage writes the bytes, records the
 * message as pending and starts a response timeout, or the follow-on timer for outgoing-only
 * messages. CheckIncomingAccumBuffer cuts frames from the accumulated bytes, lets the expected
 * reply type judge each one, completes or fails the pending message, and tries the next dispatch.
 */
using Autofac;
using RENNONOR.Platform;
using RENNONOR.Platform.EventArgs;
using RENNONOR.Products.DIAGMessages;
using RENNONOR.Utilities;

namespace RENNONOR.Products.Endpoints
{
    public class DIAGEndpoint : ProductEndpoint
    {
        public DIAGEndpoint(Product product)
            : base(product) { }

        public override Error SendMessage(OutgoingDIAGMessage msg)
        {
            Logger.D("SendMessage(): " + msg.GetType().Name);

            // A disconnected device is only logged here. The message is still queued and null is
            // returned, and the NOT_CONNECTED error reaches the message through OnFailed if
            // CheckDispatchMessage later dispatches it.
            if (ConnectedDevice == null || ConnectedDevice.ConnectionState != CONNECTION_STATE.CONNECTED)
            {
                Error error = new Error(GetType().Name, Error.CODE.NOT_CONNECTED, "The underlying native device is not connected.");
                Logger.E($"Error sending message: {error}");
            }

            lock (LOCK_MessageDispatchQueue)
            {
                MessageDispatchQueue.Enqueue(msg);
            }

            CheckDispatchMessage();
            return null;
        }

        protected override void CheckDispatchMessage()
        {
            Logger.T();

            lock (LOCK_MessageDispatchQueue)
            {
                foreach (var m in MessageDispatchQueue)
                    Logger.T("[" + Name + "]\t Queued: " + m.GetType().Name);
            }

            // Set to true when no message is awaiting completion, meaning the channel is free for
            // the next queued message.
            bool outgoingMsgPending = false;
            lock (LOCK_PendingDispatchedMessage)
            {
                if (PendingDispatchedMessage == null)
                    outgoingMsgPending = true;
            }

            if (outgoingMsgPending)
            {
                OutgoingDIAGMessage msg = null;
                lock (LOCK_MessageDispatchQueue)
                {
                    if (MessageDispatchQueue.Count > 0)
                    {
                        // CurrentTime is in seconds, hence the times 1000. Max(0, ...) clamps
                        // clock skew to 0 and Min(...) caps it at int.MaxValue. For example, a
                        // reply 0.042 s ago gives 42 ms.
                        int msSinceLastReceive = (int)System.Math.Min(int.MaxValue, System.Math.Max(0, System.Math.Round((Utilities.Utilities.CurrentTime(System.DateTime.Now) - LastReceivedMessageTime) * 1000)));
                        // With no reply since the last reset the elapsed time is very large, so the
                        // first message goes out at once. Otherwise it waits out the gap, for
                        // example 42 ms against a 100 ms delay.
                        if (msSinceLastReceive >= IOMessageFollowonDelay)
                        {
                            msg = MessageDispatchQueue.Dequeue();
                        }
                        else
                        {
                            int delayRemainingMS = IOMessageFollowonDelay - msSinceLastReceive;
                            Logger.T($"Delaying follow-on message -- elapsed time since last received message: {msSinceLastReceive}ms.  Waiting {delayRemainingMS}ms longer.");
                            // When the wait ends, OnFollowonMessageDelayTimer calls back into this
                            // method, so the queued message is reconsidered then rather than
                            // dropped. For example, 42 ms elapsed against a 100 ms delay leaves 58
                            // ms remaining.
                            StartFollowonMessageDelayTimer(delayRemainingMS);
                        }
                    }
                    else
                    {
                        Logger.T("this.MessageDispatchQueue.Count == 0");
                    }
                }

                // The message is dispatched outside the queue lock. A dispatch error fails only
                // this message, and the rest of the queue waits for the next call to this method.
                if (msg != null)
                {
                    Error err = DispatchMessage(msg);
                    if (err != null)
                    {
                        msg.OnFailed(this, err);
                    }
                }
            }
            else
            {
                Logger.T("this.PendingDispatchedMessage != null");
            }
        }

        protected override Error DispatchMessage(OutgoingDIAGMessage msg)
        {
            Logger.D("DispatchMessage(): " + msg.GetType().Name);

            // Returns a NOT_CONNECTED error without writing anything when no device is connected;
            // otherwise returns null.
            if (ConnectedDevice == null || ConnectedDevice.ConnectionState != CONNECTION_STATE.CONNECTED)
            {
                return new Error(GetType().Name, Error.CODE.NOT_CONNECTED, "The underlying native device is not connected.");
            }
            else
            {
                // Holding the pending lock through the write means a reply frame handled in
                // CheckIncomingAccumBuffer, which takes the same lock, cannot be matched before
                // PendingDispatchedMessage and its send time are set.
                lock (LOCK_PendingDispatchedMessage)
                {
                    WriteMessageBuffer(msg);

                    PendingDispatchedMessage = msg;
                    PendingDispatchedMessageSendTime = Utilities.Utilities.CurrentTime(System.DateTime.Now);

                    // Outgoing-only messages start no response timer. They stay pending until the
                    // outgoing-only delay has passed, a reset, or a disconnect clears them.
                    if (!msg.IsOutgoingOnly)
                    {
                        int timeoutMS = msg.ResponseTimeout;
                        // A message timeout of 0 means the endpoint's
                        // IOMessageDefaultResponseTimeout is used instead, which is 250 ms unless
                        // a subclass overrides it.
                        if (timeoutMS == 0)
                        {
                            timeoutMS = IOMessageDefaultResponseTimeout;
                            Logger.D($"Using endpoint timeout: {timeoutMS}ms");
                        }
                        StartResponseMessageTimeoutTimer(timeoutMS);
                    }
                    else
                    {
                        Logger.D("Message is outgoing only.");
                        StartFollowonMessageDelayTimer(IOMessageOutgoingOnlyDelay);
                    }

                    PendingDispatchedMessage.OnSent(this);
                }

                return null;
            }
        }

        protected override void WriteMessageBuffer(OutgoingDIAGMessage msg)
        {
            // Assumes ConnectedDevice is non-null; DispatchMessage checks this before calling.
            byte[] buffer = msg.Buffer(this);
            Logger.D("--> '" + Utilities.Utilities.HEXString(buffer) + "'");

            ConnectedDevice.WriteBuffer(buffer);
        }

        /// <summary>
        /// Handles each complete 64-byte frame in turn. Bytes beyond them are kept for the next
        /// frame.
        /// </summary>
        protected override void CheckIncomingAccumBuffer()
        {
            Logger.T("CheckIncomingAccumBuffer()");

            lock (LOCK_IncomingAccumBuffer)
            {
                if (IncomingAccumBuffer != null)
                {
                    // For example, 150 accumulated bytes yield two frames (128 bytes) and leave 22
                    // for later; fewer than 64 bytes does nothing.
                    while (IncomingAccumBuffer.Count >= 64)
                    {
                        Logger.T($"ReadAccumBuffer.Count: {IncomingAccumBuffer.Count}");

                        byte[] incomingBuf = IncomingAccumBuffer.GetRange(0, 64).ToArray();

                        // Each frame, matched or not, updates the receive time from which
                        // CheckDispatchMessage measures the follow-on gap.
                        LastReceivedMessageTime = Utilities.Utilities.CurrentTime(System.DateTime.Now);
                        // Replaces the list with a new one holding only the unconsumed bytes.
                        IncomingAccumBuffer = IncomingAccumBuffer.GetRange(64, IncomingAccumBuffer.Count - 64);

                        lock (LOCK_PendingDispatchedMessage)
                        {
                            if (PendingDispatchedMessage != null)
                            {
                                try
                                {
                                    var responseMessageType = PendingDispatchedMessage.ResponseMessageType;
                                    if (responseMessageType != null)
                                    {
                                        // Requires a public parameterless constructor on the
                                        // response type. Without one, CreateInstance throws
                                        // MissingMethodException, which is logged below and leaves
                                        // the pending message as it is.
                                        IncomingDIAGMessage incomingMsg = (IncomingDIAGMessage)System.Activator.CreateInstance(responseMessageType);
                                        Logger.T("INCOMING MESSAGE: " + incomingMsg.GetType().Name);

                                        double elapsedTimeMS = (Utilities.Utilities.CurrentTime(System.DateTime.Now) - PendingDispatchedMessageSendTime) * 1000;
                                        Logger.D($"Elapsed time: {elapsedTimeMS:0.}ms");

                                        // The response type decides, from the pending message and
                                        // the raw frame, whether this frame is its answer.
                                        RESPONSE_MESSAGE_STATUS responseStatus = incomingMsg.ResponseStatus(PendingDispatchedMessage, incomingBuf, this);
                                        Logger.T(DIAGMessages.Utilities.String(responseStatus));

                                        switch (responseStatus)
                                        {
                                            case RESPONSE_MESSAGE_STATUS.VALID:
                                                StopResponseMessageTimeoutTimer();
                                                incomingMsg.SetBuffer(incomingBuf, this);
                                                // PendingDispatchedMessage is cleared before
                                                // OnResponse, so a message sent from the callback
                                                // finds the channel free.
                                                var msg = PendingDispatchedMessage;
                                                PendingDispatchedMessage = null;
                                                msg.OnResponse(this, incomingMsg);
                                                break;
                                            case RESPONSE_MESSAGE_STATUS.BAD_STATUS:
                                                StopResponseMessageTimeoutTimer();
                                                Logger.E("[" + Name + "] Bad status in response buffer: " + incomingMsg.GetType().Name);
                                                var failMsg = PendingDispatchedMessage;
                                                PendingDispatchedMessage = null;
                                                failMsg.OnFailed(this, new Error(GetType().Name, Error.CODE.IO, "Device reported an error."));
                                                break;
                                            // MALFORMED and MISMATCHED frames are dropped, but the
                                            // message stays pending with its timeout still
                                            // running. A later frame can still answer it, or the
                                            // timeout fails it.
                                            case RESPONSE_MESSAGE_STATUS.MALFORMED:
                                                Logger.E("[" + Name + "] Malformed response buffer: " + incomingMsg.GetType().Name);
                                                break;
                                            case RESPONSE_MESSAGE_STATUS.MISMATCHED:
                                                Logger.E("[" + Name + "] Mismatched response buffer: " + incomingMsg.GetType().Name + ". Must be a straggler.");
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // No response type is expected, so the frame is only
                                        // logged and the pending message is left unchanged.
                                        Logger.W($"Response to outgoing only message! (PendingDispatchedMessage: {PendingDispatchedMessage})");
                                    }
                                }
                                catch (System.MissingMethodException ex)
                                {
                                    Logger.E($"CheckIncomingAccumBuffer(), MissingMethodException: {ex}, (PendingDispatchedMessage: {PendingDispatchedMessage})");
                                }
                                catch (System.Exception ex)
                                {
                                    Logger.E($"CheckIncomingAccumBuffer(), caught exception: {ex}, (PendingDispatchedMessage: {PendingDispatchedMessage})");
                                }
                                finally
                                {
                                    // Runs after every outcome, including exceptions, so a freed
                                    // channel picks up the next queued message.
                                    CheckDispatchMessage();
                                }
                            }
                            else
                            {
                                Logger.W("No pending outgoing message.  Must be a straggler.");
                            }
                        }

                        Logger.T("CheckIncomingAccumBuffer()->CheckDispatchMessage()");
                        // Runs once per frame, so frames that arrive with nothing pending still
                        // move the queue forward.
                        CheckDispatchMessage();
                    }
                }
                else
                {
                    Logger.E($"IncomingAccumBuffer is null!");
                }
            }
        }

    }
}
