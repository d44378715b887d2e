using System;

namespace RENNONOR.Core.Utilities
{
    /// <summary>
    /// Base of the app's own exceptions, so callers can catch them apart from system ones.
    /// </summary>
    public class BaseCustomException : Exception
    {
        public BaseCustomException()
        {
        }

        public BaseCustomException(string message) : base(message)
        {
        }

        public BaseCustomException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
