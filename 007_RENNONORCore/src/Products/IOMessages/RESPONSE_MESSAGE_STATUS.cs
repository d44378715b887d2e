namespace RENNONOR.Core.Products.IOMessages
{

    /**
    * Message status types sent in response messages from device.
    */
    public enum RESPONSE_MESSAGE_STATUS
    {
        /// <summary>
        /// Only VALID means the response matched the request and passed its checks. Every other
        /// value marks the message as unusable.
        /// </summary>
        VALID = 0,
        MISMATCHED = 1,
        MISMATCHED_SUB_COMMAND = 2,
        BAD_STATUS = 3,
        BAD_CHECKSUM = 4,
        MALFORMED = 5
    }
}
