/*
 * Persists the customer list and the selected customer under two fixed cache keys with no finite
 * lifetime, and keeps the selected customer in a field so repeated reads skip the cache.
 * ClearAsync resets the field and both entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Data.Cache;
using Loop.Core.Features;
using Loop.Core.Users;
using Newtonsoft.Json;

namespace Loop.Core.Customers
{
	public class CustomerStorage : ICustomerStorage
	{
		/// <summary>
		/// In-memory copy of the selection; set on every write and filled on the first non-null
		/// read.
		/// </summary>
		private Customer _selectedCustomer;
		private const string CustomersKey = "CustomersKey";
		private const string SelectedCustomersKey = "SelectedCustomersKey";
		private readonly ICacheService _cacheService;

		public CustomerStorage(ICacheService cacheService)
		{
			_cacheService = cacheService;
		}

		public async Task<IEnumerable<Customer>> GetCustomersAsync()
		{
			return await _cacheService.GetAsync<IEnumerable<Customer>>(CustomersKey).ConfigureAwait(false);
		}

		public async Task SaveCustomersAsync(IEnumerable<Customer> customers)
		{
			await _cacheService.AddAsync(CustomersKey, customers, TimeSpan.MaxValue).ConfigureAwait(false);
		}

		public async Task SaveCustomersAsync(IEnumerable<UserCustomerDetailDto> customerDtos)
		{
			if (customerDtos != null)
			{
				// Maps each DTO; HealthRosterVersion and AppFeatures get empty values, while
				// IsOptedIn, IsCloudStaffEligible and IsMfaEnabled keep their default false.
				var customers = customerDtos.Select(x => new Customer
				{
					Id = x.CustomerId,
					Name = x.CustomerName,
					Code = x.CustomerCode,
					IsAbuseReportTeamMember = x.IsAbuseReportTeamMember,
					IsDeleted = x.IsDeleted,
					IsPremiumAdmin = x.IsPremiumAdmin,
					HealthRosterVersion = string.Empty,
					AppFeatures = AppFeatures.EmptyAppFeatures(),
					IsOrganisationPageAdmin = x.IsOrganisationPageAdmin
				}).ToList();
			
				await SaveCustomersAsync(customers);	
			}
		}

		public async Task SetSelectedCustomerAsync(Customer customer)
		{
			_selectedCustomer = customer;
			await _cacheService.AddAsync(SelectedCustomersKey, customer, TimeSpan.MaxValue).ConfigureAwait(false);
		}

		public async Task<Customer> GetSelectedCustomerAsync()
		{
			// A null cache result leaves the field null, so the next call queries the cache again.
			return _selectedCustomer ?? (_selectedCustomer = 
				await _cacheService.GetAsync<Customer>(SelectedCustomersKey).ConfigureAwait(false));
		}

		public async Task ClearAsync()
		{
			// Without this reset, GetSelectedCustomerAsync would keep returning the old selection
			// from memory.
			_selectedCustomer = null;
			await _cacheService.EmptyAsync(CustomersKey);
			await _cacheService.EmptyAsync(SelectedCustomersKey);
		}
	}
}
