/*
 * Parameterless exception type for an invalid customer, carrying no extra data.
 */
using System;

namespace Loop.Core.Exceptions
{
    public class InvalidCustomerException : Exception
    {
        public InvalidCustomerException()
        {
        }
    }
}
