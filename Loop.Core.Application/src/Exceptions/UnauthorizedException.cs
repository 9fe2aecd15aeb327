namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class UnauthorizedException : ExceptionBase
    {
        /// <inheritdoc/>
        public UnauthorizedException()
        {
        }

        /// <inheritdoc/>
        public UnauthorizedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public UnauthorizedException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public UnauthorizedException(Exception ex)
            : base(ex)
        {
        }
    }
}
