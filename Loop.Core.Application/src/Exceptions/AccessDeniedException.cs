namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class AccessDeniedException : ExceptionBase
    {
        /// <inheritdoc/>
        public AccessDeniedException()
        {
        }

        /// <inheritdoc/>
        public AccessDeniedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public AccessDeniedException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public AccessDeniedException(Exception ex)
            : base(ex)
        {
        }
    }
}
