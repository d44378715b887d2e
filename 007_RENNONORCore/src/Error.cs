/*
 * Describes a failure as a domain string, a CODE, an optional description and an optional context
 * dictionary. All four values are set once through the constructors and cannot be changed from
 * outside afterwards. Every constructor chains to the four-argument one, which stores its
 * arguments as given. String turns a subset of codes into their names. ToString formats the whole
 * error for log output.
 */
namespace RENNONOR.Core
{
    using System.Collections.Generic;

    public class Error
    {
        /// <summary>
        /// Every member except UNKNOWN is a single distinct bit, so codes can be combined or tested
        /// with bitwise operations.
        /// Stored as long: the codes after FAILED_OPENING_USB_CONNECTION take bits 27 and up.
        /// </summary>
        public enum CODE : long
        {
            /// <summary>
            /// NONE is bit 0, so its value is 1, not 0. default(CODE), which is 0, matches no
            /// member.
            /// </summary>
            NONE                            = 1 << 0,
            TIMEOUT                         = 1 << 1,
            IO                              = 1 << 2,
            UNEXPECTED_DISCONNECT           = 1 << 3,
            NOT_CONNECTED                   = 1 << 4,
            FAILED_CONNECT                  = 1 << 5,
            FAILED_HANDSHAKE                = 1 << 6,
            NETWORK_FAILURE                 = 1 << 7,
            FAILED_VERIFICATION             = 1 << 8,
            INVALID_VALUE                   = 1 << 9,
            INVALID_OPERATION               = 1 << 10,
            INCONSISTENT_STATE              = 1 << 11,
            LOGIC                           = 1 << 12,
            DEVICE_STATE                    = 1 << 13,
            GATT_WRITE_INVALID_LENGTH       = 1 << 14,
            AIR_PEARL_MISSING_GATT_SERVICE  = 1 << 15,
            AIR_PEARL_INVALID_BATTERY_LEVEL = 1 << 16,
            AIR_PEARL_INVALID_GRS_STATUS    = 1 << 17,
            HALO_RX_INVALID_STATUS          = 1 << 18,
            HALO_TX_INVALID_STATUS          = 1 << 19,
            HALO_RX_BOOTLOADER_STATE        = 1 << 20,
            HALO_TX_BOOTLOADER_STATE        = 1 << 21,
            HALO_RX_NOT_RESPONDING          = 1 << 22,
            HALO_RX_NOT_CONNECTED           = 1 << 23,
            HALO_TX_NOT_CONNECTED           = 1 << 24,
            BAD_IO_MISMATCHED_RESPOND       = 1 << 25,

            FAILED_OPENING_USB_CONNECTION   = 1 << 26,

            /// <summary>
            /// The 1L matters from here on. An int shift count is masked to five bits, so 1
            /// &lt;&lt; 32 would give 1 and collide with NONE, and 1 &lt;&lt; 31 would be negative.
            /// </summary>
            GENERAL                         = 1L << 27,
            GENERIC                         = 1L << 28,
            DEVICE                          = 1L << 29,
            BAD_STATE                       = 1L << 30,
            HARDWARE_UNAVAILABLE            = 1L << 31,
            INIT_FAILED                     = 1L << 32,
            WRITE_FAIL                      = 1L << 33,
            UNKOWN                          = 1L << 34,
            RERAISE                         = 1L << 35,
            FILESYSTEM_MANAGER_FILE_UNEXPECTED = 1L << 36,
            FILE_ERROR                      = 1L << 37,
            EXCEPTION                       = 1L << 38,
            MEMORY_FAILED                   = 1L << 39,
            OPERATION_INVALID               = 1L << 40,
            SUB_COMPONENT_FAILED            = 1L << 41,
            COMMUNICATIONS_FAILED           = 1L << 42,
            FW_NEWER_VERSION_NEEDED         = 1L << 43,
            FW_RECOVERY_MODE_NEW            = 1L << 44,
            FW_RECOVERY_MODE_OLD            = 1L << 45,
            FW_RECV_MINIMUM_NOT_PLUGGED     = 1L << 46,
            FW_TRANS_MINIMUM_NOT_PLUGGED    = 1L << 47,
            FW_UPDATE_FAILED                = 1L << 48,
            FW_WRONG_PRODUCT_TYPE           = 1L << 49,
            GENERALERROR_INTERNET           = 1L << 50,
            NOT_ENOUGH_SYSTEM_RESOURCES     = 1L << 51,
            UPDATE_SW_WORKFLOW_FAILED       = 1L << 52,
            PRODUCT_DISCONNECTED            = 1L << 53,
            NETWORK_CONNECTION_FAILED       = 1L << 54,
            UNEXPECTED_ERROR                = 1L << 55,

            /// <summary>
            /// The value is 65535, with bits 0 to 15 all set. It overlaps every code from NONE
            /// through AIR_PEARL_INVALID_BATTERY_LEVEL. A bitwise test such as (UNKNOWN &amp;
            /// TIMEOUT) != 0 is therefore true for each of those codes.
            /// </summary>
            UNKNOWN = (1 << 16) - 1,
        }

        /// <summary>
        /// These are const, so their string values are compiled into any code that uses them.
        /// </summary>
        public static class CONTEXT_KEY
        {
            public const string EXCEPTION = "exception";
            public const string NSERROR = "nsError";
        }

        public string Domain { get; private set; }
        public CODE Code { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// The dictionary reference is stored as passed rather than copied. Later changes made by
        /// whoever holds that dictionary show up here.
        /// </summary>
        public Dictionary<string, object> Context { get; private set; }

        /// <summary>
        /// Cases cover single codes only up to HALO_RX_NOT_RESPONDING.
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
                case CODE.FAILED_HANDSHAKE:
                    return "FAILED_HANDSHAKE";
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
                case CODE.LOGIC:
                    return "LOGIC";
                case CODE.DEVICE_STATE:
                    return "DEVICE_STATE";
                case CODE.GATT_WRITE_INVALID_LENGTH:
                    return "GATT_WRITE_INVALID_LENGTH";
                case CODE.AIR_PEARL_MISSING_GATT_SERVICE:
                    return "AIR_PEARL_MISSING_GATT_SERVICE";
                case CODE.AIR_PEARL_INVALID_GRS_STATUS:
                    return "AIR_PEARL_INVALID_GRS_STATUS";
                case CODE.AIR_PEARL_INVALID_BATTERY_LEVEL:
                    return "AIR_PEARL_INVALID_BATTERY_LEVEL";
                case CODE.HALO_RX_INVALID_STATUS:
                    return "HALO_RX_INVALID_STATUS";
                case CODE.HALO_TX_INVALID_STATUS:
                    return "HALO_TX_INVALID_STATUS";
                case CODE.HALO_RX_BOOTLOADER_STATE:
                    return "HALO_RX_BOOTLOADER_STATE";
                case CODE.HALO_TX_BOOTLOADER_STATE:
                    return "HALO_TX_BOOTLOADER_STATE";
                case CODE.HALO_RX_NOT_RESPONDING:
                    return "HALO_RX_NOT_RESPONDING";
                // Reached by every later code, such as HALO_TX_NOT_CONNECTED or EXCEPTION, and by
                // any combination of bits. All of them come back as "UNKNOWN".
                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// A domain on its own yields an error with code UNKNOWN and null description and context.
        /// </summary>
        public Error(string domain) : this(domain, Error.CODE.UNKNOWN, null, null) { }
        public Error(string domain, int v, Error.CODE code = Error.CODE.UNKNOWN) : this(domain, code, null, null) { }
        public Error(string domain, Error.CODE code = Error.CODE.UNKNOWN, string description = null) : this(domain, code, description, null) { }
        public Error(string domain, Error.CODE code = Error.CODE.UNKNOWN, string description = null, Dictionary<string, object> context = null)
        {
            Domain = domain;
            Code = code;
            Description = description;
            Context = context;
        }

        public override string ToString()
        {
            // Code is formatted by Enum.ToString rather than String(), so every defined member
            // prints its own name. A combination matching no member prints as a number, since CODE
            // has no Flags attribute. Context prints the dictionary's type name, not its entries.
            return string.Format("[{0}]: Domain: {1}, Code: {2}, Description: {3}, Context: {4}", GetType().Name, Domain, Code, Description, Context);
        }
    }
}
