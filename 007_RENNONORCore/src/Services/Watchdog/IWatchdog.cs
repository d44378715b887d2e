using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Services.Watchdog
{
    /// <summary>
    /// The watchdog is responsible for triggering watchdog events
    /// If Start is invoked and Feed is not called within timeout,
    /// action is invoked.
    /// If Stop is invoked after Start, action stops being invoked.
    /// If Start and Feed are called, Feed calls will disable/enable the action.
    /// </summary>
    public interface IWatchdog : IDisposable
    {
        /// <summary>
        /// Together these hold what to run when the watchdog is considered hanged.
        /// </summary>
        int MaxIntents { get; set; }
        bool Hanged { get; set; }
        Action<List<object>> HangedAction { get; set; }
        List<object> HangedActionArguments { get; set; }
        Action StopAction { get; set; }
        /// <summary>
        /// timeout is in the units used by the implementation. Feed must be called before it
        /// elapses.
        /// </summary>
        void Start(int timeout = 60000);
        void Feed();
    }
}
