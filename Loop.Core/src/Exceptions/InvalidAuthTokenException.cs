/*
 * Exception type for an invalid auth token.
 */
using System;

namespace Loop.Core.Exceptions
{
    public class InvalidAuthTokenException : Exception
    {
        public InvalidAuthTokenException()
        {
        }

        public InvalidAuthTokenException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Passes a null message, so Message shows the default text and the cause is kept in
        /// InnerException.
        /// </summary>
        public InvalidAuthTokenException(Exception ex)
            : base(null, ex)
        {
        }
    }
}
