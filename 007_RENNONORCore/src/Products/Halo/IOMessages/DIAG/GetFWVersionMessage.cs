namespace RENNONOR.Core.Products.Halo.IOMessages.DIAG
{
    /// <summary>
    /// Asks for the running firmware version: READ_SYSTEM_INFO (0x82), sub-command
    /// FW_VERSION_HEARTBEAT (0x11), answered by a GetMCUVersionIncomingMessage [major, minor,
    /// revision]. GetDIAGRunningFWVersionTask creates it from its type, so it keeps the generic
    /// request's parameterless constructor.
    /// </summary>
    public class GetFWVersionOutgoingMessage : Products.IOMessages.DIAG.GetMCUVersionOutgoingMessage
    {
    }
}
