/*
 * A customer with id, code and name, comparable to other ICustomer instances through IEquatable.
 */
using System;

namespace Loop.Core.Customers
{
    public interface ICustomer : IEquatable<ICustomer>
    {
        int Id { get; set; }
        string Code { get; set; }
        string Name { get; set; }
    }
}
