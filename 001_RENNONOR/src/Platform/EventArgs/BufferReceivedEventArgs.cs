using System;

namespace RENNONOR.Platform.EventArgs
{
    public class BufferReceivedEventArgs : System.EventArgs
    {
        public byte[] Data { get; private set; }

        public BufferReceivedEventArgs (byte[] data)
        {
            // Stores the caller's array reference without copying it, and null is accepted.
            Data = data;
        }
    }
}
