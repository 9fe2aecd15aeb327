namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class NetworkException : ExceptionBase
    {
        /// <inheritdoc/>
        public NetworkException()
        {
        }

        /// <inheritdoc/>
        public NetworkException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public NetworkException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public NetworkException(Exception ex)
            : base(ex)
        {
        }
    }
}
