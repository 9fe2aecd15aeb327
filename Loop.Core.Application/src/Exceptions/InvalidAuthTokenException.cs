namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class InvalidAuthTokenException : ExceptionBase
    {
        /// <inheritdoc/>
        public InvalidAuthTokenException()
        {
        }

        /// <inheritdoc/>
        public InvalidAuthTokenException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public InvalidAuthTokenException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public InvalidAuthTokenException(Exception ex)
            : base(ex)
        {
        }
    }
}
