/*
 * Carries one log entry whose level, time and text are fixed at construction.
 */
using System;
using System.Diagnostics;

namespace RENNONOR
{
    public class LoggerMessage
    {
        public Diagnostic.LoggerLevel Level { get; private set; }
        public DateTime Timestamp { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// Unlike the other properties, the stack trace can be attached after construction and may
        /// stay null.
        /// </summary>
        public StackTrace StackTrace { get; set; }

        public LoggerMessage(Diagnostic.LoggerLevel level, DateTime timestamp, string message)
        {
            Level = level;
            Timestamp = timestamp;
            Message = message;
        }
    }
}
