namespace Loop.Core.Application.Exceptions
{
    using System;
    using Loop.Core.Shared.Exceptions;

    /// <inheritdoc/>
    public class NotFoundException : ExceptionBase
    {
        /// <inheritdoc/>
        public NotFoundException()
        {
        }

        /// <inheritdoc/>
        public NotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public NotFoundException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public NotFoundException(Exception ex)
            : base(ex)
        {
        }
    }
}
