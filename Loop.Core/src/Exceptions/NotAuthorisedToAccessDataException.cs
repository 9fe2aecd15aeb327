/*
 * Parameterless exception type for refused data access, carrying no extra data.
 */
using System;

namespace Loop.Core.Exceptions
{
    public class NotAuthorisedToAccessDataException : Exception
    {
        public NotAuthorisedToAccessDataException()
        {
        }
    }
}
