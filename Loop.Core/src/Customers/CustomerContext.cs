/*
 * Keeps the customer codes that API calls read, built lazily from the selected customer in storage
 * and cached until SetSelectedCustomers resets them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.Core.Customers
{
	/// <summary>
	/// Stores the current selected customer which will be read by all Api calls to dynamically as required.
	/// </summary>
	public class CustomerContext : ICustomerContext
	{
		private IEnumerable<Customer> _customers;
		private List<string> _customerCodes;
		private readonly ICustomerStorage _customerStorage;

		public CustomerContext(ICustomerStorage customerStorage)
		{
			_customerStorage = customerStorage;
		}

		public async Task<List<string>> GetSelectedCustomerCodes()
		{
			// Either field missing triggers a reload; when storage has no selection and no list
			// was set, the result is null rather than empty.
			if (_customerCodes == null || _customers == null)
			{
				var selectedCustomer = await _customerStorage.GetSelectedCustomerAsync()
					.ConfigureAwait(false);
				
				if (selectedCustomer != null)
				{
					_customers = new List<Customer> { selectedCustomer };
				}

				_customerCodes = _customers?.Select(x => x.Code).ToList();
			}
			
			return _customerCodes;
		}

		public void SetSelectedCustomers(IEnumerable<Customer> customers)
		{
			// Clearing the codes forces the next GetSelectedCustomerCodes call to rebuild them.
			_customerCodes = null;
			_customers = customers;
		}
	}
}
