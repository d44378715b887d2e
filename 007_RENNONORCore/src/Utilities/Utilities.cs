/*
 * Static extension helpers for scaling and comparing numbers, drawing random values, turning run
 * modes, errors, timestamps and file lists into text, converting bytes, appending URI paths,
 * deserializing JSON in the background, and rebuilding exception text under the en-US UI culture.
 * Every random helper draws from the single generator held by GlobalState.Instance, so their
 * sequences interleave. None of the methods keeps state of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RENNONOR.Core.Utilities
{
    public static class Utilities
    {
        public static float Percent(this float value) => value * 100;

        /// <summary>
        /// Truncates toward zero, so 0.999f gives 99 and -0.015f gives -1.
        /// </summary>
        public static int PercentAsInteger(this float value) => Convert.ToInt32(Math.Truncate(value * 100));

        /// <summary>
        /// The DateTime's Kind is ignored, so local and UTC inputs are both subtracted as they are.
        /// </summary>
        public static Double CurrentTime(this DateTime dateTime) => (dateTime - new DateTime(1970, 1, 1)).TotalSeconds;

        public static bool Equal(float a, float b, float epsilon = 0.001f) => Math.Abs(a - b) <= epsilon;

        /// <summary>
        /// The bound is inclusive: 2.0 and 2.0005 compare equal at the default epsilon, while 2.0
        /// and 2.01 do not.
        /// </summary>
        public static bool Equal(double a, double b, double epsilon = 0.001) => Math.Abs(a - b) <= epsilon;

        public static float Random(float min = 0, float max = 1)
        {
            // Scales NextDouble's [0,1) into [min,max). For example, min 2, max 4 and a sample of
            // 0.5 give 3.
            var result = GlobalState.Instance.Random.NextDouble() * (max - min) + min;

            return (float)result;
        }

        public static BATTERY_LEVEL ToBatteryQuarter(this float value)
        {
            // Each threshold is an inclusive upper bound, so 0.25 is LOW, 0.26 is MID and 1.0 is
            // FULL. Negative values hit the first check, and values above 1 fall through to LOW.
            if (value <= 0.25)
                return BATTERY_LEVEL.LOW;
            if (value <= 0.50)
                return BATTERY_LEVEL.MID;
            if (value <= 0.75)
                return BATTERY_LEVEL.HIGH;
            if (value <= 1)
                return BATTERY_LEVEL.FULL;
            return BATTERY_LEVEL.LOW;
        }
        public static double Random(double min = 0, double max = 1) => GlobalState.Instance.Random.NextDouble() * (max - min) + min;

        /// <summary>
        /// Next's upper bound is exclusive, so the default range yields 0 through 99.
        /// </summary>
        public static int Random(int min = 0, int max = 100) => GlobalState.Instance.Random.Next(min, max);
        /// <summary>
        /// Because max is exclusive, 255 itself is never produced with the defaults.
        /// </summary>
        public static byte Random(byte min = 0, byte max = 255) => (byte) Random((int) min, max);
        /// <summary>
        /// Each character is picked independently from the 36-symbol alphabet, and a length of 0
        /// gives an empty string.
        /// </summary>
        public static string Random(int length) => new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", length).Select(s => s[GlobalState.Instance.Random.Next(s.Length)]).ToArray());

        public static double Clamp(double value, double min, double max) => Math.Max(min, Math.Min(value, max));

        public static string String(this RUN_MODE runMode)
        {
            switch (runMode)
            {
                case RUN_MODE.PRODUCTION:
                    return "PRODUCTION";

                case RUN_MODE.STAGING:
                    return "STAGING";

                case RUN_MODE.DEVELOPMENT:
                    return "DEVELOPMENT";
            }

            // Enum values not listed in the switch fall through to an empty string.
            return "";
        }

        public static bool IsStagingOrDevelopmentMode(this RUN_MODE runMode) => (runMode == RUN_MODE.STAGING || runMode == RUN_MODE.DEVELOPMENT);

        public static string String(this Error error)
        {
            var returnString = $"{error.Domain}";
            returnString += $"\n{error.Code}";
            if (error.Description != null)
                returnString += $"\n{error.Description}";
            // The Context text gets a "Context:" prefix but no preceding line break.
            if (error.Context != null)
                returnString += $"Context:{error.Context.ToString()}";

            return returnString;
        }
        public static string String(this DateTime timestamp)
        {
            try
            {
                // Converts to UTC before formatting to millisecond precision. The catch path keeps
                // the original time and uses unpadded fields.
                return $"{timestamp.ToUniversalTime():yyyy-MM-dd HH:mm:ss.fff UTC}";
            }
            catch
            {
                return $"{timestamp.Year}-{timestamp.Month}-{timestamp.Day} {timestamp.Hour}:{timestamp.Minute}:{timestamp.Millisecond}";
            }
        }

        /// <summary>
        /// Only the Hours component is used, so whole days are dropped. Milliseconds are cut to
        /// hundredths, so 345 ms prints as 34.
        /// </summary>
        public static string String(this TimeSpan timeSpan) => $"{timeSpan.Hours:00}:{timeSpan.Minutes:00}:{timeSpan.Seconds:00}.{timeSpan.Milliseconds / 10:00} UTC";
        public static string String(this FileInfo[] files)
        {
            var returnValue = "";

            // One "Filename: name" line per file, and an empty array gives "".
            foreach (var i in files)
            {
                returnValue += $"Filename: {i.Name}\n";
            }

            return returnValue;
        }

        public static List<byte> ByteList(this byte[] buf)
        {
            var byteList = new List<byte>(buf.Length);

            for (var i = 0; i < buf.Length; i++) byteList.Add(buf[i]);

            return byteList;
        }

        public static String HEXString(this byte[] bytes)
        {
            StringBuilder result = new StringBuilder(bytes.Length * 2);
            string hexAlphabet = "0123456789ABCDEF";

            foreach (byte b in bytes)
            {
                // The high nibble and then the low nibble index the alphabet, so 0x3C becomes "3C
                // ". A space follows every byte, including the last.
                result.Append(hexAlphabet[b >> 4]);
                result.Append(hexAlphabet[b & 0xF]);
                result.Append(" ");
            }

            return result.ToString();
        }

        public static byte[] ByteArray(this List<byte> byteList) => byteList.ToArray();

        public static void AppendToPath(this UriBuilder builder, string pathToAdd)
        {
            // Path.Combine uses the platform separator and drops builder.Path entirely when
            // pathToAdd is rooted.
            var result = Path.Combine(builder.Path, pathToAdd);

            builder.Path = result;
        }

        public static async Task<TypeObject> ConvertObjectFromJson<TypeObject>(string jsonString) => await Task.Run(() => JsonConvert.DeserializeObject<TypeObject>(jsonString));

        public static string GetEnglishMessageAndStackTrace(this Exception ex)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // A parameterless instance of the same exception type supplies the default
                // message. Types without a public parameterless constructor throw here and end up
                // in the catch.
                dynamic defaultException = Activator.CreateInstance(ex.GetType());
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                // If the message equals the default, the text is rebuilt from a fresh instance
                // created under en-US, with the original stack trace appended. Otherwise the
                // original ToString is used.
                string result =
                    ex.Message == defaultException.Message ? ((dynamic)Activator.CreateInstance(ex.GetType())).ToString() + ex.StackTrace : ex.ToString();

                Thread.CurrentThread.CurrentUICulture = culture;

                return result;
            }
            catch (Exception)
            {
                // The caller's UI culture is restored on the failure path as well, since the
                // switch may already have happened.
                Thread.CurrentThread.CurrentUICulture = culture;
                return ex.ToString();
            }
        }
    }
}
