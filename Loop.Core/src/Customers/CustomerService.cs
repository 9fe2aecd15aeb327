using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Features;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Users;

namespace Loop.Core.Customers
{
	/// <summary>
	/// Acts as a provider for customers the user may have access to
	/// </summary>
	public class CustomerService : ICustomerService
	{
		private readonly IQueryHandler _queryHandler;
		private readonly ISocialApiClient _socialApiClient;
		private readonly ICustomerStorage _customerStorage;
		private readonly IUserIdentificationService _userIdentificationService;

		public CustomerService(IQueryHandler queryHandler,
			ISocialApiClient socialApiClient,
			ICustomerStorage customerStorage,
			IUserIdentificationService userIdentificationService)
		{
			_queryHandler = queryHandler;
			_socialApiClient = socialApiClient;
			_userIdentificationService = userIdentificationService;
			_customerStorage = customerStorage;
		}

		/// <summary>
		/// Gets a list of customers the current logged in user has access to.
		/// </summary>
		/// <param name="cancellationToken"></param>
		public async Task<IEnumerable<Customer>> GetUserCustomersAsync(CancellationToken? cancellationToken = null)
		{
			return await _customerStorage.GetCustomersAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a list of customers that have not been connected yet(discovered from an invite link)
		/// </summary>
		/// <param name="cancellationToken"></param>
		public async Task<IEnumerable<Customer>> GetUnConnectedCustomersAsync(CancellationToken? cancellationToken = null)
		{
			var connectedCustomers = await GetUserCustomersAsync(cancellationToken).ConfigureAwait(false);
			var results = await _queryHandler.HandleRemoteQueryAsync(
				() => _socialApiClient.GetCustomersAsync(cancellationToken))
				.ConfigureAwait(false);
			
			if (results.IsSuccess)
			{
				// When the connected list is null, no customer is connected yet and every remote one is kept.
				return results.Data?.Where(x => connectedCustomers == null 
												|| connectedCustomers.All(connectedCustomer => connectedCustomer.Code != x.Code)) 
					   .ToList();
			}

			// A failed remote call gives an empty list instead of null.
			return new List<Customer>();
		}

		/// <summary>
		/// Gets the customer that has been selected to be used in APIs that required a defined customer.
		/// </summary>
		public async Task<Customer> GetSelectedCustomerAsync()
		{
			var selectedCustomer = await _customerStorage.GetSelectedCustomerAsync().ConfigureAwait(false);

			// When nothing is selected yet, the first stored customer is picked and saved as the
			// selection.
			if (selectedCustomer == null)
			{
				var customers = await _customerStorage.GetCustomersAsync()
					.ConfigureAwait(false);

				selectedCustomer = customers?.FirstOrDefault();
				if (selectedCustomer != null)
				{
					await SelectCustomerAsync(selectedCustomer).ConfigureAwait(false);
				}
			}

			return selectedCustomer;
		}

		/// <summary>
		/// Allows you to select the customer you would like to use against
		/// customer specific APIs such as shifts trade
		/// </summary>
		public async Task<Customer> SelectCustomerAsync(string customerCode)
		{
			var customers = await _customerStorage.GetCustomersAsync()
				.ConfigureAwait(false);

			var selectedCustomer = customers?.FirstOrDefault(x => x.Code == customerCode);
			if (selectedCustomer != null)
			{
				await SelectCustomerAsync(selectedCustomer).ConfigureAwait(false);
			}

			return selectedCustomer;
		}

		public async Task UpdateAndSelectCustomerAsync(Customer customer)
		{
			var customers = (await GetUserCustomersAsync().ConfigureAwait(false))?.ToList();
			// Matches customers by Code. A customer not already stored is neither added nor
			// selected.
			var existingCustomer = customers?.FirstOrDefault(x => x.Code == customer?.Code);

			if (existingCustomer != null)
			{
				existingCustomer.Id = customer.Id;
				existingCustomer.Name = customer.Name;
				existingCustomer.Code = customer.Code;
				existingCustomer.IsAbuseReportTeamMember = customer.IsAbuseReportTeamMember;
				existingCustomer.IsDeleted = customer.IsDeleted;
				existingCustomer.IsPremiumAdmin = customer.IsPremiumAdmin;
				existingCustomer.IsOptedIn = customer.IsOptedIn;
				existingCustomer.IsCloudStaffEligible = customer.IsCloudStaffEligible;
				existingCustomer.HealthRosterVersion = customer.HealthRosterVersion;
				existingCustomer.AppFeatures = customer.AppFeatures ?? AppFeatures.EmptyAppFeatures();
				// Roles, Role and IsMfaEnabled are not copied across.
				existingCustomer.IsOrganisationPageAdmin = customer.IsOrganisationPageAdmin;

				await SelectCustomerAsync(existingCustomer).ConfigureAwait(false);
			}

			if (customers != null)
			{
				// The whole list is saved back, including the updated entry.
				await _customerStorage.SaveCustomersAsync(customers).ConfigureAwait(false);
			}
		}

		private async Task SelectCustomerAsync(Customer customer)
		{
			await _customerStorage.SetSelectedCustomerAsync(customer).ConfigureAwait(false);
		}
	}
}
