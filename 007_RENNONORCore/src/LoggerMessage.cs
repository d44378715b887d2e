/*
 * Holds one log entry: its level, timestamp and text, and optionally where it was produced. The
 * short constructor leaves StackTrace and FileName, ClassName and MethodName as null, and
 * LineNumber as 0. Only StackTrace has a public setter, so a trace can be attached after
 * construction. All other fields are fixed once built.
 */
using System;
using System.Diagnostics;

namespace RENNONOR.Core
{
    using Diagnostic;

    public class LoggerMessage
    {
        public LoggerLevel Level { get; private set; }
        public DateTime Timestamp { get; private set; }
        public StackTrace StackTrace { get; set; }
        public string FileName { get; private set; }
        public string ClassName { get; private set; }
        public string MethodName { get; private set; }
        public int LineNumber { get; private set; }
        public string Message { get; private set; }


        public LoggerMessage(LoggerLevel level, DateTime timestamp, string message)
        {
            Level = level;
            Timestamp = timestamp;
            Message = message;
        }

        public LoggerMessage(LoggerLevel level, DateTime timestamp, StackTrace stackTrace, string fileName, string className, string methodName, int lineNumber, string message)
        {
            Level = level;
            Timestamp = timestamp;
            StackTrace = stackTrace;
            FileName = fileName;
            ClassName = className;
            MethodName = methodName;
            LineNumber = lineNumber;
            Message = message;
        }
    }
}
