namespace RENNONOR.Core.Products.S700v1.IOMessages.DIAG
{
    public static class Constants
    {
        /// <summary>
        /// DEFAULT shares its code with GET_SETTINGS in the core DIAG constants.
        /// </summary>
        public enum COMMAND_ID : byte
        {
            DEFAULT = 0xA1
        }
    }
}
