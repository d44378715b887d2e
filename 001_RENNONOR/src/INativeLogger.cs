/*
 * Writes a logger message to native platform output at a level.
 */
using RENNONOR.Diagnostic;

namespace RENNONOR
{
    public interface INativeLogger
    {
        void LogToNativeOutput(LoggerLevel logLevel, LoggerMessage message);
    }
}
