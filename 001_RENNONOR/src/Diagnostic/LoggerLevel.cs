/*
 * Logger severity levels, rising from TRACE at zero up to OFF.
 */
namespace RENNONOR.Diagnostic
{
    public enum LoggerLevel
    {
        TRACE = 0,
        DEBUG,
        INFO,
        WARN,
        ERROR,
        CRITICAL,
        OFF
    }
}
