using System;

namespace RENNONOR.Core.Analytics.AppCenterLogs
{
    /// <summary>
    /// Marks an error report that carries a diagnostic log rather than a crash.
    /// </summary>
    public class HotLogException : Exception
    {
        public HotLogException(string message) : base(message)
        {
        }
    }
}
