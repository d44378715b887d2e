/*
 * Describes a failure as a domain string, a code, an optional description and an optional context
 * dictionary, and renders it as text for logs. Every constructor chains to the four-argument one,
 * and any value not supplied becomes UNKNOWN or null.
 */
using System.Collections.Generic;

namespace RENNONOR
{
    public class Error
    {
        /// <summary>
        /// Returns the enum name for each single code. UNKNOWN and any other value, such as a
        /// combined TIMEOUT|IO (6), give "UNKNOWN".
        /// </summary>
        public static string String(CODE code)
        {
            switch (code)
            {
                case CODE.NONE:
                    return "NONE";

                case CODE.TIMEOUT:
                    return "TIMEOUT";
                case CODE.IO:
                    return "IO";

                case CODE.UNEXPECTED_DISCONNECT:
                    return "UNEXPECTED_DISCONNECT";

                case CODE.NOT_CONNECTED:
                    return "NOT_CONNECTED";

                case CODE.FAILED_CONNECT:
                    return "FAILED_CONNECT";
                                                    
                case CODE.NETWORK_FAILURE:
                    return "NETWORK_FAILURE";

                case CODE.FAILED_VERIFICATION:
                    return "FAILED_VERIFICATION";

                case CODE.INVALID_VALUE:
                    return "INVALID_VALUE";
                
                case CODE.INVALID_OPERATION:
                    return "INVALID_OPERATION";

                case CODE.INCONSISTENT_STATE:
                    return "INCONSISTENT_STATE";

                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Every code except UNKNOWN is a distinct power of two, and UNKNOWN has all low 16 bits
        /// set.
        /// </summary>
        public enum CODE
        {
            NONE = 1,
            TIMEOUT = 2,
            IO = 4,
            UNEXPECTED_DISCONNECT = 8,
            NOT_CONNECTED = 16,
            FAILED_CONNECT = 32,
            NETWORK_FAILURE = 64,
            FAILED_VERIFICATION = 128,
            INVALID_VALUE = 256,
            INVALID_OPERATION = 512,
            INCONSISTENT_STATE = 1024,

            UNKNOWN = 65535
        }

        /// <summary>
        /// Mailer passes its full type name here.
        /// </summary>
        public string Domain { get; private set; }

        public CODE Code { get; private set; }

        public string Description { get; private set; }

        public Dictionary<string, object> Context { get; private set; }

        public Error(string domain) : this(domain, CODE.UNKNOWN, null, null)
        {
        }

        public Error(string domain, int v, CODE code = CODE.UNKNOWN) : this(domain, code, null, null)
        {
        }

        public Error(string domain, CODE code = CODE.UNKNOWN, string description = null) : this(domain, code, description, null)
        {
        }

        /// <summary>
        /// The properties are set only here and are read-only outside the class.
        /// </summary>
        public Error(string domain, CODE code = CODE.UNKNOWN, string description = null, Dictionary<string, object> context = null)
        {
            Domain = domain;
            Code = code;
            Description = description;
            Context = context;
        }

        public override string ToString()
        {
            // Prints "null" for a missing description or context, and shows the code by its enum
            // name, for example Code: TIMEOUT.
            return $"[{GetType().Name}]: Domain: {Domain}, Code: {Code}, Description: {(Description != null ? Description : "null")}, Context: {(Context != null ? Platform.Utilities.String(Context) : "null")}";
        }
    }
}
