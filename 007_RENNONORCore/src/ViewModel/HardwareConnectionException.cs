using System;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// Thrown when the headset a view model works with is no longer connected.
    /// </summary>
    public class HardwareConnectionException : Exception
    {
        public HardwareConnectionException(string message) : base(message)
        {
        }
    }
}
