/*
 * Handles timesheet work for the signed-in person against the roster API. It reads roster periods,
 * shift groups, a week's hours, item details, unavailabilities, and overtime and allowance reasons
 * and rates. It also sends add, edit, delete and overtime/allowance commands. Most methods wrap
 * one API call in the query or command handler's remote wrapper, map the response and return its
 * Data, or null when there is none. The week view merges duties, non-effectives and cloud staff
 * duties, applies app-feature limits, and expands them into per-day display rows. Detail lookups
 * branch on the item type and compute edit and delete permissions from health roster settings,
 * finalisation flags and the customer's app features.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.RequestHandlers;
using Loop.Core.Users;
using NonEffectiveReasonGroup = Loop.Core.Roster.Enums.NonEffectiveReasonGroup;

namespace Loop.Core.Roster.Services.Implementations
{
    /// <summary>
    /// Keeps no mutable state: every field is an injected collaborator assigned once in the
    /// constructor, so calls do not depend on each other's order.
    /// </summary>
    public class TimesheetsService : ITimesheetsService
    {
        private readonly ICommandHandler _commandHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly ITimesheetsMapper _timesheetsMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IUserRosterService _userRosterService;
        private readonly IUserContext _userContext;
        private readonly IDutyMapper _dutyMapper;
        private readonly IQueryHandler _queryHandler;
        private readonly IDateTimeService _dateTimeService;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IHealthRosterPublicHolidayService _healthRosterPublicHolidayService;
        private readonly IAssignedStaffMapper _assignedStaffMapper;
        private readonly IActivityDetailsMapper _activityDetailsMapper;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;

        /// <summary>
        /// Minimum HealthRoster versions passed to CheckMinimumHealthRosterVersion; the customer
        /// must meet the threshold before the gated feature or call is used.
        /// </summary>
        private const string MinimumShowOtherPeoplesGradeHealthRosterVersion = "11.3.3033.1";
        private const string MinimumEacGetAllowanceReasonsHealthrosterVersion = "11.3.4028.1";
        /// <summary>
        /// Reuses the allowance reasons threshold, so both allowance lookups switch on and off
        /// together for a given customer.
        /// </summary>
        private const string MinimumEacGetAllowanceRatesHealthrosterVersion = MinimumEacGetAllowanceReasonsHealthrosterVersion;

        public TimesheetsService(ICommandHandler commandHandler,
            IRosterApiClient rosterApiClient,
            ITimesheetsMapper timesheetsMapper,
            IRosterCommandMapper rosterCommandMapper,
            IUserContext userContext,
            IDutyMapper dutyMapper,
            IUserRosterService userRosterService,
            IQueryHandler queryHandler,
            IDateTimeService dateTimeService,
            IRosterItemAppFeatureService rosterItemAppFeatureService,
            IHealthRosterSettingsService healthRosterSettingsService,
            IHealthRosterPublicHolidayService healthRosterPublicHolidayService,
            IAssignedStaffMapper assignedStaffMapper,
            IActivityDetailsMapper activityDetailsMapper,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _timesheetsMapper = timesheetsMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _userContext = userContext;
            _dutyMapper = dutyMapper;
            _userRosterService = userRosterService;
            _queryHandler = queryHandler;
            _dateTimeService = dateTimeService;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _healthRosterPublicHolidayService = healthRosterPublicHolidayService;
            _assignedStaffMapper = assignedStaffMapper;
            _activityDetailsMapper = activityDetailsMapper;
            _employeeAccessClientService = employeeAccessClientService;
        }

        public async Task<CommandResult<bool>> AddTimesheetAsync(Customer customer, DutyModel duty, DateTime selectedStart, DateTime selectedEnd, int? selectedRest, CancellationToken? cancellationToken = null)
        {
            var result = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                // The mapper turns the duty and the chosen start, end and optional rest minutes
                // into the add command; the customer argument is not consulted here.
                var command = _timesheetsMapper.MapAddTimesheetCommand(duty, selectedStart, selectedEnd, selectedRest);
                var response = await _rosterApiClient.AddTimesheet(command, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            // Without Data the handler's failure is returned, so callers always get a CommandResult.
            return result?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(result);
        }

        public async Task<List<RosterPeriodDto>> GetTimesheetRosterPeriods(CancellationToken? cancellationToken = null)
        {
            // Returns the raw API list through the query wrapper; null comes back when the wrapper
            // yields no result or no data.
            var result = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetTimesheetRosterPeriods(cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<List<AvailableShiftGroup>> GetAvailableShiftGroups(int selectedPostingId, DateTime weekStartDate, CancellationToken? cancellationToken = null)
        {
            // The posting id is formatted with "D", which gives plain decimal digits, for example
            // 1234 becomes "1234".
            var availableShiftsGroups = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetAvailableShiftGroups(selectedPostingId.ToString("D"), weekStartDate, cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);
            // The mapper receives the posting id alongside the data, and the data may be null when
            // the query failed.
            return _timesheetsMapper.MapRosterPeriodWeeks(availableShiftsGroups?.Data, selectedPostingId);
        }

        public async Task<Tuple<List<GroupedDutyModel>, string>> GetHoursAssigmentsWeek(int postingId, DateTime weekStart, Customer customer, CancellationToken? cancellationToken = null)
        {
            // The week is inclusive of both ends: a start on the 1st gives an end on the 7th,
            // seven days in all.
            var weekEnd = weekStart.AddDays(6);

            var response = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var result = await _rosterApiClient.GetHoursAssigmentsWeek(postingId, weekStart, cancellationToken ?? CancellationToken.None);
                // The hours response is mapped inside the wrapper, so a mapping failure is handled
                // the same way as a failed request.
                return _timesheetsMapper.MapHoursAssigmentWeeks(result, customer.AppFeatures, true);
            }).ConfigureAwait(false);

            // Cloud staff duties are fetched outside the query wrapper and after the main query,
            // then added to the same list.
            var cloudStaffDuties = await GetCloudStaffTimesheetDuties(weekStart, customer, cancellationToken ?? CancellationToken.None);

            var rosterItems = new List<IRosterItem>();
            // Missing Data falls back to empty lists, so the merge still runs and days without
            // items still produce rows.
            rosterItems.AddRange(response.Data?.Duties ?? new List<IRosterItem>());
            rosterItems.AddRange(response.Data?.NonEffectives ?? new List<NonEffectiveForPerson>());
            rosterItems.AddRange(cloudStaffDuties);
            // Limitations are applied to every merged item before grouping, so each row already
            // carries the feature restrictions it will display.
            foreach (var rosterItem in rosterItems)
            {
                _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(rosterItem, customer.AppFeatures);
            }

            // Public holidays are looked up once for the whole week rather than per day.
            var publicHolidayResponse = await _healthRosterPublicHolidayService.GetPublicHolidaysAsync(customer, false, cancellationToken).ConfigureAwait(false);
            var groupedDutyModels = new List<GroupedDutyModel>();
            // Each week period's Value is walked for its days, so a range spanning two week
            // periods still visits every day in order.
            var weekPeriodsForDateRange = _dateTimeService.GetWeekPeriodsForDateRange(weekStart, weekEnd);
            foreach (var currentWeek in weekPeriodsForDateRange)
            {
                foreach (var day in currentWeek.Value)
                {
                    // Starts at 1 so an empty day still yields one row; ElementAtOrDefault(0) then
                    // gives a null RosterItem, and that row shows both its header and its footer.
                    var rosterItemHeaderRepeatNumber = 1;
                    // The holiday name is used only when the lookup succeeded, and a day matches
                    // only if its Date equals the day exactly; otherwise SubTitle stays null and
                    // IsHoliday is false.
                    var holiday = publicHolidayResponse.IsSuccess ? publicHolidayResponse.Data.FirstOrDefault(holiday => holiday.Date == day)?.HolidayName : null;
                    // Items are matched on the calendar date of StartDate, so a duty starting late
                    // on Monday and ending Tuesday appears only under Monday.
                    var rosterItemsForTheDay = rosterItems.Where(x => x.StartDate.Date == day.Date).ToList();
                    if (rosterItemsForTheDay.Any())
                    {
                        // One row per item: with three items the loop builds three rows, with the
                        // header on index 0 and the footer on index 2.
                        rosterItemHeaderRepeatNumber = rosterItemsForTheDay.Count();
                        // Items are ordered by start time so rows appear chronologically within
                        // the day.
                        rosterItemsForTheDay = rosterItemsForTheDay.OrderBy(x => x?.StartDate).ToList();
                    }
                    for (var i = 0; i < rosterItemHeaderRepeatNumber; i++)
                    {
                        var groupedDutyModel = new GroupedDutyModel()
                        {
                            IsHeaderVisible = i == 0,
                            IsFooterVisible = i == (rosterItemHeaderRepeatNumber - 1),
                            RosterItem = rosterItemsForTheDay.ElementAtOrDefault(i),
                            Title = day.ToString("dddd, dd MMMM"),
                            SubTitle = holiday,
                            IsHoliday = holiday != null,
                            Date = day
                        };
                        groupedDutyModels.Add(groupedDutyModel);
                    }
                }
            }
            // Pairs the rows with the remaining net time, or an empty string when the hours query
            // returned no data.
            return new Tuple<List<GroupedDutyModel>, string>(groupedDutyModels, response.Data?.NetTimeLeft ?? "");
        }

        public async Task<QueryResult<IRosterItem>> GetRosterItemDetailsAsync(Customer customer, IRosterItem rosterItem, List<FeatureToggle> featureToggles, string packageName, CancellationToken? cancellationToken = null)
        {
            // Items whose details are already loaded are returned as they are, with no remote
            // calls and no limitations re-applied.
            if (rosterItem.DetailsLoaded)
            {
                return _queryHandler.FromResult(rosterItem);
            }

            // Grade visibility and settings are resolved once before the type switch, because both
            // assigned-duty branches and the permission checks need them.
            var canShowOtherPeoplesGrade = CanShowOtherPeoplesGrade(customer);

            var healthRosterSettings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer);

            QueryResult<IRosterItem> result;
            switch (rosterItem.RosterItemType)
            {
                case RosterItemType.AssignedDuty:
                    // Fetches assigned duty details, maps them in timesheet mode, then turns off
                    // the booking-style actions before computing timesheet edit and delete rights.
                    result = await _queryHandler.HandleRemoteQueryAsync<IRosterItem>(async () =>
                    {
                        var dutyDetailsDto = await _rosterApiClient.GetTimesheetAssignedDutyDetails(rosterItem.Id, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        var mappedDuty = _dutyMapper.MapAssignedDutyDetails(rosterItem, dutyDetailsDto, customer.AppFeatures, healthRosterSettings?.Data, featureToggles, packageName, isTimesheet: true);
                        ((DutyModel)mappedDuty).CanAddTimesheet = false;
                        ((DutyModel)mappedDuty).CanCancelBooking = false;
                        ((DutyModel)mappedDuty).CanRequestBeRemoved = false;
                        ((DutyModel)mappedDuty).IsPAValueVisible = false;
                        // The direct casts above already require a DutyModel, so this cast only
                        // gives a typed reference for setting the permission flags.
                        var mappedDutyModel = mappedDuty as DutyModel;
                        mappedDutyModel.CanEditTimesheetDuty = CanEditTimesheetDuty(mappedDutyModel, healthRosterSettings.Data, customer);
                        mappedDutyModel.CanDeleteTimesheetDuty = CanDeleteTimesheetDuty(mappedDutyModel, healthRosterSettings.Data, customer);
                        // The combined flag is true when either right is granted, for example
                        // editable but not deletable still gives true.
                        mappedDutyModel.CanEditDeleteTimesheet = mappedDutyModel.CanEditTimesheetDuty || mappedDutyModel.CanDeleteTimesheetDuty;
                        return mappedDutyModel;
                    }).ConfigureAwait(false);
                    var mappedAssignedDutyDetailsResult = result.Data;
                    // Post-processing runs only for a successful result holding a DutyModel; a
                    // failed query skips straight to the shared fallback below.
                    if (result.IsSuccess && mappedAssignedDutyDetailsResult is DutyModel duty)
                    {
                        if (duty.IsActivity)
                        {
                            // This early return skips the also-assigned lookup and the feature
                            // limitations applied after the switch.
                            return await GetActivityDetailsAsync(customer, result.Data, canShowOtherPeoplesGrade, cancellationToken).ConfigureAwait(false); // Override assigned staff information for activities
                        }

                        // Other assigned staff are fetched with the same grade visibility used for
                        // activities.
                        var alsoAssignedDutyAssignmentResult = await GetAlsoAssignedDutyAssignments(customer, result.Data, canShowOtherPeoplesGrade, cancellationToken).ConfigureAwait(false);
                        // The mapper's staff list is replaced only when the lookup succeeded and
                        // returned at least one person; an empty or failed lookup leaves the
                        // mapped staff untouched.
                        if (alsoAssignedDutyAssignmentResult.IsSuccess && alsoAssignedDutyAssignmentResult.Data?.Any() == true)
                        {
                            duty.AssignedStaff = new ObservableCollection<DutyResourceModel>(alsoAssignedDutyAssignmentResult.Data);
                            // Both properties point at the same collection, so a change made
                            // through one is seen through the other.
                            duty.ResourcesForDuty = duty.AssignedStaff;
                        }
                    }
                    break;
                case RosterItemType.NonEffective:
                    result = await _queryHandler.HandleRemoteQueryAsync<IRosterItem>(async () =>
                    {
                        var nonEffectiveDetailsDto = await _rosterApiClient.GetTimesheetNonEffectiveDetails(rosterItem.Id, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                        var mappedNonEffective = _dutyMapper.MapNonEffectiveDetails(rosterItem, nonEffectiveDetailsDto);
                        // Cloud staff unavailability is never editable or deletable, whatever the
                        // settings or app features say.
                        mappedNonEffective.CanEditTimesheetNonEffective = mappedNonEffective.NonEffectiveReasonGroup != NonEffectiveReasonGroup.CloudStaffUnavailability && CanEditTimesheetNonEffective(mappedNonEffective, healthRosterSettings.Data);
                        mappedNonEffective.CanDeleteTimesheetNonEffective = mappedNonEffective.NonEffectiveReasonGroup != NonEffectiveReasonGroup.CloudStaffUnavailability && CanDeleteTimesheetNonEffective(mappedNonEffective, customer);
                        mappedNonEffective.CanEditDeleteTimesheet = mappedNonEffective.CanEditTimesheetNonEffective || mappedNonEffective.CanDeleteTimesheetNonEffective;
                        return mappedNonEffective;
                    }).ConfigureAwait(false);
                    break;
                default:
                    // Other item types are returned unchanged without any remote call.
                    return _queryHandler.FromResult(rosterItem);
            }

            // When the query produced no data the original item is used instead, so the caller
            // still gets an item with limitations applied.
            _rosterItemAppFeatureService.SetLimitationsBasedOnAppFeatures(result.Data ?? rosterItem, customer.AppFeatures);

            return _queryHandler.FromResult(result.Data ?? rosterItem);
        }

        /// <summary>
        /// Returns a null item without calling the API when the item is not a DutyModel or its
        /// ActivityId does not parse to a non-zero number.
        /// </summary>
        public async Task<QueryResult<IRosterItem>> GetActivityDetailsAsync(Customer customer, IRosterItem rosterItem, bool canShowOtherPeoplesGrade, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var activityId = 0;
                if (rosterItem is DutyModel dutyModel)
                {
                    // TryParse leaves activityId at 0 on failure, so "abc" ends in the null return
                    // below while "42" requests the details of activity "42".
                    int.TryParse(dutyModel.ActivityId, out activityId);
                }

                if (activityId == 0)
                {
                    return null;
                }

                var activityDetailDto = await _rosterApiClient.GetTimesheetActivityDetails(activityId.ToString(), cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                // The mapper builds the activity view from the fetched details and decides grade
                // visibility using the flag passed in.
                return _activityDetailsMapper.MapActivityDetails(rosterItem, activityDetailDto, customer.AppFeatures, canShowOtherPeoplesGrade);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<DutyResourceModel>>> GetAlsoAssignedDutyAssignments(Customer customer, IRosterItem rosterItem, bool canShowOtherPeoplesGrade, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // A null item or an Id that does not parse leaves rosterItemId at 0, and the
                // request is still sent with that value.
                int.TryParse(rosterItem?.Id, out var rosterItemId);
                var alsoAssignedStaff = await _rosterApiClient.GetTimesheetAlsoAssignedDutyAssignments(rosterItemId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                // Grade visibility is applied by the staff mapper, using the version-based flag
                // from the caller.
                return _assignedStaffMapper.MapAssignedStaff(rosterItem, alsoAssignedStaff, customer.AppFeatures, canShowOtherPeoplesGrade);
            }).ConfigureAwait(false);
        }

        #region DutiesInHold

        public async Task<List<IRosterItem>> GetCloudStaffTimesheetDuties(DateTime weekStart, Customer customer, CancellationToken? cancellationToken = null)
        {
            // User details are requested for the seven days starting now, independent of
            // weekStart.
            var userModel = (await _userRosterService.GetUserDetailsAsync(false, customer, DateTime.Now, DateTime.Now.AddDays(7), cancellationToken ?? CancellationToken.None).ConfigureAwait(false)).Data;
            // The person id comes from the signed-in user context, not from the customer.
            var personId = _userContext.HealthRosterPersonId;
            // The query date is the last day of the week, weekStart plus six days, together with
            // the customer code and the person id.
            var result = await _rosterApiClient.GetCloudStaffTimesheetDuties(weekStart.AddDays(6), customer.Code, personId, cancellationToken ?? CancellationToken.None);
            // A null response becomes an empty list, so the week view can add the result without a
            // null check.
            return result?.Select(x => _dutyMapper.MapCloudStaffTimesheetAssignedDuty(x, customer.AppFeatures)).ToList() ?? new List<IRosterItem>();
        }
        #endregion

        public async Task<CommandResult<bool>> DeleteTimesheetAsync(DutyModel groupedDutyModel, CancellationToken? cancellationToken = null)
        {
            // Dispatches on the runtime type: assigned duties and non-effectives each go to their
            // own delete endpoint, and any other type returns null with no request made.
            switch (groupedDutyModel)
            {
                case AssignedDutyForPerson assignedDutyForPerson:
                    var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
                    {
                        var response = await _rosterApiClient.DeleteTimesheet(assignedDutyForPerson, cancellationToken ?? CancellationToken.None);
                        return _rosterCommandMapper.MapCommandResult(response);
                    }).ConfigureAwait(false);
                    // Null is returned when the wrapper gives no result or no data.
                    return result?.Data;
                case NonEffectiveForPerson nonEffective:
                    var nonEffectiveResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
                    {
                        var response = await _rosterApiClient.DeleteTimesheetNonEffective(nonEffective, cancellationToken ?? CancellationToken.None);
                        return _rosterCommandMapper.MapCommandResult(response);
                    }).ConfigureAwait(false);
                    return nonEffectiveResult?.Data;
                default:
                    return null;
            }
        }

        public async Task<CommandResult<bool>> AddTimesheetDutyAsync(AddTimesheetDutyDto timesheetDutyDto, CancellationToken? cancellationToken = null)
        {
            // Like the other write methods below, the API response is mapped to a CommandResult
            // inside the wrapper and its Data is returned, or null when absent.
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.AddTimesheetDuty(timesheetDutyDto, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<NonEffectiveGroup> GetUnavailabilities(CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.GetUnavailabilities(cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                return response;
            });
            // The mapper is called even when the query yields nothing, in which case it receives
            // null.
            return _timesheetsMapper.MapUnavailabilities(result?.Data);
        }

        public async Task<CommandResult<bool>> AddTimesheetUnavailabilityAsync(AddTimesheetUnavailabilityDto timesheetNonEffectiveDto, CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.AddTimesheetUnavailability(timesheetNonEffectiveDto, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<CommandResult<bool>> EditTimesheetUnavailabilityAsync(EditTimesheetUnavailabilityDto nonEffective, CancellationToken? cancellationToken)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.EditTimesheetUnavailability(nonEffective, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<List<OvertimeReason>> GetOvertimeReasons(CancellationToken? cancellationToken = null)
        {
            // Returns the API's overtime reasons directly, or null when the query produced no
            // data.
            var result = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetOvertimeReasons(cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<List<OvertimeRate>> GetOvertimeRates(int dutyAssignmentId, CancellationToken? cancellationToken = null)
        {
            // Rates are requested for one duty assignment, identified by its id.
            var result = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetOvertimeRates(dutyAssignmentId, cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);
            return result?.Data;
        }

        public async Task<List<AllowanceReason>> GetAllowanceReasons(Customer customer, CancellationToken? cancellationToken = null)
        {
            // Below the minimum version the method returns an empty list without a request; above
            // it, a failed query can still give null.
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacGetAllowanceReasonsHealthrosterVersion))
            {

                var result = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetAllowanceReasons(cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);

                return result?.Data;
            }

            return new List<AllowanceReason>();
        }

        public async Task<List<AllowanceRate>> GetAllowanceRates(int dutyAssignmentId, Customer customer, CancellationToken? cancellationToken = null)
        {
            // Uses the same version gate as allowance reasons: an empty list below the threshold,
            // and the remote result or null above it.
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacGetAllowanceRatesHealthrosterVersion))
            {

                var result = await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetWorkratesForAllowances(dutyAssignmentId, cancellationToken ?? CancellationToken.None)).ConfigureAwait(false);

                return result?.Data;
            }

            return new List<AllowanceRate>();
        }

        /// <summary>
        /// Sends only the overtime DTO; allowances go through AssignAdvancedOvertimeAndAward.
        /// </summary>
        [Obsolete("AssignAdvancedOvertimeAndAward should be used. This remains here because of backward compatibility")]
        public async Task<CommandResult<bool>> AssignAdvancedOvertimeAsync(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto, CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _rosterApiClient.AssignAdvancedOvertime(assignAdvancedOvertimeDto, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        /// <summary>
        /// Each part of the payload is sent only when it has entries and the caller marks it
        /// editable and removable; otherwise that part is null.
        /// </summary>
        public async Task<CommandResult<bool>> AssignAdvancedOvertimeAndAward(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto, IEnumerable<AllowanceDto> allowancesDtos, bool isAllowanceEditableAndRemovable, bool isOvertimeEditableAndRemovable, CancellationToken? cancellationToken = null)
        {
            var allowancesAndOvertimes = new AssignAdvancedOvertimeAndAwardDTOs()
            {
                AllowanceEntries = (allowancesDtos?.Count() ?? 0) > 0 && isAllowanceEditableAndRemovable ? allowancesDtos : null,
                OvertimeDetails = (assignAdvancedOvertimeDto.OvertimeDetails?.Count() ?? 0) > 0 && isOvertimeEditableAndRemovable ? assignAdvancedOvertimeDto.OvertimeDetails : null
            };

            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // Duty assignment, lock version, times, rest and notes go as separate arguments,
                // with the filtered allowances and overtimes as one object.
                var response = await _rosterApiClient.AssignAdvancedOvertimeAndAward(
                    assignAdvancedOvertimeDto.DutyAssignmentID,
                    (short)assignAdvancedOvertimeDto.LockVersion,
                    assignAdvancedOvertimeDto.StartDate,
                    assignAdvancedOvertimeDto.EndDate,
                    assignAdvancedOvertimeDto.RestTime,
                    assignAdvancedOvertimeDto.PlanChangeNotes,
                    allowancesAndOvertimes,
                    cancellationToken ?? CancellationToken.None);

                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);

            return result?.Data;
        }

        public bool CanShowOtherPeoplesGrade(Customer customer)
        {
            // The result is passed to the activity and staff mappers to decide whether other
            // people's grades are shown.
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumShowOtherPeoplesGradeHealthRosterVersion);
        }

        public async Task<CommandResult<bool>> EditTimesheetDutyAsync(EditTimesheetDutyDto editTimesheetDutyDto, CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // Sends the edited duty DTO and maps the response, returning null when there is no
                // data.
                var response = await _rosterApiClient.EditTimesheetDuty(editTimesheetDutyDto, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(response);
            }).ConfigureAwait(false);
            return result?.Data;
        }

        /// <summary>
        /// Rostered duties, those not added by the employee, are editable only when the
        /// HealthRoster setting is true; missing settings count as false for them.
        /// </summary>
        private bool CanEditTimesheetDuty(DutyModel dutyModel, HealthRosterSettings healthRosterSettings, Customer customer)
        {
            if (dutyModel.IsEmployeeAddedWebTimesheet == false && healthRosterSettings?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue != true)
            {
                return false;
            }

            // A finalised duty is never editable, whatever the app features.
            if (dutyModel.IsFinalised)
            {
                return false;
            }

            // Either duty editing or notes-only editing is enough, for example notes editing alone
            // still gives true.
            return customer.AppFeatures.CanEditDutyAssignment.IsEnabled || customer.AppFeatures.CanEditDutyAssignmentNotes.IsEnabled;
        }

        /// <summary>
        /// Follows the same settings and finalisation rules as editing, but needs the
        /// remove-duty-assignment feature.
        /// </summary>
        private bool CanDeleteTimesheetDuty(DutyModel dutyModel, HealthRosterSettings healthRosterSettings, Customer customer)
        {
            if (dutyModel.IsEmployeeAddedWebTimesheet == false && healthRosterSettings?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue != true)
            {
                return false;
            }

            if (dutyModel.IsFinalised)
            {
                return false;
            }

            return customer.AppFeatures.CanRemoveDutyAssignment.IsEnabled;
        }

        /// <summary>
        /// Non-effectives are blocked when fully finalised or when their unavailability is
        /// finalised; otherwise only the HealthRoster setting decides, and app features are not
        /// checked.
        /// </summary>
        private bool CanEditTimesheetNonEffective(NonEffectiveForPerson nonEffective, HealthRosterSettings healthRosterSettings)
        {
            if (nonEffective.IsFullyFinalised || nonEffective.IsFinalisedUnavailability)
            {
                return false;
            }

            return healthRosterSettings?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue == true;
        }

        /// <summary>
        /// Deleting depends on the remove-non-effective-period app feature, not on the HealthRoster
        /// setting that governs editing.
        /// </summary>
        private bool CanDeleteTimesheetNonEffective(NonEffectiveForPerson nonEffective, Customer customer)
        {
            return !nonEffective.IsFullyFinalised && !nonEffective.IsFinalisedUnavailability && customer.AppFeatures.CanRemoveNonEffectivePeriod.IsEnabled;
        }
    }
}
