using System;

namespace RENNONOR.Core.Utilities
{
    /// <summary>
    /// Thrown when a preset or colour is saved under a name that is already in use. The
    /// properties carry what the alert shows.
    /// </summary>
    public class RepeatedNameException : BaseCustomException
    {
        public RepeatedNameException()
        {
        }

        public RepeatedNameException(string message) : base(message)
        {
        }

        public RepeatedNameException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public string Title { get; set; }

        public string Body { get; set; }
    }
}
