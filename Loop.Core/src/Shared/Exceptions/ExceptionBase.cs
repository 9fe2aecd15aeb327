/*
 * Base for the app's exceptions, which keeps its message in its own get-only property that
 * overrides Exception.Message.
 */
using System;

namespace Loop.Core.Shared.Exceptions
{
    public abstract class ExceptionBase : Exception
    {
        protected ExceptionBase()
        {
        }

        /// <summary>
        /// The text is not passed to the base Exception here, so only the overridden Message
        /// carries it.
        /// </summary>
        protected ExceptionBase(string message)
        {
            Message = message;
        }
        protected ExceptionBase(Exception ex) : base(ex.Message, ex)
        {
            Message = ex.Message;
        }

        protected ExceptionBase(string message, Exception inner) : base(message, inner)
        {
            Message = message;
        }

        public override string Message { get; }
    }
}
