/*
 * Supplies HealthRoster public holidays through a cached query and looks up the holiday for a
 * single date. GetPublicHolidaysAsync picks one of two roster API endpoints by checking the
 * customer's HealthRoster version, and maps either response into the same list type.
 * GetPublicHolidayForDateAsync reuses that list without forcing a refresh, so repeated date
 * lookups can be served from the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.HealthRoster.PublicHolidays;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;

namespace Loop.Core.Roster.Services.Implementations
{
	public class HealthRosterPublicHolidayService : IHealthRosterPublicHolidayService
	{
		private readonly IQueryHandler _queryHandler;
		private readonly ICachePolicyProvider _cacheRequestProvider;
		private readonly IRosterApiClient _rosterApiClient;
		private readonly IHealthRosterReferenceDataMapper _healthRosterReferenceDataMapper;
		private readonly IEmployeeAccessClientService _employeeAccessClientService;
		/// <summary>
		/// Version string handed to CheckMinimumHealthRosterVersion to choose which holiday
		/// endpoint to call.
		/// </summary>
		private const string MinimumEacGetPublicHolidaysHealthRosterVersion = "11.3.2038.9";

		public HealthRosterPublicHolidayService(IQueryHandler queryHandler,
												ICachePolicyProvider cacheRequestProvider,
												IRosterApiClient rosterApiClient,
												IHealthRosterReferenceDataMapper healthRosterReferenceDataMapper,
												IEmployeeAccessClientService employeeAccessClientService)
		{
			_queryHandler = queryHandler;
			_cacheRequestProvider = cacheRequestProvider;
			_rosterApiClient = rosterApiClient;
			_healthRosterReferenceDataMapper = healthRosterReferenceDataMapper;
			_employeeAccessClientService = employeeAccessClientService;
		}

		public async Task<QueryResult<List<PublicHoliday>>> GetPublicHolidaysAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = null)
		{
			// Both endpoints share one cache policy; refresh true forces the remote source, false
			// lets the handler use the local copy.
			return await _queryHandler.HandleAsync(async () =>
			{
				// When the version check passes the direct endpoint is used; otherwise the OData
				// endpoint is called, and its response wraps the list in PublicHolidays.
				if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacGetPublicHolidaysHealthRosterVersion))
				{
					var response = await _rosterApiClient.GetHealthRosterPublicHolidaysAsync(cancellationToken ?? CancellationToken.None)
						.ConfigureAwait(false);
					return _healthRosterReferenceDataMapper.MapPublicHolidays(response);
				}
				else
				{
					var response = await _rosterApiClient.GetHealthRosterPublicHolidaysOdataAsync(cancellationToken ?? CancellationToken.None)
						.ConfigureAwait(false);
					return _healthRosterReferenceDataMapper.MapPublicHolidays(response.PublicHolidays);
				}
			}, _cacheRequestProvider.HealthRosterPublicHolidays(),
					refresh ? DataSource.Remote : DataSource.Local)
				.ConfigureAwait(false);
		}

		public async Task<QueryResult<PublicHoliday>> GetPublicHolidayForDateAsync(Customer customer, DateTime date, CancellationToken? cancellationToken = null)
		{
			// Uses refresh false so the cached holiday list is reused where available.
			var result = await GetPublicHolidaysAsync(customer, refresh: false, cancellationToken).ConfigureAwait(false);

			// Only the date parts are compared, so a time on either side is ignored; the first
			// match is returned, and a missing result, missing data or no match all pass null to
			// FromResult.
			return _queryHandler.FromResult(result?.Data?.FirstOrDefault(x => x.Date.Date == date.Date));
		}
	}
}
