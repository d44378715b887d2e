using System;

namespace RENNONOR.Core.Network
{
    public static class Constants
    {
        /// <summary>
        /// Name of the environment variable that sets the backend address.
        /// </summary>
        private const string API_ENDPOINT_VARIABLE = "RENNONOR_API_ENDPOINT";

        /// <summary>
        /// Used when the environment variable is unset or empty.
        /// </summary>
        private const string DEFAULT_API_ENDPOINT = "http://localhost:5000/";

        /// <summary>
        /// Base address of the backend (firmware versions, release notes, app versions, firmware
        /// storage), read once from RENNONOR_API_ENDPOINT. The services append their paths
        /// straight after it, so it always ends with a slash.
        /// </summary>
        public static readonly Uri BASE_API_ENDPOINT_URI = ReadBaseApiEndpointUri();

        static Uri ReadBaseApiEndpointUri()
        {
            var value = Environment.GetEnvironmentVariable(API_ENDPOINT_VARIABLE);
            if (string.IsNullOrWhiteSpace(value))
            {
                value = DEFAULT_API_ENDPOINT;
            }

            value = value.Trim();
            if (!value.EndsWith("/"))
            {
                value += "/";
            }

            return new Uri(value, UriKind.Absolute);
        }
    }
}
