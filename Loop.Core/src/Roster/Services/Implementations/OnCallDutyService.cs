/*
 * Reads a customer's on-call duties and call-outs through the roster API client, turns the replies
 * into app models with the injected mappers, and routes most calls through the query and command
 * handlers so remote failures come back as results. Several reads and writes first ask the
 * employee access service whether the customer's roster server meets a minimum version, then
 * choose between a newer endpoint and an older one. Month views start one 7-day fetch per week
 * start in the month, run them concurrently, merge them, and group the duties by date. The week
 * view builds one row per call-out for each of seven days, plus a placeholder row for each empty
 * day.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    using Loop.Core.Utilities;
    public class OnCallDutyService : IOnCallDutyService
    {
        /// <summary>
        /// Each of these three minimums gates one feature on its own: fetching on-call duties,
        /// assigning call-outs, and reading call-out times. Each can be raised separately even
        /// though they currently hold the same value.
        /// </summary>
        private const string MinimumEacOnCallDutiesHealthrosterVersion = "11.3.3027";
        private const string MinimumEacAssignCalloutsHealthrosterVersion = "11.3.3027";
        private const string MinimumEacCallOutTimesHealthrosterVersion = "11.3.3027";

        public int MaximumCallOutsToAdd { get; set; } = 10;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly ICallOutMapper _callOutMapper;
        private readonly IOnCallDutyMapper _onCallDutyMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IDateTimeService _dateTimeService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        private readonly IAssignedStaffMapper _assignedStaffMapper;

        public OnCallDutyService(
            IQueryHandler queryHandler,
            ICommandHandler commandHandler,
            IRosterApiClient rosterApiClient,
            ICallOutMapper callOutMapper,
            IOnCallDutyMapper onCallDutyMapper,
            IRosterCommandMapper rosterCommandMapper,
            IDateTimeService dateTimeService,
            IHealthRosterSettingsService healthRosterSettingsService,
            IEmployeeAccessClientService employeeAccessClientService,
            IAssignedStaffMapper assignedStaffMapper)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _callOutMapper = callOutMapper;
            _onCallDutyMapper = onCallDutyMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _dateTimeService = dateTimeService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _employeeAccessClientService = employeeAccessClientService;
            _assignedStaffMapper = assignedStaffMapper;
        }

        /// <summary>
        /// Uses the caller's settings when given and fetches them only when null. Any missing link
        /// (no result, no data, no setting) gives false, so the default rate and reason apply only
        /// when the setting is explicitly true.
        /// </summary>
        public async Task<bool> UseDefaultRateAndReasonAsync(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null)
        {
            if (healthRosterSettings == null)
            {
                var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, cancellationToken: cancellationToken).ConfigureAwait(false);
                healthRosterSettings = healthRosterSettingsResult?.Data;
            }

            return healthRosterSettings?.UseDefaultCallOutRateAndReason?.SettingBoolValue == true;
        }

        /// <summary>
        /// Same lookup as the rate and reason check, but it reads the setting that makes each
        /// call-out its own duty assignment. Missing settings give false.
        /// </summary>
        public async Task<bool> EnableCalloutsAsIndividualDuties(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null)
        {
            if (healthRosterSettings == null)
            {
                var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, cancellationToken: cancellationToken).ConfigureAwait(false);
                healthRosterSettings = healthRosterSettingsResult?.Data;
            }

            return healthRosterSettings?.EnableCallOutsAsIndividualDutyAssignment?.SettingBoolValue == true;
        }

        /// <summary>
        /// Same lookup pattern; false unless the setting allowing call-outs to be assigned in the
        /// future is explicitly true.
        /// </summary>
        public async Task<bool> EnableAssigningCallOutsInFuture(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null)
        {
            if (healthRosterSettings == null)
            {
                var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, cancellationToken: cancellationToken).ConfigureAwait(false);
                healthRosterSettings = healthRosterSettingsResult?.Data;
            }

            return healthRosterSettings?.AllowCallOutToBeAssignedInFuture?.SettingBoolValue == true;
        }

        /// <summary>
        /// Builds flat list rows for one month, with a header flag on the first row of each date.
        /// </summary>
        public async Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetGroupedDutiesForOnCallsAsync(Customer customer, int month, int year, CancellationToken? cancellationToken = null)
        {
            // The weekly fetches can run past the month's end, so the Where below removes
            // spill-over days from the next month. It also drops any duty that starts after
            // today's local date.
            var onCallDuties = await GetOnCallDutiesForMonthAsync(customer, month, year).ConfigureAwait(false);

            // Sorting by StartDate descending before DistinctBy keeps the latest-starting copy of
            // each duty assignment. GroupBy then keeps dates in the order they first appear, so
            // the newest dates come first.
            var onCallDutiesGrouped = onCallDuties?
                .Where(x => x.Date.Month == month && x.StartDate.Date <= DateTime.Now.Date)
                .OrderByDescending(x => x?.StartDate)
                .DistinctBy(x => x.DutyAssignmentId)
                .GroupBy(x => x?.Date)
                .SelectMany(x =>
                {
                    var list = new List<GroupedDutyModel>();
                    var elementCount = x?.Count() ?? 0;

                    // Produces one row per duty in the date group; only row 0 shows the header,
                    // and footers are never shown.
                    for (var i = 0; i < elementCount; i++)
                    {
                        var element = x?.ElementAtOrDefault(i);
                        var week = _dateTimeService.GetWeekOfYear(element?.Date ?? DateTime.MinValue);

                        list.Add(new GroupedDutyModel
                        {
                            RosterItem = element,
                            IsRosterItemVisible = element != null,
                            IsHeaderVisible = i == 0,
                            IsFooterVisible = false,
                            Title = element?.Date.ToString(),
                            SubTitle = week.ToString(),
                            WeekOfYear = week,
                            Date = element?.Date ?? DateTime.MinValue
                        });
                    }

                    return list;
                }).ToList();

            return _queryHandler.FromResult<IEnumerable<GroupedDutyModel>>(onCallDutiesGrouped);
        }
        /// <summary>
        /// Unlike the flat version, this keeps future duties of the month and sorts by Date rather
        /// than StartDate. It yields one GroupedOnCallDuty per date, labelled with the first duty's
        /// formatted date and its week of year.
        /// </summary>
        public async Task<QueryResult<IEnumerable<GroupedOnCallDuty>>> GetGroupedOnCallDutiesAsync(Customer customer, int month, int year, CancellationToken? cancellationToken = null)
        {
            var onCallDutiesGrouped = (await GetOnCallDutiesForMonthAsync(customer, month, year).ConfigureAwait(false))
                .Where(x => x.Date.Month == month)
                .OrderByDescending(x => x?.Date)
                .DistinctBy(x => x.DutyAssignmentId)
                .GroupBy(x => x?.Date)
                .Select(x =>
                {
                    var duties = x?.Select(d => d).ToList() ?? new List<OnCallDuty>();
                    var firstDuty = duties.FirstOrDefault();

                    return new GroupedOnCallDuty(duties)
                    {
                        Date = firstDuty?.DateFormatted,
                        Week = _dateTimeService.GetWeekOfYear(firstDuty?.Date ?? DateTime.MinValue)
                    };
                })
                .ToList();

            return _queryHandler.FromResult<IEnumerable<GroupedOnCallDuty>>(onCallDutiesGrouped);
        }

        /// <summary>
        /// Wraps the fetch and mapping in the query handler, so the caller receives a QueryResult.
        /// Mapping takes the customer's app features into account.
        /// </summary>
        public async Task<QueryResult<IEnumerable<OnCallDuty>>> GetOnCallDutiesAsync(Customer customer, DateTime from, CancellationToken? cancellationToken = null, bool calloutAsIndividualDuty = false)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var onCallDutyResults = await GetOnCallDutiesFromClientAsync(customer, from, cancellationToken, calloutAsIndividualDuty);
                return _onCallDutyMapper.MapOnCallDuties(onCallDutyResults, customer.AppFeatures);
            })
                .ConfigureAwait(false);
        }

        /// <summary>
        /// On newer servers it asks for the window from `from` to seven days later and passes the
        /// individual-duty flag. On older servers only `from` is sent, the flag is not used, and
        /// each returned item is converted with InitialiseOnCallDutyDto.
        /// </summary>
        private async Task<IEnumerable<OnCallDutyDto>> GetOnCallDutiesFromClientAsync(Customer customer, DateTime from, CancellationToken? cancellationToken = null, bool calloutAsIndividualDuty = false)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacOnCallDutiesHealthrosterVersion))
            {
                var toDate = from.AddDays(7);
                return await _rosterApiClient.GetOnCallDuties(from, toDate, cancellationToken.GetValueOrDefault(), calloutAsIndividualDuty).ConfigureAwait(false);
            }

            var result = await _rosterApiClient.GetOnCallDuties(from, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            return (result?.GetActualResult()).OnCallDuties.Select(x => x.InitialiseOnCallDutyDto());
        }

        /// <summary>
        /// Returns rows for the seven days from `from` to `from` plus 6, in the order of the week
        /// periods and their days. A day with no call-outs still produces one row whose RosterItem
        /// is null, so every day gets a header.
        /// </summary>
        public async Task<List<GroupedDutyModel>> GetGroupedCallOuts(Customer customer, DateTime from, bool calloutAsIndividualDuty, bool assignCallOutInFutureSetting, CancellationToken? cancellationToken = null)
        {
            var result = new List<GroupedDutyModel>();

            var weekPeriods = _dateTimeService.GetWeekPeriodsForDateRange(from, from.AddDays(6));
            var callOuts = await GetCallOuts(customer, from, calloutAsIndividualDuty, cancellationToken.GetValueOrDefault());

            foreach (var weekPeriod in weekPeriods)
            {
                foreach (var day in weekPeriod.Value)
                {
                    // Starts at 1 so an empty day yields a single placeholder row. For example, a
                    // day with two call-outs yields two rows, and only the first has
                    // IsHeaderVisible set.
                    var itemCount = 1;
                    var groupedCallOuts = callOuts.Where(x => x.StartDate.Date == day.Date).ToList();

                    if (groupedCallOuts.Any())
                    {
                        itemCount = groupedCallOuts.Count();
                        // Call-outs within a day are de-duplicated by Id and shown earliest start
                        // first.
                        groupedCallOuts = groupedCallOuts.DistinctBy(x => x.Id).OrderBy(x => x?.StartDate).ToList();
                    }

                    for (var i = 0; i < itemCount; i++)
                    {
                        var callout = groupedCallOuts.ElementAtOrDefault(i);
                        // For placeholder rows with no call-out, the week number comes from
                        // the day. Title and Date also use the day.
                        var week = _dateTimeService.GetWeekOfYear(callout?.Date ?? day);

                        // Title and Date come from the day, not the call-out, so all rows of one
                        // day share the same header values.
                        result.Add(new GroupedDutyModel
                        {
                            RosterItem = callout,
                            IsRosterItemVisible = callout != null,
                            IsHeaderVisible = i == 0,
                            IsFooterVisible = false,
                            IsAssignmentInFutureEnabled = GetIsAssignmentInFutureEnabled(day, assignCallOutInFutureSetting),
                            Title = day.ToString(),
                            SubTitle = week.ToString(),
                            WeekOfYear = week,
                            Date = day
                        });
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Fetches on-call duties from `from` and maps each one to a CallOut holding only its
        /// initial details. A null result or null data gives an empty list, not an error.
        /// </summary>
        private async Task<List<CallOut>> GetCallOuts(Customer customer, DateTime from, bool calloutAsIndividualDuty, CancellationToken cancellationToken)
        {
            var callOuts = new List<CallOut>();
            var onCallDuties = new List<OnCallDuty>();
            var onCallDutyResult = await GetOnCallDutiesAsync(customer, from, cancellationToken, calloutAsIndividualDuty).ConfigureAwait(false);

            if (onCallDutyResult != null && onCallDutyResult.Data != null)
            {
                onCallDuties.AddRange(onCallDutyResult.Data);
            }

            foreach (var onCallDuty in onCallDuties)
            {
                var callOut = _callOutMapper.MapCallOutInitialDetails(onCallDuty);
                callOuts.Add(callOut);
            }

            return callOuts;
        }

        /// <summary>
        /// Adds the fuller details to a call-out that was already loaded. A null call-out is
        /// returned as null, and a null detail reply leaves it unchanged.
        /// </summary>
        public async Task<CallOut> GetCallOutAdditionalInformationAsync(Customer customer, CallOut callOut, CancellationToken? cancellationToken = null)
        {
            if (callOut != null)
            {
                var callOutResult = await _rosterApiClient.GetPersonalRosterAssignedDutyDetails(callOut.Id, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                if (callOutResult != null)
                {
                    callOut = _callOutMapper.MapCallOutAdditionalDetails(callOut, callOutResult);

                    // Always passes true for canShowOtherPeoplesGrade, so grades of other assigned
                    // staff are shown for call-outs.
                    var result = await GetAlsoAssignedDutyAssignments(customer, callOut, true, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                    // The staff lists are replaced only when the lookup succeeds and returns at
                    // least one person. Otherwise any staff already on the call-out stays as it
                    // was.
                    if (result.IsSuccess)
                    {
                        if (result.Data?.Any() == true)
                        {
                            callOut.AssignedStaff = new System.Collections.ObjectModel.ObservableCollection<DutyResourceModel>(result.Data);
                            // Both properties point to the same collection instance, so a change
                            // made through one is seen through the other.
                            callOut.ResourcesForDuty = callOut.AssignedStaff;
                        }
                    }
                }
            }

            return callOut;
        }

        /// <summary>
        /// The client returns a sequence of type lists, which are flattened into one list. A null
        /// reply gives an empty list.
        /// </summary>
        public async Task<IEnumerable<CallOutType>> GetCallOutTypesAsync(int postingId, DateTime from, int duration, CancellationToken? cancellationToken)
        {
            var callOutTypes = new List<CallOutType>();
            var response = await _rosterApiClient.GetCallOutTypes(postingId, from, duration, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            if (response != null)
            {
                foreach (var item in response)
                {
                    callOutTypes.AddRange(item);
                }
            }

            return callOutTypes;
        }

        /// <summary>
        /// True when the setting allows future assignment, or when the day is not later than the
        /// current local time. For example, with the setting off, today's midnight is before now
        /// and gives true, while tomorrow's midnight gives false.
        /// </summary>
        private static bool GetIsAssignmentInFutureEnabled(DateTime date, bool assignCallOutInFutureSetting)
            => assignCallOutInFutureSetting || date <= DateTime.Now;

        /// <summary>
        /// Looks up the other staff assigned to the same duty and maps them, with grades shown only
        /// when the caller allows it.
        /// </summary>
        public async Task<QueryResult<List<DutyResourceModel>>> GetAlsoAssignedDutyAssignments(Customer customer, IRosterItem rosterItem, bool canShowOtherPeoplesGrade, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // If the item or its Id is null or not numeric, TryParse leaves onCallDutyId at 0,
                // and the request is still sent with 0.
                int.TryParse(rosterItem?.Id, out var onCallDutyId);
                var resourceForDutyResponse = await _rosterApiClient.GetAlsoAssignedDutyAssignments(onCallDutyId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _assignedStaffMapper.MapAssignedStaff(rosterItem, resourceForDutyResponse?.GetActualResult(), customer.AppFeatures, canShowOtherPeoplesGrade);
            })
            .ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the add through the command handler and maps the API result to a
        /// CommandResult&lt;bool&gt;. The nullable token is passed to the client unchanged.
        /// </summary>
        public async Task<CommandResult> AddCallOutDutyAssignment(CallOutDto callOut, CancellationToken? cancellationToken)
        {
            var response = await _commandHandler.HandleRemoteCommandAsync<CommandResult<bool>>(async () =>
            {
                var result = await _rosterApiClient.AddCallOutDutyAssignment(callOut, cancellationToken).ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            // A null handler response gives FromResult a null argument instead of throwing here.
            return _commandHandler.FromResult(response?.Data);
        }

        /// <summary>
        /// lockVersion is sent along with the id so the server can check it against the stored duty
        /// before deleting.
        /// </summary>
        public async Task<CommandResult> DeleteCallOutDutyAssignment(int dutyID, short lockVersion, CancellationToken? cancellationToken = null)
        {
            var response = await _commandHandler.HandleRemoteCommandAsync<CommandResult<bool>>(async () =>
            {
                var result = await _rosterApiClient.DeleteCallOutDutyAssignment(dutyID, lockVersion, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return _commandHandler.FromResult(response?.Data);
        }

        /// <summary>
        /// Returns the call-out times recorded against one duty assignment, wrapped as a query
        /// result.
        /// </summary>
        public async Task<QueryResult<IEnumerable<CallOutTime>>> GetCallOutTimesAsync(Customer customer, int assignmentId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var result = await GetCallOutTimesFromClientAsync(customer, assignmentId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return _onCallDutyMapper.MapCallOutTimes(result);
            })
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Newer servers use the direct call-outs endpoint. Older ones use the OData endpoint,
        /// whose wrapped reply is unwrapped with GetActualResult, and a null reply gives null.
        /// </summary>
        private async Task<LoopOnCallDutyAssignmentCallouts> GetCallOutTimesFromClientAsync(Customer customer, int assignmentId, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacCallOutTimesHealthrosterVersion))
            {
                return await _rosterApiClient.GetOnCallDutyAssignmentCallOuts(assignmentId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            }

            var result = await _rosterApiClient.GetOnCallDutyAssignmentCallOutsOData(assignmentId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            return result?.GetActualResult();
        }

        /// <summary>
        /// Saves the given call-out times against the duty assignment and reports success or
        /// failure as a CommandResult.
        /// </summary>
        public async Task<CommandResult> SaveCallOutAsync(Customer customer, List<CallOutTime> callOut, string dutyAssignmentId, CancellationToken? cancellationToken = null)
        {
            var response = await _commandHandler.HandleRemoteCommandAsync<CommandResult<bool>>(async () =>
            {
                var result = await AssignCalloutsInClient(customer, callOut, dutyAssignmentId).ConfigureAwait(false);
                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return _commandHandler.FromResult(response?.Data);
        }

        /// <summary>
        /// On newer servers the times are mapped to call-out DTOs and sent with the assignment id
        /// as separate arguments. On older servers the id and times are packed into one command
        /// DTO.
        /// </summary>
        private async Task<RosterApiCommandResult> AssignCalloutsInClient(Customer customer, List<CallOutTime> callOut, string dutyAssignmentId, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAssignCalloutsHealthrosterVersion))
            {
                var calloutsDtos = _onCallDutyMapper.MapCallOutDto(callOut);
                return await _rosterApiClient.AssignCallOuts(dutyAssignmentId, 0, calloutsDtos, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
            }

            var assignCalloutsCommandDto = _onCallDutyMapper.MapCallOut(callOut, dutyAssignmentId);
            return await _rosterApiClient.AssignCallOuts(assignCalloutsCommandDto, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends null as the first lookup argument and looks up by duty assignment id only. Only
        /// the first entry of the reply's value list is mapped, and an empty or missing list passes
        /// null to the mapper.
        /// </summary>
        public async Task<QueryResult<RatesReasons>> GetRatesAndReasonsAsync(Customer customer, string dutyAssignmentId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var ratesReasonsResponse = await _rosterApiClient.GetCallOutRatesAndReasonsAsync(null, dutyAssignmentId, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                var callOutRates = _callOutMapper.MapRatesReasons(ratesReasonsResponse?.value?.FirstOrDefault());
                return callOutRates;
            })
            .ConfigureAwait(false);
        }

        /// <summary>
        /// Starts on the 1st of the month and adds a fetch for every 7-day step still inside the
        /// month. For example, a 31-day month fetches from the 1st, 8th, 15th, 22nd and 29th, which
        /// is five requests; a 28-day February stops after the 22nd. A month outside 1 to 12 makes
        /// the DateTime constructor throw.
        /// </summary>
        private async Task<IEnumerable<OnCallDuty>> GetOnCallDutiesForMonthAsync(Customer customer, int month, int year, CancellationToken? cancellationToken = null)
        {
            var result = new List<OnCallDuty>();

            var getOnCallDutiesTasks = new List<Task<QueryResult<IEnumerable<OnCallDuty>>>>();
            var endDateTime = new DateTime(year, month, 1);
            while (endDateTime.Month == month)
            {
                getOnCallDutiesTasks.Add(GetOnCallDutiesAsync(customer, endDateTime, cancellationToken));
                endDateTime = endDateTime.AddDays(7);
            }

            // The fetches run concurrently. Awaiting each task afterwards only reads an already
            // finished result, and it keeps the results in week order.
            await Task.WhenAll(getOnCallDutiesTasks).ConfigureAwait(false);

            foreach (var getOnCallDutiesTaskFinished in getOnCallDutiesTasks)
            {
                var onCallDutiesAsyncResult = await getOnCallDutiesTaskFinished.ConfigureAwait(false);
                // Weeks with no result or null data are skipped, so a month with no data gives an
                // empty list.
                if (onCallDutiesAsyncResult?.Data != null)
                {
                    result.AddRange(onCallDutiesAsyncResult.Data ?? new List<OnCallDuty>());
                }
            }

            return result;
        }

        /// <summary>
        /// The edit goes through the query handler, so the caller gets the inner
        /// CommandResult&lt;bool&gt;, or null when the handler response is null.
        /// </summary>
        public async Task<CommandResult<bool>> EditCallOutAsync(EditCallOutDto editCallOutDto, CancellationToken? cancellationToken = null)
        {
            var response = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var result = await _rosterApiClient.EditCallOut(editCallOutDto, cancellationToken.GetValueOrDefault());
                return _rosterCommandMapper.MapCommandResult(result);
            })
            .ConfigureAwait(false);

            return response?.Data;
        }
    }
}
