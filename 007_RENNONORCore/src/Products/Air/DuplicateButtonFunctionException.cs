/*
 * An exception type with no state of its own; its three constructors pass an optional message and
 * inner exception unchanged to BaseCustomException.
 */
using System;

using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Air
{
    public class DuplicateButtonFunctionException : BaseCustomException
    {
        public DuplicateButtonFunctionException()
        {
        }

        public DuplicateButtonFunctionException(string message) : base(message)
        {
        }

        public DuplicateButtonFunctionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
