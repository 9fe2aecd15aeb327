/*
 * Wraps a customer as a selectable row. Id and Name read through to it, so a null customer throws
 * on first read, and IsSelected notifies the binding when the tick changes.
 */
using Loop.App.Mvvm;
using Loop.Core.Customers;

namespace Loop.App.Models.Users
{
    /// <summary>
    /// An organisation offered for selection, with its tick.
    /// </summary>
    public class CustomerTrustCell : BindableBase
    {
        private bool _isSelected;

        public CustomerTrustCell(Customer customer)
        {
            Customer = customer;
        }

        public Customer Customer { get; }

        public int Id => Customer.Id;

        public string Name => Customer.Name;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
