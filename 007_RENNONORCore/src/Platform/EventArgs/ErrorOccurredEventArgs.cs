namespace RENNONOR.Core.Platform.EventArgs
{
    /// <summary>
    /// Raised by an IIODevice when it hits an error; the error is passed on as given.
    /// </summary>
    public class ErrorOccurredEventArgs : System.EventArgs
    {
        public Error Error { get; private set; }

        public ErrorOccurredEventArgs(Error error)
        {
            Error = error;
        }
    }
}
