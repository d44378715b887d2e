namespace RENNONOR.Core.Products.IOMessages
{
    /// <summary>
    /// A message exchanged with a product endpoint. Payload is the message's data without the
    /// framing its protocol puts around it.
    /// </summary>
    public abstract class IOMessage
    {
        public abstract byte[] Payload { get; }
    }
}
