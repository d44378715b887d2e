namespace RENNONOR.Core.Products.IOMessages
{
    /// <summary>
    /// Log strings for the IO message enums.
    /// </summary>
    public static class Utilities
    {
        public static string String(RESPONSE_MESSAGE_STATUS status)
        {
            switch (status)
            {
                case RESPONSE_MESSAGE_STATUS.VALID:
                    return "VALID";
                case RESPONSE_MESSAGE_STATUS.MISMATCHED:
                    return "MISMATCHED";
                case RESPONSE_MESSAGE_STATUS.MISMATCHED_SUB_COMMAND:
                    return "MISMATCHED_SUB_COMMAND";
                case RESPONSE_MESSAGE_STATUS.BAD_STATUS:
                    return "BAD_STATUS";
                case RESPONSE_MESSAGE_STATUS.BAD_CHECKSUM:
                    return "BAD_CHECKSUM";
                case RESPONSE_MESSAGE_STATUS.MALFORMED:
                    return "MALFORMED";
            }

            return status.ToString();
        }
    }
}
