/*
 * Adds DIAG addressing and 64-byte message framing to a product endpoint. The broadcast and
 * destination addresses are fixed, while the source address follows the connected device's
 * physical transport. Incoming bytes collect in a shared buffer. Under that buffer's lock, each
 * full 64-byte block is cut off, handed to OnIncomingMessageBufferReceived and followed by
 * CheckDispatchMessage. Event messages are matched by their first byte against the registered
 * event messages.
 */
using System.Collections.Generic;
using GenericConstants = RENNONOR.Core.Utilities.Constants;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Utilities;
using IOMessages = RENNONOR.Core.Products.IOMessages;
using IODiagMessages = RENNONOR.Core.Products.IOMessages.DIAG;

namespace RENNONOR.Core.Products.Endpoints
{
    using Constants = RENNONOR.Core.Products.IOMessages.DIAG.Constants;

    public class DIAGEndpoint : ProductEndpoint
    {
        #region BEGIN PROPERTIES

        public virtual Constants.DIAG_ADDRESS BroadcastAddress => Constants.DIAG_ADDRESS.BROADCAST;
        public virtual Constants.DIAG_ADDRESS DestinationAddress => Constants.DIAG_ADDRESS.HEADSET;
        public virtual Constants.DIAG_ADDRESS SourceAddress
        {
            get
            {
                Constants.DIAG_ADDRESS sourceAddress;
                // USB maps to USB_HEADSET, both BLE and BTC map to BLUETOOTH, and any other
                // transport gives NONE.
                switch (ConnectedDevice.PhysicalTransportType)
                {
                    case (PHYSICAL_TRANSPORT_TYPE.USB): sourceAddress = Constants.DIAG_ADDRESS.USB_HEADSET; break;
                    case (PHYSICAL_TRANSPORT_TYPE.BLE): sourceAddress = Constants.DIAG_ADDRESS.BLUETOOTH; break;
                    case (PHYSICAL_TRANSPORT_TYPE.BTC): sourceAddress = Constants.DIAG_ADDRESS.BLUETOOTH; break;
                    default: sourceAddress = Constants.DIAG_ADDRESS.NONE; break;
                }
                return sourceAddress;
            }
        }

        #endregion // END PROPERTIES

        #region BEGIN METHODS

        protected override void OnIncomingAccumBufferUpdated(int channel)
        {
            Logger.T();
            // Splitting and replacing the buffer happen under this lock, so other code that takes
            // the same lock never sees a half-split buffer.
            lock (LOCK_IncomingAccumBuffer)
            {
                if (IncomingAccumBuffer != null)
                {
                    // Drains every complete block in one call: with 150 bytes, two messages go out
                    // and 22 bytes wait, and under 64 bytes nothing happens.
                    while (IncomingAccumBuffer.Count >= 64)
                    {
                        var incomingBuf = IncomingAccumBuffer.GetRange(0, 64).ToArray();

                        // The buffer is replaced by the bytes after the message, so in that 70-byte
                        // case the 6 extra bytes are kept for the next message.
                        IncomingAccumBuffer = IncomingAccumBuffer.GetRange(64, IncomingAccumBuffer.Count - 64);

                        OnIncomingMessageBufferReceived(incomingBuf, channel);

                        CheckDispatchMessage();
                    }
                }
                else
                {
                    Logger.E("IncomingAccumBuffer is null!");
                }
            }
        }

        /// <summary>
        /// Returns the first registered event whose EventID equals byte 0. Buffers under 4 bytes
        /// are logged and give null, as do unmatched buffers or a null registry.
        /// </summary>
        protected override IOMessages.EventIOMessage EventMessageForBuffer(byte[] incomingBuf, int channel)
        {
            if (RegisteredEventMessages != null)
            {
                if (incomingBuf.Length >= 4)
                {
                    var msgID = incomingBuf[GenericConstants.BUF_INDEX_0];
                    foreach (IODiagMessages.EventDIAGMessage e in RegisteredEventMessages)
                    {
                        if (e.EventID == msgID)
                        {
                            return e;
                        }
                    }
                }
                else
                {
                    Logger.E("Incoming message buffer failed event validation: " + incomingBuf.HEXString());
                }
            }
            return null;
        }

        #endregion // END METHODS
    }
}
