using System;

namespace RENNONOR.Core.Platform.EventArgs
{
    public class BufferReceivedEventArgs : System.EventArgs
    {
        public byte[] Data { get; private set; }

        /// <summary>
        /// The device channel the buffer arrived on; 0 for a device with a single channel.
        /// </summary>
        public int Channel { get; private set; }

        public BufferReceivedEventArgs (byte[] data, int channel = 0)
        {
            // Stores the caller's array reference without copying it, and null is accepted.
            Data = data;
            Channel = channel;
        }
    }
}
