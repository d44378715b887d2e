/*
 * Extension methods that convert product ids between text and int, using hexadecimal unless told
 * otherwise.
 */
using System.Globalization;

namespace RENNONOR.Platform.WinRT.DesktopUpdateGlue
{
    public static class PidConverter
    {
        public static int PidStringToInt(this string pid)
        {
            return PidStringToInt(pid, true);
        }

        public static int PidStringToInt(this string pid, bool hexFormat)
        {
            if (pid == null)
            {
                return 0;
            }

            // A null string gives 0; in hex mode "0a1f" gives 2591, and text that does not parse
            // throws FormatException.
            return int.Parse(pid, hexFormat ? NumberStyles.HexNumber : NumberStyles.Integer);
        }

        public static string PidIntToString(this int pid, bool hexFormat = true)
        {
            if (!hexFormat)
            {
                return pid.ToString();
            }

            // Pads to four lowercase hex digits, so 2591 becomes "0a1f".
            return pid.ToString("x4");
        }
    }
}
