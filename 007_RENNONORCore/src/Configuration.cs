/*
 * Process-wide static switches, both off unless set at runtime.
 */
namespace RENNONOR.Core
{
    internal class Configuration
    {
        public static bool LogStackInfo = false;
        public static bool DisablePolling = false; 
    }
}
