namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class ServerException : ExceptionBase
    {
        /// <inheritdoc/>
        public ServerException()
        {
        }

        /// <inheritdoc/>
        public ServerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public ServerException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public ServerException(Exception ex)
            : base(ex)
        {
        }
    }
}
