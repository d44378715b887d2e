namespace RENNONOR.Core.Platform.EventArgs
{
    /// <summary>
    /// Raised by an IIODevice when its connection state changes. The platforms pass the new state
    /// first and the previous one second.
    /// </summary>
    public class ConnectionStateChangedEventArgs : System.EventArgs
    {
        public CONNECTION_STATE OldState { get; private set; }

        public CONNECTION_STATE NewState { get; private set; }

        public ConnectionStateChangedEventArgs(CONNECTION_STATE newState, CONNECTION_STATE oldState)
        {
            NewState = newState;
            OldState = oldState;
        }
    }
}
