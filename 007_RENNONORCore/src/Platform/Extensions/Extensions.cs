using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RENNONOR.Core.Platform.Extensions
{
    /// <summary>
    /// Log strings for platform values: a transport type's name and an endpoint configuration's
    /// entries.
    /// </summary>
    public static class Extensions
    {
        public static string String(this LOGICAL_TRANSPORT_TYPE type)
        {
            return type.ToString();
        }

        /// <summary>
        /// "{KEY: value, ...}"; a list value is written as "[a, b]".
        /// </summary>
        public static string String(this Dictionary<string, object> configuration)
        {
            if (configuration == null)
                return "null";
            return "{" + string.Join(", ", configuration.Select(entry => $"{entry.Key}: {Value(entry.Value)}")) + "}";
        }

        static string Value(object value)
        {
            if (value == null)
                return "null";
            if (value is IEnumerable items && !(value is string))
                return "[" + string.Join(", ", items.Cast<object>().Select(Value)) + "]";
            return value.ToString();
        }
    }
}
