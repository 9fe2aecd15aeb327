/*
 * Fetches a person's pay period confirmations, their history and the roster behind them from the
 * roster API client, and maps the returned DTOs into contracts or roster items. It also sends an
 * agree or disagree response back through the same client. For the per-day view,
 * PersonPayPeriodConfirmationsRoster loads user details and then maps the raw roster,
 * GetCloudStaffPersonPayPeriodConfirmationDuties adds Cloud Staff timesheet duties, and
 * GetPersonPayPeriodConfirmationsRosterItems merges both with public holidays into one list of
 * grouped day rows. The only state shared between calls is the injected dependencies. Every method
 * swaps a missing token for a default CancellationToken, which is never cancelled.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class PersonPayPeriodConfirmationsService : IPersonPayPeriodConfirmationsService
    {
        private const string MinimumEacMyRosterForWeekHealthrosterVersion = "11.3.4"; 

        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IDateTimeService _dateTimeService;
        private readonly IPersonPayPeriodConfirmationsMapper _personPayPeriodConfirmationsMapper;
        private IUserRosterService _userRosterService;
        private readonly IUserContext _userContext;
        private readonly IDutyMapper _dutyMapper;
        private readonly IHealthRosterPublicHolidayService _healthRosterPublicHolidayService;
        private readonly IRosterCommandMapper _rosterCommandMapper;

        public PersonPayPeriodConfirmationsService(
            IQueryHandler queryHandler,
            IRosterApiClient rosterApiClient,
            IDateTimeService dateTimeService,
            IUserRosterService userRosterService,
            IUserContext userContext,
            IDutyMapper dutyMapper,
            IHealthRosterPublicHolidayService healthRosterPublicHolidayService,
            IPersonPayPeriodConfirmationsMapper personPayPeriodConfirmationsMapper,
            IRosterCommandMapper rosterCommandMapper)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _dateTimeService = dateTimeService;
            _personPayPeriodConfirmationsMapper = personPayPeriodConfirmationsMapper;
            _userContext = userContext;
            _userRosterService = userRosterService;
            _dutyMapper = dutyMapper;
            _healthRosterPublicHolidayService = healthRosterPublicHolidayService;
            _rosterCommandMapper = rosterCommandMapper;
        }

        /// <summary>
        /// Fetches the current confirmations DTO and returns the mapper's contract for it; a null
        /// token becomes a default token that cannot be cancelled.
        /// </summary>
        public async Task<PersonPayPeriodConfirmationsContract> GetPersonPayPeriodConfirmations(CancellationToken? cancellationToken = null)
        {
            var responseDto = await _rosterApiClient.GetPersonPayPeriodConfirmations(cancellationToken ?? new CancellationToken()).ConfigureAwait(false);

            return _personPayPeriodConfirmationsMapper.MapPersonPayPeriodConfirmations(responseDto);
        }

        public async Task<PersonHistoricalPayPeriodConfirmationsDateRangeContract> GetPersonHistoricalPayPeriodConfirmationsDateRange(CancellationToken? cancellationToken = null)
        {
            var responseDto = await _rosterApiClient.GetPersonHistoricalPayPeriodConfirmationsDateRange(cancellationToken ?? new CancellationToken()).ConfigureAwait(false);

            return _personPayPeriodConfirmationsMapper.MapPersonHistoricalPayPeriodConfirmationsDateRange(responseDto);
        }

        /// <summary>
        /// Only the from and to bounds are passed on to the client, and the historical mapping is
        /// applied to the response.
        /// </summary>
        public async Task<PersonPayPeriodConfirmationsContract> GetPersonHistoricalPayPeriodConfirmations(DateTime from, DateTime to, CancellationToken? cancellationToken = null)
        {
            var responseDto = await _rosterApiClient.GetPersonHistoricalPayPeriodConfirmations(from, to, cancellationToken ?? new CancellationToken()).ConfigureAwait(false);

            return _personPayPeriodConfirmationsMapper.MapHistoricalPersonPayPeriodConfirmations(responseDto);
        }

        /// <summary>
        /// Returns null when the client gives back no DTO, so callers and the mapper must accept a
        /// null roster; customer is not used here.
        /// </summary>
        public async Task<LoopRoster> GetPersonPayPeriodConfirmationsRoster(Customer customer, DateTime from, DateTime to, bool validApprovalStatus = true, CancellationToken? cancellationToken = null)
        {
            var dto = await _rosterApiClient.GetPersonPayPeriodConfirmationsRoster(from, to, validApprovalStatus, cancellationToken ?? new CancellationToken()).ConfigureAwait(false);
            return dto?.MyRosterForWeek;
        }

        /// <summary>
        /// User details are fetched before, and outside, the lambda handled by the query handler.
        /// </summary>
        public async Task<QueryResult<IEnumerable<IRosterItem>>> PersonPayPeriodConfirmationsRoster(int postingId, Customer customer, DateTime from, DateTime to, bool validApprovalStatus = true, CancellationToken? cancellationToken = null)
        {
            // Get user details
            var userDetailsQueryResult = await _userRosterService.GetUserDetailsAsync(false, customer, from, to, cancellationToken).ConfigureAwait(false);

            // A null result leaves userDetails null, and that null is passed on to the mapper.
            var userDetails = userDetailsQueryResult?.Data;

            // The roster fetch and mapping run inside HandleRemoteQueryAsync, which produces the
            // QueryResult that wraps the mapped items.
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var rosterDto = await GetPersonPayPeriodConfirmationsRoster(customer, from, to, validApprovalStatus, cancellationToken ?? new CancellationToken());

                var rosterItems = _personPayPeriodConfirmationsMapper.MapPersonPayPeriodConfirmationsRoster(postingId, rosterDto, userDetails, from, customer.AppFeatures, null, true);

                return rosterItems;

            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds one row per roster item per day, or one empty row for a day with no items, across
        /// the week periods between weekStart and weekEnd.
        /// </summary>
        public async Task<List<GroupedDutyModel>> GetPersonPayPeriodConfirmationsRosterItems(int postingId, DateTime weekStart, DateTime weekEnd, Customer customer, bool validApprovalStatus = true, CancellationToken? cancellationToken = null)
        {
            var rosterItems = new List<IRosterItem>();

            // Get roster duties
            var queryResult = await PersonPayPeriodConfirmationsRoster(postingId, customer, weekStart, weekEnd, validApprovalStatus, cancellationToken ?? new CancellationToken());
            // Data is read without checking success, so a failed or empty query result gives an
            // empty list.
            rosterItems = queryResult?.Data?.ToList() ?? new List<IRosterItem>();

            // Get Cloud Staff duties
            rosterItems.AddRange(await GetCloudStaffPersonPayPeriodConfirmationDuties(weekStart, weekEnd, customer, cancellationToken ?? new CancellationToken()));

            // Get holidays
            var publicHolidaysQueryResult = await _healthRosterPublicHolidayService.GetPublicHolidaysAsync(customer, false, cancellationToken).ConfigureAwait(false);

            var groupedDutyModels = new List<GroupedDutyModel>();

            // Each period's Value holds the days that are walked in order, so rows come out
            // grouped by period and then by day.
            var weekPeriods = _dateTimeService.GetWeekPeriodsForDateRange(weekStart, weekEnd);

            foreach (var weekPeriod in weekPeriods)
            {
                foreach (var day in weekPeriod.Value)
                {
                    // Starts at 1 so that a day with no duties still emits one row, with a null
                    // RosterItem and both header and footer visible.
                    var dutyCount = 1;

                    // The holiday is matched on full DateTime equality, while duties below are
                    // matched on StartDate.Date, so a holiday whose Date carries a time part will
                    // not match. If the holiday query failed, no day is marked as a holiday.
                    var publicHolidayName = publicHolidaysQueryResult.IsSuccess ? publicHolidaysQueryResult.Data.FirstOrDefault(holiday => holiday.Date == day)?.HolidayName : null;

                    // Roster items and Cloud Staff items are mixed here, with no removal of
                    // duplicates.
                    var dutiesForDay = rosterItems.Where(x => x.StartDate.Date == day.Date).ToList();

                    if (dutiesForDay.Any())
                    {
                        dutyCount = dutiesForDay.Count();

                        // Sorts the day's duties by start time so that the header falls on the
                        // earliest duty and the footer on the latest.
                        dutiesForDay = dutiesForDay.OrderBy(x => x?.StartDate).ToList();
                    }

                    // Example: with three duties on a day, k runs 0 to 2, the header is shown only
                    // on k = 0 and the footer only on k = 2. With no duties, the single row at k =
                    // 0 gets null from ElementAtOrDefault.
                    for (var k = 0; k < dutyCount; k++)
                    {
                        groupedDutyModels.Add(new GroupedDutyModel()
                        {
                            IsHeaderVisible = k == 0,
                            IsFooterVisible = k == (dutyCount - 1),
                            RosterItem = dutiesForDay.ElementAtOrDefault(k),
                            Title = day.ToString("dddd, dd MMMM"),
                            SubTitle = publicHolidayName,
                            IsHoliday = publicHolidayName != null,
                            Date = day
                        });
                    }
                }
            }

            return groupedDutyModels;
        }

        public async Task<List<IRosterItem>> GetCloudStaffPersonPayPeriodConfirmationDuties(DateTime from, DateTime to, Customer customer, CancellationToken? cancellationToken = null)
        {
            // Get User Id through GetUserDetails
            var userDetailsQueryResult = await _userRosterService.GetUserDetailsAsync(false, customer, from, to, cancellationToken ?? new CancellationToken()).ConfigureAwait(false);

            // The person id comes from the user context rather than from the user details result.
            var healthRosterPersonId = _userContext.HealthRosterPersonId;

            // Get duties
            var cloudStaffTimesheetDuties =
                 await _rosterApiClient.GetCloudStaffTimesheetDuties(to, customer.Code, healthRosterPersonId, cancellationToken ?? new CancellationToken());

            // Each timesheet duty is mapped with the customer's app features, and a null response
            // gives an empty list rather than null.
            return cloudStaffTimesheetDuties?.Select(x => _dutyMapper.MapCloudStaffTimesheetAssignedDuty(x, customer.AppFeatures)).ToList() ?? new List<IRosterItem>();
        }

        public async Task<CommandResult<bool>> AgreeDisagreePersonPayPeriodConfirmationAsync(AgreeDisagreePersonPayPeriodConfirmationDto agreeDisagreePersonPayPeriodConfirmationDto, CancellationToken? cancellationToken = null)
        {
            // The API call and the command mapping both run inside the query handler, so the
            // mapped CommandResult comes back as the Data of the query result.
            var queryResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var dto = await _rosterApiClient.AgreeDisagreePersonPayPeriodConfirmation(agreeDisagreePersonPayPeriodConfirmationDto, cancellationToken ?? new CancellationToken());

                var mappedRemoveDto = _rosterCommandMapper.MapCommandResult(dto);

                return mappedRemoveDto;
            }).ConfigureAwait(false);

            // Returns null when the handler returns no result; otherwise it returns whatever Data
            // the handler set.
            return queryResult?.Data;
        }
    }
}
