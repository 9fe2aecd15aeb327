/*
 * Builds a signed-in person's roster views: a timeline of upcoming duties, a six-week calendar
 * month, a single week, and details loaded on demand for one roster item. Week data comes from
 * GetPersonalRoster, which picks a server endpoint through GetMyRosterForWeekFromClient or its
 * swaps variant, based on server version and enabled app features. Weeks in the current year go
 * through the query handler's cache, and other years are always fetched remotely. Cloud-staff
 * duties are fetched alongside and merged in. Item details branch by item type and server version,
 * then add bank cost, activity details or co-assigned staff. Balance queries return null unless
 * the feature and server version allow them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Common;
using Loop.Core.Data.Cache;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Users;
using Loop.Core.Utilities;

namespace Loop.Core.Roster.Services.Implementations
{
    /// <summary>
    /// Mostly stateless beyond its injected services, so concurrent calls share only what those
    /// services share, such as the query handler's cache.
    /// </summary>
    public class PersonalRosterService : IPersonalRosterService
    {
        /// <summary>
        /// Minimum roster-server versions, each checked through CheckMinimumHealthRosterVersion.
        /// Below a threshold the code either falls back to an older OData endpoint (week roster,
        /// assigned duty, request duty, activity details) or returns null (net hours, norm period
        /// and session balances). MinimumShowOtherPeoplesGradeHealthRosterVersion only yields a
        /// flag that is passed to the mappers.
        /// </summary>
        private const string MinimumEacMyRosterForWeekHealthrosterVersion = "11.3.3000";
        private const string MinimumEacNetHoursLeftVersion = "11.3.3033.4";
        private const string MinimumShowOtherPeoplesGradeHealthRosterVersion = "11.3.3033.1";
        private const string MinimumEacAssignedDutyDetailsVersion = "11.3.4031.3";
        private const string MinimumEacNormPeriodBalancesVersion = "11.3.4000";
        private const string MinimumEacActivityDetailsVersion = "11.4.1015.7";
        private const string MinimumEacPASessionPeriodBalancesVersion = "11.3.4000";
        private const string MinimumEacRequestDutyDetailsVersion = "11.3.4000";
        
        /// <summary>
        /// Wraps each remote call in a QueryResult. HandleAsync is also given a cache policy and a
        /// DataSource, so current-year weeks can be served locally.
        /// </summary>
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IDateTimeService _dateTimeService;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
        private readonly IHealthRosterPublicHolidayService _healthRosterPublicHolidayService;
        private readonly IUserContext _userContext;
        private readonly IPersonalRosterMapper _personalRosterMapper;
        private readonly IDutyMapper _dutyMapper;
        private readonly IActivityDetailsMapper _activityDetailsMapper;
        private readonly IAssignedStaffMapper _assignedStaffMapper;
        private readonly IUserRosterService _userRosterService;
        private readonly IRecordAvailabilityService _recordAvailabilityService;
        /// <summary>
        /// Supplies the per-week cache policies keyed by date. Swaps and non-swaps weeks use
        /// separate policies, and cloud-staff duties have their own.
        /// </summary>
        private readonly ICachePolicyProvider _cachePolicyProvider;
        private readonly IExternalCalendarService _externalCalendarService;
        /// <summary>
        /// Supplies the server version check that chooses between newer endpoints and OData or null
        /// fallbacks throughout the class.
        /// </summary>
        private readonly IEmployeeAccessClientService _employeeAccessClientService;

        /// <summary>
        /// Stores each dependency as given, and every method reads these fields directly.
        /// </summary>
        public PersonalRosterService(IQueryHandler queryHandler,
            IRosterApiClient rosterApiClient,
            IDateTimeService dateTimeService,
            IRosterItemAppFeatureService rosterItemAppFeatureService,
            IHealthRosterPublicHolidayService healthRosterPublicHolidayService,
            IUserContext userContext,
            IPersonalRosterMapper personalRosterMapper,
            IDutyMapper dutyMapper,
            IActivityDetailsMapper activityDetailsMapper,
            IAssignedStaffMapper assignedStaffMapper,
            IUserRosterService userRosterService,
            IRecordAvailabilityService recordAvailabilityService,
            ICachePolicyProvider cachePolicyProvider,
            IExternalCalendarService externalCalendarService,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _dateTimeService = dateTimeService;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
            _healthRosterPublicHolidayService = healthRosterPublicHolidayService;
            _userContext = userContext;
            _personalRosterMapper = personalRosterMapper;
            _dutyMapper = dutyMapper;
            _activityDetailsMapper = activityDetailsMapper;
            _assignedStaffMapper = assignedStaffMapper;
            _userRosterService = userRosterService;
            _recordAvailabilityService = recordAvailabilityService;
            _cachePolicyProvider = cachePolicyProvider;
            _externalCalendarService = externalCalendarService;
            _employeeAccessClientService = employeeAccessClientService;
        }

        /// <summary>
        /// User details are loaded first, outside the remote query, because both inner fetches need
        /// them. The person's week roster starting now and cloud-staff duties for now to now+6 days
        /// are then fetched in parallel, merged, sorted and filtered. DateTime.Now is read
        /// separately for each argument, so the bounds can differ by the time between reads.
        /// </summary>
        public async Task<QueryResult<IEnumerable<DutyModel>>> GetTimelineDutiesAsync(bool refresh,
            Customer customer,
            bool isCloudStaffEligible,
            List<Organisation> preferences,
            CancellationToken? cancellationToken = default)
        {
            // Fetched with refresh false for now to now+7 days. If Data is null, cloud-staff
            // duties are skipped, and the week roster is still mapped with null user details.
            QueryResult<RosterUserDetails> userDetailsResult = await _userRosterService.GetUserDetailsAsync(
                    false,
                    customer,
                    DateTime.Now,
                    DateTime.Now.AddDays(7),
                    cancellationToken.GetValueOrDefault())
                .ConfigureAwait(false);
            RosterUserDetails userDetails = userDetailsResult.Data;
            string personId = _userContext.HealthRosterPersonId;

            return await _queryHandler.HandleRemoteQueryAsync<IEnumerable<DutyModel>>(async () =>
            {
                // Filter null, validApprovalStatus true, useLocation true and isSwapsRoster false,
                // so the regular non-swaps endpoint and its cache policy are used.
                Task<QueryResult<IEnumerable<IRosterItem>>> timelineDutiesTask = GetPersonalRoster(
                    refresh,
                    customer,
                    DateTime.Now,
                    null,
                    userDetails,
                    true,
                    true,
                    false,
                    cancellationToken);

                // When the user is not eligible, an already-completed empty result stands in, so
                // both tasks can be awaited together below. Its Data is handled by the null
                // fallback in the merge.
                Task<QueryResult<IEnumerable<IRosterItem>>> cloudStaffDutiesTask =
                    userDetails?.IsCloudStaffEligible == true
                        ? GetCloudStaffDutyAssignments(
                            refresh,
                            customer,
                            DateTime.Now,
                            DateTime.Now.AddDays(6),
                            preferences,
                            null,
                            userDetails,
                            personId,
                            cancellationToken)
                        : Task.FromResult(new QueryResult<IEnumerable<IRosterItem>>());

                // Both fetches run concurrently. The two awaits that follow only read results that
                // have already completed.
                await Task.WhenAll(timelineDutiesTask, cloudStaffDutiesTask).ConfigureAwait(false);

                QueryResult<IEnumerable<IRosterItem>> timelineDuties = await timelineDutiesTask.ConfigureAwait(false);
                QueryResult<IEnumerable<IRosterItem>> cloudStaffDutiesResult =
                    await cloudStaffDutiesTask.ConfigureAwait(false);

                // If the week roster's Data is null, the whole result is null. Every merged item
                // must be a DutyModel, or Cast throws when the sequence is enumerated. The sort
                // runs by OrderPriority, then Date, StartDate and EndDate. The filter then drops
                // cancelled and rejected items and any item whose StartDate falls before today. A
                // duty that starts yesterday at 22:00 and ends today is dropped, because only its
                // start is tested.
                return timelineDuties.Data?
                    .Concat(cloudStaffDutiesResult?.Data ?? Array.Empty<IRosterItem>())
                    .Cast<DutyModel>()
                    .OrderBy(x => x.OrderPriority)
                    .ThenBy(x => x.Date)
                    .ThenBy(x => x.StartDate)
                    .ThenBy(x => x.EndDate)
                    .Where(x => x.StartDate.Date >= DateTime.Today.Date 
                                && !x.IsCancelled
                                && x.DutyRequestStatus != DutyRequestStatus.Rejected);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Produces one calendar month grid. It covers six consecutive weeks from the grid start,
        /// plus cloud-staff duties, external calendar events, public holidays and recorded
        /// availability over the same range.
        /// </summary>
        public async Task<QueryResult<CalendarMonth>> GetPersonalRosterAsync(bool refresh,
            Customer customer,
            bool isCloudStaffEligible,
            DateTime targetMonth,
            PersonalRosterFilter personalRosterFilter,
            List<Organisation> preferences,
            bool validApprovalStatus = true,
            bool? isSwapsRoster = false,
            CancellationToken? cancellationToken = default)
        {
            // Must run before the range is computed, because the grid's first day depends on the
            // configured start day of the week.
            await _dateTimeService.SetStartDayOfWeekFromHealthRoster().ConfigureAwait(false);
            // The grid's first StartDate and last EndDate bound every fetch below. If the list is
            // null or empty, both bounds fall back to today.
            List<RangedCalendarMonth> dateRange = _dateTimeService.GetCalendarDateRange(targetMonth, targetMonth, true);
            DateTime from = dateRange?.FirstOrDefault()?.StartDate ?? DateTime.Today;
            DateTime to = dateRange?.LastOrDefault()?.EndDate ?? DateTime.Today;
            string personId = _userContext.HealthRosterPersonId;

            // Started without awaiting, so the holiday fetch overlaps the roster fetches. It is
            // only awaited once the month has been mapped.
            Task<QueryResult<List<PublicHoliday>>> publicHolidaysResult =
                _healthRosterPublicHolidayService.GetPublicHolidaysAsync(customer, false, cancellationToken);
            // Fetched for the first week only (from to from+7 days), and the same details are
            // shared by all six week fetches.
            var rosterUserDetailResult = await _userRosterService.GetUserDetailsAsync(
                    false,
                    customer,
                    from,
                    from.AddDays(7),
                    cancellationToken.GetValueOrDefault())
                .ConfigureAwait(false);
            RosterUserDetails rosterUserDetails = rosterUserDetailResult.Data;

            // Six week fetches start at from, from+7, +14, +21, +28 and +35 days, covering 42 days
            // in total. Each one is cached per week date when it falls in the current year.
            Task<QueryResult<IEnumerable<IRosterItem>>> week1 = GetPersonalRoster(refresh,
                customer,
                from,
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);
            Task<QueryResult<IEnumerable<IRosterItem>>> week2 = GetPersonalRoster(refresh,
                customer,
                from.AddDays(7),
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);
            Task<QueryResult<IEnumerable<IRosterItem>>> week3 = GetPersonalRoster(refresh,
                customer,
                from.AddDays(14),
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);
            Task<QueryResult<IEnumerable<IRosterItem>>> week4 = GetPersonalRoster(refresh,
                customer,
                from.AddDays(21),
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);
            Task<QueryResult<IEnumerable<IRosterItem>>> week5 = GetPersonalRoster(refresh,
                customer,
                from.AddDays(28),
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);
            Task<QueryResult<IEnumerable<IRosterItem>>> week6 = GetPersonalRoster(refresh,
                customer,
                from.AddDays(35),
                personalRosterFilter,
                rosterUserDetails,
                validApprovalStatus,
                true,
                isSwapsRoster,
                cancellationToken);

            // Agency-staff duties are asked for from 'from' to 'from' plus 42 days, which covers
            // all six weeks. Eligibility is read from the fetched user
            // details, not from the isCloudStaffEligible parameter.
            Task<QueryResult<IEnumerable<IRosterItem>>> cloudStaffDutyAssignments =
                rosterUserDetails?.IsCloudStaffEligible == true
                    ? GetCloudStaffDutyAssignments(
                        refresh,
                        customer,
                        from,
                        from.AddDays(42),
                        preferences,
                        personalRosterFilter,
                        rosterUserDetails,
                        personId,
                        cancellationToken)
                    : Task.FromResult(new QueryResult<IEnumerable<IRosterItem>>());

            // The six weeks and the cloud-staff fetch all run concurrently. The awaits below only
            // read results that have already completed.
            await Task.WhenAll(
                    week1, 
                    week2, 
                    week3, 
                    week4, 
                    week5,
                    week6,
                    cloudStaffDutyAssignments);
            
            QueryResult<IEnumerable<IRosterItem>> week1Result = await week1.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> week2Result = await week2.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> week3Result = await week3.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> week4Result = await week4.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> week5Result = await week5.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> week6Result = await week6.ConfigureAwait(false);
            QueryResult<IEnumerable<IRosterItem>> cloudStaffDutyAssignmentsResult = await cloudStaffDutyAssignments.ConfigureAwait(false);
            
            // Requested only after the roster fetches finish, for the grid range from to to, and
            // it honours the same refresh flag.
            var externalCalendarsEventsResult = await _externalCalendarService.GetExternalCalendarsEventsAsync(from, to, refresh, cancellationToken);
            
            var externalCalendarsEvents = externalCalendarsEventsResult?.Data ?? Enumerable.Empty<IRosterItem>();
            // Events are placed into half-open 7-day windows by StartDate. An event starting
            // exactly at from+7 days goes into week 2. Events starting before from, or at or after
            // from+42 days, are left out. A multi-day event appears only in the week it starts.
            var week1ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from && e.StartDate < from.AddDays(7));
            var week2ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from.AddDays(7) && e.StartDate < from.AddDays(14));
            var week3ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from.AddDays(14) && e.StartDate < from.AddDays(21));
            var week4ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from.AddDays(21) && e.StartDate < from.AddDays(28));
            var week5ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from.AddDays(28) && e.StartDate < from.AddDays(35));
            var week6ExternalCalendarsEvents = externalCalendarsEvents.Where(e => e.StartDate >= from.AddDays(35) && e.StartDate < from.AddDays(42));

            // Each week's server items come first and are followed by that week's external events.
            // A null Data becomes an empty sequence.
            var week1CombinedData = (week1Result?.Data ?? Enumerable.Empty<IRosterItem>())
                                   .Concat(week1ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());
                                
            var week2CombinedData = (week2Result.Data ?? Enumerable.Empty<IRosterItem>())
                                    .Concat(week2ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());

            var week3CombinedData = (week3Result.Data ?? Enumerable.Empty<IRosterItem>())
                                    .Concat(week3ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());
                                
            var week4CombinedData = (week4Result.Data ?? Enumerable.Empty<IRosterItem>())
                                    .Concat(week4ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());
                                
            var week5CombinedData = (week5Result.Data ?? Enumerable.Empty<IRosterItem>())
                                    .Concat(week5ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());
                                
            var week6CombinedData = (week6Result.Data ?? Enumerable.Empty<IRosterItem>())
                                    .Concat(week6ExternalCalendarsEvents ?? Enumerable.Empty<IRosterItem>());

            
            // Seven sequences are handed to the mapper: weeks 1 to 6 in order, then all
            // cloud-staff duties as the seventh element, not split by week.
            IEnumerable<IRosterItem>[] data =
            {
                week1CombinedData,
                week2CombinedData,
                week3CombinedData,
                week4CombinedData,
                week5CombinedData,
                week6CombinedData,
                cloudStaffDutyAssignmentsResult.Data ?? Enumerable.Empty<IRosterItem>()
            };

            // Passes the grid bounds, the target month and app features. The returned month may be
            // null, which is checked after the holiday and availability fetches.
            CalendarMonth personalRoster = _personalRosterMapper.MapPersonalRoster(data,
                from,
                to,
                targetMonth,
                personalRosterFilter,
                customer.AppFeatures);

            // Recorded availability for the grid range. It is started after mapping and awaited
            // together with the holidays.
            Task<QueryResult<RecordedAvailability>> availabilitiesTask = _recordAvailabilityService.GetRecordedAvailabilities(refresh,
                customer,
                from,
                to,
                cancellationToken);

            // Both are awaited even when mapping returned null, so neither task is left running
            // unobserved.
            await Task.WhenAll(publicHolidaysResult, availabilitiesTask).ConfigureAwait(false);

            if (personalRoster != null)
            {
                QueryResult<List<PublicHoliday>> publicHolidays = await publicHolidaysResult.ConfigureAwait(false);
                QueryResult<RecordedAvailability> availabilities = await availabilitiesTask.ConfigureAwait(false);

                // A failed holiday or availability fetch passes null Data through to the month's
                // setters.
                personalRoster.SetPublicHolidays(publicHolidays?.Data);
                personalRoster.SetAvailabilitiesAndUnAvailabilities(availabilities?.Data);
            }
            
            // Wraps the month even when it is null.
            return _queryHandler.FromResult(personalRoster);
        }

        /// <summary>
        /// Items whose details are already loaded are returned unchanged. Otherwise details are
        /// fetched by item type, then duty results are enriched and app-feature limitations are
        /// applied. Types with no matching case are returned untouched, without those limitations.
        /// </summary>
        public async Task<QueryResult<IRosterItem>> GetRosterItemDetailsAsync(
               Customer customer,
               IRosterItem rosterItem,
               CancellationToken? cancellationToken = default,
               bool isPayPeriodConfirmation = false,
               bool isRequestDuty = false)
        {
            // Session values are shown only when this feature flag is on and the call is not for
            // pay-period confirmation. The flag is applied again after the switch to every
            // successful duty result.
            bool isPaSessionBalancesFAEnabled = customer.AppFeatures?.Loop_SessionBalances?.IsEnabled == true;

            if (rosterItem.DetailsLoaded)
            {
                return _queryHandler.FromResult(rosterItem);
            }

            // Computed once here because both the activity path and the co-assigned staff path
            // need it.
            bool canShowOtherPeoplesGrade = CanShowOtherPeoplesGrade(customer);

            QueryResult<IRosterItem> result;
            switch (rosterItem.RosterItemType)
            {
                // Assigned and cancelled assignments share one details call, which itself picks
                // the newer or OData endpoint.
                case RosterItemType.AssignedDuty:
                case RosterItemType.CancelledAssignment:
                    result = await GetAssignedDutyDetails(
                        customer,
                        rosterItem,
                        cancellationToken,
                        isPayPeriodConfirmation,
                        isRequestDuty);
                    break;
                // Pending and denied requests use the item's PostingId as a DutyModel on newer
                // servers. Older servers are queried by Id alone through OData. The mapper's last
                // argument tells it which source the response came from.
                case RosterItemType.Pending:
                case RosterItemType.DeniedRequest:
                    var rosterItemAsDutyModel = rosterItem as DutyModel;
                    result = await _queryHandler.HandleRemoteQueryAsync(async () =>
                    {
                        if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacRequestDutyDetailsVersion))
                        {
                            var dutyRequestDetails = await _rosterApiClient.GetDutyRequestDetails(rosterItem.Id,
                                rosterItemAsDutyModel.PostingId.ToString(),
                                cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                            var mappedRosterItem = _dutyMapper.MapDutyRequestDetails(rosterItem, dutyRequestDetails, isRequestDuty, true);
                            ((DutyModel)mappedRosterItem).IsPAValueVisible = !isPayPeriodConfirmation && isPaSessionBalancesFAEnabled;
                            return mappedRosterItem;
                        }

                        var dutyRequestDetailsResponse = await _rosterApiClient.GetDutyRequestDetailsOData(rosterItem.Id,
                            cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                        var mappedODataRosterItem = _dutyMapper.MapDutyRequestDetails(rosterItem, dutyRequestDetailsResponse?.GetActualResult(), isRequestDuty, false);
                        ((DutyModel)mappedODataRosterItem).IsPAValueVisible = false;
                        return mappedODataRosterItem;
                    }).ConfigureAwait(false);
                    break;
                // Non-effective details come only from the OData endpoint, with no version check.
                case RosterItemType.NonEffective:
                    result = await _queryHandler.HandleRemoteQueryAsync<IRosterItem>(async () =>
                    {
                        var result = await _rosterApiClient.GetNonEffectiveDetails(rosterItem.Id, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                        return _dutyMapper.MapNonEffectiveDetails(rosterItem, result?.GetActualResult());
                    }).ConfigureAwait(false);
                    break;
                // Unknown types are returned as given, and no feature limitations are applied to
                // them.
                default:
                    return _queryHandler.FromResult(rosterItem);
            }

            DutyModel dutyModel;

            // Enrichment runs only for a successful result whose Data is a DutyModel. A failed
            // fetch falls through to return the original item.
            if (result.IsSuccess && (dutyModel = result.Data as DutyModel) is not null)
            {
                dutyModel.IsPAValueVisible = !isPayPeriodConfirmation && isPaSessionBalancesFAEnabled;
                // Timesheet edit and delete are always switched off here, and call-out edit and
                // delete are enabled only for call-out shifts.
                dutyModel.CanEditDeleteTimesheet = false;
                dutyModel.CanEditDeleteCallOut = dutyModel.ShiftType == ShiftType.CallOut;

                // Bank duties get a cost string from a separate call. A failed or empty cost call
                // leaves DutyCost and HasDutyCost unchanged.
                if (dutyModel.IsBankDuty)
                {
                    var bankDutyResult = await GetAssignedBankDutyCost(customer, result.Data, cancellationToken).ConfigureAwait(false);
                    if (bankDutyResult.IsSuccess && bankDutyResult.Data is not null)
                    {
                        dutyModel.DutyCost = _dutyMapper.MapDutyCostValue(bankDutyResult.Data, customer.AppFeatures);
                        dutyModel.HasDutyCost = !string.IsNullOrEmpty(dutyModel.DutyCost);
                    }
                }
                // An activity returns the activity details result directly, so the limitations and
                // fallback applied at the end do not run on this path.
                if (dutyModel.IsActivity)
                {
                    return await GetActivityDetailsAsync(customer, result.Data, canShowOtherPeoplesGrade, cancellationToken)
                                .ConfigureAwait(false);
                }
                else
                {
                    // Co-assigned staff replace AssignedStaff only when the call succeeds with at
                    // least one entry. ResourcesForDuty then points at the same collection
                    // instance.
                    var alsoAssignedDutyAssignments = await GetAlsoAssignedDutyAssignments(customer, result.Data, canShowOtherPeoplesGrade, cancellationToken)
                        .ConfigureAwait(false);
                    if (alsoAssignedDutyAssignments.IsSuccess
                        && alsoAssignedDutyAssignments.Data?.Any() == true)
                    {
                        dutyModel.AssignedStaff = new ObservableCollection<DutyResourceModel>(alsoAssignedDutyAssignments.Data);
                        dutyModel.ResourcesForDuty = dutyModel.AssignedStaff;
                    }
                }
            }

            // When the fetch failed or returned null Data, the original item is limited and
            // returned instead.
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(result.Data ?? rosterItem, customer.AppFeatures);
            return _queryHandler.FromResult(result.Data ?? rosterItem);
        }

        /// <summary>
        /// Returns null Data when the item is not a DutyModel or its ActivityId does not parse to a
        /// non-zero int. For example, an ActivityId of "abc" or "0" yields 0 and no call is made.
        /// Newer servers take the id as a string, and older ones use the OData call with the int.
        /// </summary>
        public async Task<QueryResult<IRosterItem>> GetActivityDetailsAsync(Customer customer,
               IRosterItem rosterItem,
               bool canShowOtherPeoplesGrade,
               CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync<IRosterItem>(async () =>
            {
                var activityId = 0;
                if (rosterItem is DutyModel rosterDuty)
                {
                    int.TryParse(rosterDuty.ActivityId, out activityId);
                }

                if (activityId == 0)
                {
                    return null;
                }

                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacActivityDetailsVersion))
                {
                    var response = await _rosterApiClient.GetTimesheetActivityDetails(activityId.ToString(),
                            cancellationToken.GetValueOrDefault())
                        .ConfigureAwait(false);
                    return _activityDetailsMapper.MapActivityDetails(rosterItem, response, customer.AppFeatures, canShowOtherPeoplesGrade);
                }
            
                var result = await _rosterApiClient.GetActivityDetails(activityId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _activityDetailsMapper.MapActivityDetails(rosterItem, result?.GetActualResult(), customer.AppFeatures, canShowOtherPeoplesGrade);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// An Id that is null or not numeric parses to 0, and the call is still made with 0. The
        /// mapper receives the OData payload together with the grade flag.
        /// </summary>
        public async Task<QueryResult<List<DutyResourceModel>>> GetAlsoAssignedDutyAssignments(
               Customer customer,
               IRosterItem rosterItem,
               bool canShowOtherPeoplesGrade,
               CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync<List<DutyResourceModel>>(async () =>
            {
                int.TryParse(rosterItem?.Id, out int id);
                var result = await _rosterApiClient.GetAlsoAssignedDutyAssignments(id, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _assignedStaffMapper.MapAssignedStaff(rosterItem, result?.GetActualResult(), customer.AppFeatures, canShowOtherPeoplesGrade);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same id handling as above: a failed parse sends 0. The OData payload is mapped into a
        /// cost model that the details path turns into text.
        /// </summary>
        public async Task<QueryResult<BankDutyCostModel>> GetAssignedBankDutyCost(
               Customer customer, 
               IRosterItem rosterItem,
               CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync<BankDutyCostModel>(async () =>
            {
                int.TryParse(rosterItem?.Id, out int id);
                var result = await _rosterApiClient.GetAssignedBankDutyCost(id, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _dutyMapper.MapBankDutyCost(result?.GetActualResult());
            }).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Always fetched remotely with no cache policy and no refresh flag. User details for date
        /// to date+7 days come first, and the week is then mapped with no filter and with the
        /// caller's useLocation.
        /// </summary>
        public async Task<QueryResult<IEnumerable<IRosterItem>>> GetPersonalRosterForWeek(Customer customer,
            DateTime date,
            bool useLocation = true,
            bool validApprovalStatus = true,
            CancellationToken? cancellationToken = default)
        {
            var result = await _userRosterService.GetUserDetailsAsync(
                    false,
                    customer,
                    date,
                    date.AddDays(7),
                    cancellationToken)
                .ConfigureAwait(false);
            RosterUserDetails userDetails = result?.Data;

            return await _queryHandler.HandleRemoteQueryAsync<IEnumerable<IRosterItem>>(async () =>
            {
                // This local variable hides the outer one inside the lambda. The date's time part
                // is dropped before the client call.
                LoopRoster result = await GetMyRosterForWeekFromClient(customer, date.Date, validApprovalStatus, cancellationToken);

                return _personalRosterMapper.MapPersonalRosterForWeek(
                    result,
                    userDetails, 
                    date.Date,
                    null,
                    customer.AppFeatures,
                    null,
                    useLocation);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches cloud-staff duties for from to to, keeps only those matching the given
        /// organisations, and maps them as one set of roster items. They are cached per from date
        /// when that date is in the current year.
        /// </summary>
        private async Task<QueryResult<IEnumerable<IRosterItem>>> GetCloudStaffDutyAssignments(bool refresh,
                   Customer customer,
                   DateTime from,
                   DateTime to,
                   List<Organisation> cloudStaffPreferences,
                   PersonalRosterFilter personalRosterFilter,
                   RosterUserDetails rosterUserDetails,
                   string personId,
                   CancellationToken? cancellationToken)
        {
            // The mapper gets a null roster and the duty list as its final argument, with
            // useLocation false.
            async Task<IEnumerable<IRosterItem>> GetCloudStaffDutyAssignmentsAsyncFuncFunc()
            {
                List<Duty> duties =
                    await _rosterApiClient.GetCloudStaffDutyAssignments(
                            from,
                            to,
                            customer.Code,
                            personId,
                            cancellationToken.GetValueOrDefault())
                        .ConfigureAwait(false);

                if (cloudStaffPreferences != null)
                {
                    // A duty is removed when no preference has a Name equal to its CustomerName.
                    // With preferences named A and B, a duty for C is removed. An empty list
                    // removes every duty, while a null list keeps them all.
                    duties?.RemoveAll(x => cloudStaffPreferences.All(p => p?.Name != x?.CustomerName));
                }

                return _personalRosterMapper.MapPersonalRosterForWeek(
                    null,
                    rosterUserDetails,
                    from,
                    personalRosterFilter,
                    customer.AppFeatures,
                    null,
                    false,
                    duties);
            }

            // Dates outside the current year always go remote and are never cached. Current-year
            // requests read from local cache unless refresh asks for remote.
            if (!from.IsCurrentYear())
            {
                return await _queryHandler.HandleRemoteQueryAsync(async () => await GetCloudStaffDutyAssignmentsAsyncFuncFunc()).ConfigureAwait(false);
            }
            
            return await _queryHandler.HandleAsync(async () => await GetCloudStaffDutyAssignmentsAsyncFuncFunc(),
                _cachePolicyProvider.CloudStaffDutyAssignments(from),
                refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-week fetch shared by the timeline and month views. It chooses the swaps or
        /// regular client inside the cached function, and caching follows the same current-year
        /// rule as cloud-staff duties.
        /// </summary>
        private async Task<QueryResult<IEnumerable<IRosterItem>>> GetPersonalRoster(bool refresh,
            Customer customer,
            DateTime date,
            PersonalRosterFilter personalRosterFilter,
            RosterUserDetails rosterUserDetails,
            bool validApprovalStatus,
            bool useLocation,
            bool? isSwapsRoster,
            CancellationToken? cancellationToken)
        {
            async Task<IEnumerable<IRosterItem>> GetPersonalRosterAsyncFunc()
            {
                LoopRoster result;
                if (isSwapsRoster.GetValueOrDefault())
                {
                    result = await GetMyRosterForWeekFromSwapsClient(customer, date, validApprovalStatus, cancellationToken);
                }
                else
                {
                    result = await GetMyRosterForWeekFromClient(customer, date, validApprovalStatus, cancellationToken);
                }

                return _personalRosterMapper.MapPersonalRosterForWeek(
                    result,
                    rosterUserDetails,
                    date.Date,
                    personalRosterFilter,
                    customer.AppFeatures,
                    null,
                    useLocation);
            }

            // Other years bypass the cache entirely, whatever the refresh value.
            if (!date.IsCurrentYear())
            {
                return await _queryHandler.HandleRemoteQueryAsync(async () => await GetPersonalRosterAsyncFunc()).ConfigureAwait(false);
            }
            else
            {
                // Swaps and regular weeks use different cache policies, so a swaps week is never
                // served from the regular week's entry or the other way round.
                return await _queryHandler.HandleAsync(async () => await GetPersonalRosterAsyncFunc(),
                    isSwapsRoster.GetValueOrDefault()
                        ? _cachePolicyProvider.PersonalRosterForWeekSwaps(date)
                        : _cachePolicyProvider.PersonalRosterForWeek(date),
                    refresh ? DataSource.Remote : DataSource.Local).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Three outcomes. A new-enough server with ViewRoster or RequestDuty enabled uses the
        /// newer endpoint. A new-enough server with neither feature returns null without any call.
        /// Older servers use OData, with the result wrapped by LoopRoster.Create.
        /// </summary>
        private async Task<LoopRoster> GetMyRosterForWeekFromClient(
            Customer customer,
            DateTime date,
            bool validApprovalStatus,
            CancellationToken? cancellationToken)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacMyRosterForWeekHealthrosterVersion)
                && (customer?.AppFeatures?.ViewRoster?.IsEnabled == true
                || customer?.AppFeatures?.RequestDuty?.IsEnabled == true))
            {
                var response = await _rosterApiClient.GetMyRosterForWeek(
                        date.Date,
                        validApprovalStatus,
                        cancellationToken.GetValueOrDefault())
                    .ConfigureAwait(false);
                return response?.MyRosterForWeek;
            }
            else if(_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacMyRosterForWeekHealthrosterVersion))
            {
                return null;
            }
            else
            {
                var result = await _rosterApiClient.GetMyRosterForWeekOData(
                        date.Date,
                        validApprovalStatus,
                        cancellationToken.GetValueOrDefault())
                    .ConfigureAwait(false);
                return LoopRoster.Create(result?.GetActualResult());
            }
        }

        /// <summary>
        /// The swaps roster has no OData fallback. Older servers, or servers without ViewRoster or
        /// RequestDuty enabled, get null, which the mapper receives as the week's roster.
        /// </summary>
        private async Task<LoopRoster> GetMyRosterForWeekFromSwapsClient(
            Customer customer,
            DateTime date,
            bool validApprovalStatus,
            CancellationToken? cancellationToken)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacMyRosterForWeekHealthrosterVersion)
                && (customer?.AppFeatures?.ViewRoster?.IsEnabled == true
                || customer?.AppFeatures?.RequestDuty?.IsEnabled == true))
            {
                var response = await _rosterApiClient.GetMyRosterForWeekWithSwaps(
                        date.Date,
                        validApprovalStatus,
                        cancellationToken.GetValueOrDefault())
                    .ConfigureAwait(false);
                return response?.MyRosterForWeek;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null only when ViewRoster is explicitly disabled. Missing feature data still
        /// reaches the version check. Both dates are truncated to their day before the call.
        /// </summary>
        public async Task<QueryResult<ObservableCollection<NetHoursBalanceContract>>> GetNetHoursLeft(Customer customer,
           DateTime from,
           DateTime to,
           CancellationToken? cancellationToken)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if (customer?.AppFeatures?.ViewRoster?.IsEnabled == false)
                {
                    return null;
                }
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacNetHoursLeftVersion))
                {
                    var contract = await _rosterApiClient.GetNetHoursLeft(from.Date, to.Date, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _personalRosterMapper.MapNetHoursLeft(contract);
                }
                else
                {
                    return null;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike net hours, this requires ViewRoster to be explicitly enabled, so missing feature
        /// data returns null.
        /// </summary>
        public async Task<QueryResult<NormPeriodBalancesContract>> GetNormPeriodsBalance(Customer customer,
           DateTime from,
           DateTime to,
           CancellationToken? cancellationToken)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if (customer?.AppFeatures?.ViewRoster?.IsEnabled == true
                    && _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacNormPeriodBalancesVersion))
                {
                    var contract = await _rosterApiClient.GetNormPeriodBalances(from.Date, to.Date, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _personalRosterMapper.MapNormPeriodBalances(contract);
                }
                else
                {
                    return null;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// postingId is optional and passed through unchanged, so null asks the server without a
        /// posting filter. The same ViewRoster and version rule applies.
        /// </summary>
        public async Task<QueryResult<List<PASessionPeriodBalanceContract>>> GetSessionPeriodBalances(Customer customer,
            DateTime from,
            DateTime to,
            int? postingId = default,
            CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if (customer?.AppFeatures?.ViewRoster?.IsEnabled == true
                    && _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacPASessionPeriodBalancesVersion))
                {
                    var contract = await _rosterApiClient.GetSessionPeriodBalances(from.Date, to.Date, postingId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _personalRosterMapper.MapSessionPeriodBalances(contract);
                }
                else
                {
                    return null;
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// True when the server meets the version for showing other people's grades. The value is
        /// then passed to the activity and assigned-staff mappers.
        /// </summary>
        public bool CanShowOtherPeoplesGrade(Customer customer)
        {
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumShowOtherPeoplesGradeHealthRosterVersion);
        }

        /// <summary>
        /// Newer servers use the personal-roster details endpoint and pass isPayPeriodConfirmation
        /// to the mapper. Older servers use OData and always pass false for it. isRequestDuty is
        /// accepted here but is not passed on.
        /// </summary>
        private async Task<QueryResult<IRosterItem>> GetAssignedDutyDetails(
               Customer customer,
               IRosterItem rosterItem,
               CancellationToken? cancellationToken = default,
               bool isPayPeriodConfirmation = false,
               bool isRequestDuty = false)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if(_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAssignedDutyDetailsVersion))
                {
                    var result = await _rosterApiClient.GetPersonalRosterAssignedDutyDetails(
                            rosterItem.Id, 
                            cancellationToken.GetValueOrDefault())
                        .ConfigureAwait(false);
                    return _dutyMapper.MapAssignedDutyDetails(rosterItem, result, customer.AppFeatures, null, null, null, false, isPayPeriodConfirmation);
                }
                else
                {
                    var result = await _rosterApiClient.GetAssignedDutyDetailsOData(
                            rosterItem.Id, 
                            cancellationToken.GetValueOrDefault())
                        .ConfigureAwait(false);
                    return _dutyMapper.MapAssignedDutyDetails(rosterItem, result?.GetActualResult(), customer.AppFeatures, null, null, null, false, false);
                }
            }).ConfigureAwait(false);
        }
    }
}
