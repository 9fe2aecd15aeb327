/*
 * Lets a staff member look at open rosters, vacant duties and colleagues' duties, and submit or
 * remove duty requests, by calling the roster API client and turning its responses into app models
 * through the injected mappers. Most operations first ask the employee access client service
 * whether the customer's HealthRoster version meets a minimum version constant, then call either a
 * newer endpoint or an older OData endpoint. Reads run inside the query handler, which produces a
 * QueryResult, and writes run inside the command handler, which produces a CommandResult. The
 * class keeps no state beyond its injected dependencies. BuildRequestDutyCommand produces the
 * RequestDutyCommand type that SubmitDutyRequestAsync accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Roster.Services.Implementations
{
    public class RequestDutyService : IRequestDutyService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IRequestDutyMapper _requestDutyMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IDutyMapper _dutyMapper;
        private readonly IOtherStaffDutyMapper _otherStaffDutyMapper;
        private readonly IAvailableVacantShiftsMapper _availableVacantShiftsMapper;
        private readonly IRequestDutyRosterMapper _requestDutyRosterMapper;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IPersonalRosterService _personalRosterService;
        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// Every version gate in this class goes through this service, each time comparing the
        /// customer against one of the minimum-version constants below.
        /// </summary>
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        /// <summary>
        /// Minimum HealthRoster versions, one per feature, each passed as a string to
        /// CheckMinimumHealthRosterVersion. Several features share the same value but keep separate
        /// constants, so one gate can change without moving the others.
        /// </summary>
        private const string MinimumEacRequestDutyHealthrosterVersion = "11.3.3000";
        private const string MinimumEacGetVacantDutyDetailsHealthrosterVersion = "11.3.1029.14";
        private const string MinimumEacAvailableVacantDutiesHealthrosterVersion = "11.3.3000";
        private const string MinimumEacRequestDutyWeekOrLessHealthrosterVersion = "11.3.3000";
        private const string MinimumPriorityRequestHealthRosterVersion = "11.3.3026.26";
        private const string MinimumShowOtherPeoplesGradeHealthRosterVersion = "11.3.3033.1";

        /// <summary>
        /// Stores each dependency exactly as given. No argument is checked for null, so a missing
        /// dependency only shows up when a method that uses it runs.
        /// </summary>
        public RequestDutyService(IQueryHandler queryHandler,
            ICommandHandler commandHandler,
            IRosterApiClient rosterApiClient,
            IRequestDutyMapper requestDutyMapper,
            IRosterCommandMapper rosterCommandMapper,
            IDutyMapper dutyMapper,
            IOtherStaffDutyMapper otherStaffDutyMapper,
            IAvailableVacantShiftsMapper availableVacantShiftsMapper,
            IRequestDutyRosterMapper requestDutyRosterMapper,
            IHealthRosterSettingsService healthRosterSettingsService,
            IPersonalRosterService personalRosterService,
            IDateTimeService dateTimeService,
            IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _requestDutyMapper = requestDutyMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _dutyMapper = dutyMapper;
            _otherStaffDutyMapper = otherStaffDutyMapper;
            _availableVacantShiftsMapper = availableVacantShiftsMapper;
            _requestDutyRosterMapper = requestDutyRosterMapper;
            _healthRosterSettingsService = healthRosterSettingsService;
            _personalRosterService = personalRosterService;
            _dateTimeService = dateTimeService;
            _employeeAccessClientService = employeeAccessClientService;
        }

        /// <summary>
        /// Runs the remote call inside the query handler's wrapper, which turns the mapper's output
        /// into the QueryResult.
        /// </summary>
        public async Task<QueryResult<IEnumerable<GroupedRequestDutyOpenRoster>>> GetOpenRostersAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // A null cancellation token is replaced with CancellationToken.None, because the
                // API client takes a non-nullable token; the same pattern repeats in every call
                // below.
                var rosterApi = await _rosterApiClient.GetOpenRosters(cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                // If the response, its actual result or any nested level is null, the
                // null-conditional chain hands null to the mapper instead of throwing here.
                return _requestDutyRosterMapper.MapOpenRosters(rosterApi?.GetActualResult()?.OpenRosterInfoForPosting?.LoopOpenRosterInfoForPosting);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a list of week periods that contain the given dates.
        /// </summary>
        public List<RequestDutyWeekPeriod> GetWeeksForPeriod(DateTime from, DateTime to)
        {
            // The returned periods are iterated as key/value pairs: each key builds a
            // RequestDutyWeekPeriod, and its value is the sequence of dates in that week.
            var periods = _dateTimeService.GetWeekPeriodsForDateRange(from, to, true);
            // A null result from the date service is passed on as null, not as an empty list, so
            // callers must check for null.
            if (periods == null)
                return null;

            return (from weekPeriod in periods
                    select new RequestDutyWeekPeriod(weekPeriod.Key)
                    {
                        // The first and last dates of each week's sequence become its bounds. An
                        // empty sequence would give default(DateTime) for both.
                        StartDate = weekPeriod.Value.FirstOrDefault(),
                        EndDate = weekPeriod.Value.LastOrDefault()
                    }).ToList();
        }

        /// <summary>
        /// Customers on or above the request-duty minimum version get everything from the personal
        /// roster. Older versions fall back to the OData path, which fetches the duty requests
        /// separately.
        /// </summary>
        public async Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetRequestDutyRosterAsync(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacRequestDutyHealthrosterVersion))
            {
                // Only the from date is passed, so the roster is fetched for the week containing
                // it. The mapper then uses both from and to to build the result.
                var rosterItemsResult = await _personalRosterService.GetPersonalRosterForWeek(customer, from, false, false, cancellationToken).ConfigureAwait(false);

                // This path is not wrapped in HandleRemoteQueryAsync; FromResult wraps the mapper
                // output directly, and a null roster result passes null data to the mapper.
                return _queryHandler.FromResult(_requestDutyRosterMapper.MapRequestDuties(from, to, rosterItemsResult?.Data, customer.AppFeatures));
            }
            else
            {
                return await GetRequestDutyRosterAsyncOData(customer, from, to, cancellationToken);
            }
        }

        [Obsolete("Only used for OData backward compatibility")]
        private async Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetRequestDutyRosterAsyncOData(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            // The duty request task is started but not awaited yet, so it runs at the same time as
            // the personal roster call below.
            var dutyRequestsTask = _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var loopDutyRequest = await GetRequestDutiesAsync(customer, from, to, cancellationToken);

                return _dutyMapper.MapDutyRequestForPerson(loopDutyRequest);
            });

            var rosterItemsTask = _personalRosterService.GetPersonalRosterForWeek(customer, from, false, false, cancellationToken);

            // Both remote calls finish here. Awaiting each completed task afterwards only reads
            // its result.
            await Task.WhenAll(dutyRequestsTask, rosterItemsTask).ConfigureAwait(false);

            var dutyRequests = await dutyRequestsTask.ConfigureAwait(false);
            var rosterItemsResult = await rosterItemsTask.ConfigureAwait(false);

            // The OData mapper merges the two sources: roster items and duty requests from the
            // separate endpoint. Either may be null if its call produced no data.
            return _queryHandler.FromResult(_requestDutyRosterMapper.MapRequestDutiesOData(from, to, rosterItemsResult?.Data, dutyRequests?.Data, customer.AppFeatures));
        }

        [Obsolete("Only used for OData backward compatibility")]
        private async Task<IList<LoopDutyRequest>> GetRequestDutiesAsync(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            // Fetches duty requests for the from–to range through the OData endpoint. A null at
            // any level of the response gives a null list.
            var dutyRequestResult = await _rosterApiClient.GetRequestDutiesForWeekOrLessOData(from, to, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

            return dutyRequestResult?.GetActualResult()?.DutyRequests?.LoopDutyRequest;
        }

        /// <summary>
        /// The newer path queries period information by the from and to dates and passes the raw
        /// response to the mapper. The older path queries by rosterReferenceId and unwraps
        /// GetActualResult first. So rosterReferenceId only matters for older versions, and the
        /// dates only for newer ones.
        /// </summary>
        public async Task<QueryResult<RequestDutyRosterPeriodInformation>> GetPeriodInfoAsync(Customer customer, int rosterReferenceId, DateTime periodFromDate, DateTime periodToDate, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacRequestDutyHealthrosterVersion))
            {
                return await _queryHandler.HandleRemoteQueryAsync(async () =>
                {
                    var periodInfo = await _rosterApiClient.GetRosterPeriodInfo(periodFromDate, periodToDate, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                    return _requestDutyRosterMapper.MapPeriodInfo(periodInfo);
                }).ConfigureAwait(false);
            }
            else
            {
                return await _queryHandler.HandleRemoteQueryAsync(async () =>
                {
                    var periodInfo = await _rosterApiClient.GetRosterPeriodInfo(rosterReferenceId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                    return _requestDutyRosterMapper.MapPeriodInfo(periodInfo?.GetActualResult());
                }).ConfigureAwait(false);
            }
        }

        public async Task<QueryResult<List<GroupedPeriodAvailableDuties>>> GetAvailableDutiesAsync(Customer customer, DateTime on, string postingId, CancellationToken? cancellationToken = null)
        {
            int.TryParse(postingId, out var postingIdInt);

            var availableDutiesResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // on.Date drops the time of day before the query, so any time on the same day
                // gives the same duties.
                var availableDuties = await GetAvailableDutiesFromClient(customer, on.Date, postingId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return _availableVacantShiftsMapper.MapAvailableDuties(availableDuties, customer.AppFeatures);
            }).ConfigureAwait(false);

            // On failure or null data, FromResult with explicit type arguments converts the
            // ungrouped result into the grouped return type.
            if (!availableDutiesResult.IsSuccess || availableDutiesResult.Data == null)
                return _queryHandler.FromResult<IEnumerable<AvailableDutyModel>, List<GroupedPeriodAvailableDuties>>(availableDutiesResult);

            // Duties are sorted by planned start, then by requirement name descending, and grouped
            // by requirement name. GroupBy keeps the order in which keys first appear. For
            // example, A (08:00, Ward 1), B (09:00, Ward 2) and C (10:00, Ward 1) give the groups
            // Ward 1 [A, C] and Ward 2 [B]. Each group's Date is the on argument, including its
            // time.
            var data = availableDutiesResult.Data?.OrderBy(x => x?.PlannedStart).ThenByDescending(x => x?.RequirementName)
                .GroupBy(x => x?.RequirementName, (key, x) => new GroupedPeriodAvailableDuties(x) { Title = key, Date = on }).ToList();

            return _queryHandler.FromResult(data);
        }

        /// <summary>
        /// The newer endpoint returns its duty list directly. The OData response must be unwrapped
        /// through GetActualResult and two nested collections, and a null at any level yields null.
        /// </summary>
        private async Task<IEnumerable<LoopAvailableVacantDuty>> GetAvailableDutiesFromClient(Customer customer, DateTime on, string postingId, CancellationToken? cancellationToken = null)
        {
            if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacAvailableVacantDutiesHealthrosterVersion))
            {
                var availableDutiesResult = await _rosterApiClient.GetAvailableDuties(on.Date, postingId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return availableDutiesResult?.AvailableVacantDuties;
            }
            else
            {
                var availableDutiesResult = await _rosterApiClient.GetAvailableDutiesOData(on.Date, postingId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return availableDutiesResult?.GetActualResult()?.LoopAvailableVacantDutys?.LoopAvailableVacantDuty;
            }
        }

        public async Task<QueryResult<AvailableDutyModel>> GetAvailableDutyDetailsAsync(Customer customer, AvailableDutyModel availableDuty, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // If DutyId does not parse, dutyIdInt stays 0 and is still sent to the API.
                int.TryParse(availableDuty.DutyId, out var dutyIdInt);

                VacantDutyDetails vacantDutyDetails;

                // This gate uses its own minimum version, separate from the other request-duty
                // features.
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacGetVacantDutyDetailsHealthrosterVersion))
                {
                    vacantDutyDetails = await _rosterApiClient.GetVacantDutyDetails(dutyIdInt, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                }
                else
                {
                    var vacantDutyDetailsResult = await _rosterApiClient.GetVacantDutyDetailsOData(dutyIdInt, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                    vacantDutyDetails = vacantDutyDetailsResult?.GetActualResult();
                }

                // The mapper gets both the fetched details and the duty the caller already holds,
                // so the result is built from the two together.
                return _availableVacantShiftsMapper.MapAvailableDutyDetails(vacantDutyDetails, availableDuty, customer.AppFeatures);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<GroupedPeriodOtherStaffDuties>>> GetOtherStaffDutiesAsync(Customer customer, DateTime on, string postingId, CancellationToken? cancellationToken = null)
        {
            // Read once before the remote call, then passed to the mapper on both branches.
            var canShowOtherPeoplesGrade = CanShowOtherPeoplesGrade(customer);

            var otherStaffDutiesResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacRequestDutyHealthrosterVersion))
                {
                    // The newer endpoint receives on with its time of day, while the OData branch
                    // below passes on.Date.
                    var otherStaffDuties = await _rosterApiClient.GetOtherStaffDuties(on, postingId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                    return _otherStaffDutyMapper.MapOtherStaffDuties(otherStaffDuties, customer.AppFeatures, canShowOtherPeoplesGrade);
                }
                else
                {
                    var otherStaffDutiesODataResult = await _rosterApiClient.GetOtherStaffDutiesOData(on.Date, postingId, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                    return _otherStaffDutyMapper.MapOtherStaffDuties(otherStaffDutiesODataResult?.GetActualResult()?.LoopOtherStaffDutys.ToList(), customer.AppFeatures, canShowOtherPeoplesGrade);
                }

            }).ConfigureAwait(false);

            if (!otherStaffDutiesResult.IsSuccess || otherStaffDutiesResult.Data == null)
                return _queryHandler.FromResult<IEnumerable<OtherStaffDutyModel>, List<GroupedPeriodOtherStaffDuties>>(otherStaffDutiesResult);

            // The group key is TeamName, or RequirementName when TeamName is null or whitespace.
            // Groups are ordered by that key descending, and items within a group by requirement
            // name ascending. For example, duties in team Alpha plus one with a blank team and
            // requirement Bay give the groups Bay first, then Alpha.
            var data = otherStaffDutiesResult.Data?.OrderByDescending(x => string.IsNullOrWhiteSpace(x?.TeamName) ? x?.RequirementName : x.TeamName)
                .ThenBy(x => x?.RequirementName).GroupBy(x => string.IsNullOrWhiteSpace(x?.TeamName) ? x?.RequirementName : x.TeamName,
                    (key, x) => new GroupedPeriodOtherStaffDuties(x) { Title = key, Date = on })
                .ToList();

            return _queryHandler.FromResult(data);
        }

        /// <summary>
        /// Returns true only when the customer's CanEditRequestTimes feature is enabled and the
        /// AllowRequestsOverRosterDemand setting is true. A null customer, feature or setting
        /// counts as false.
        /// </summary>
        public async Task<bool> CanEditRequestTimesAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            var isEacEnabled = customer?.AppFeatures?.CanEditRequestTimes?.IsEnabled == true;

            // The settings are fetched even when the feature flag is already false.
            var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer, false, cancellationToken).ConfigureAwait(false);

            var allowRequestsOverRosterDemand = isEacEnabled && healthRosterSettingsResult?.Data?.AllowRequestsOverRosterDemand?.SettingBoolValue == true;

            return allowRequestsOverRosterDemand;
        }

        public async Task<CommandResult<bool>> SubmitDutyRequestAsync(Customer customer, RequestDutyCommand requestDutyCommand, CancellationToken? cancellationToken = null)
        {
            var requestResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                RosterApiCommandResult rosterApiResult;

                // Newer versions send the RequestDutyCommand as it is. Older versions first map it
                // to a DTO and call the overload that takes the DTO. Both branches produce a
                // RosterApiCommandResult for the same result mapper.
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacRequestDutyHealthrosterVersion))
                {
                    rosterApiResult = await _rosterApiClient.RequestDuty(requestDutyCommand, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                }
                else
                {
                    var requestDutyCommandDto = _requestDutyMapper.MapDutyRequestCommand(requestDutyCommand);

                    rosterApiResult = await _rosterApiClient.RequestDuty(requestDutyCommandDto, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);
                }

                return _rosterCommandMapper.MapCommandResult(rosterApiResult);
            }).ConfigureAwait(false);

            // The wrapper's Data is itself a CommandResult<bool>. When it is null, the wrapper is
            // converted into a CommandResult<bool> through FromResult.
            return requestResult.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(requestResult);
        }

        /// <summary>
        /// Follows the same command pattern as SubmitDutyRequestAsync but with no version gate: the
        /// duty id is mapped to a remove-request DTO and sent.
        /// </summary>
        public async Task<CommandResult<bool>> RemoveDutyRequestAsync(Customer customer, string dutyId, CancellationToken? cancellationToken = null)
        {
            var requestResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var removeDutyRequestCommandDto = _requestDutyMapper.MapRemoveDutyRequestCommand(dutyId);

                var rosterApiResult = await _rosterApiClient.RemoveDutyRequest(removeDutyRequestCommandDto, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(rosterApiResult);
            }).ConfigureAwait(false);

            return requestResult.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(requestResult);
        }

        /// <summary>
        /// Identical in shape to RemoveDutyRequestAsync, but it targets the assignment request
        /// through its own mapper method and API call.
        /// </summary>
        public async Task<CommandResult<bool>> RemoveDutyAssignmentRequestAsync(Customer customer, string dutyId, CancellationToken? cancellationToken = null)
        {
            var requestResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var removeDutyAssignmentRequestCommandDto = _requestDutyMapper.MapRemoveDutyAssignmentRequestCommand(dutyId);

                var rosterApiResult = await _rosterApiClient.RemoveDutyAssignmentRequest(removeDutyAssignmentRequestCommandDto, cancellationToken ?? CancellationToken.None).ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(rosterApiResult);
            }).ConfigureAwait(false);

            return requestResult.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(requestResult);
        }

        /// <summary>
        /// Combines the confirmed date with the requested times and the duty's planned times.
        /// TimeSpan.Parse throws if PlannedStart or PlannedEnd is null or not a valid time.
        /// </summary>
        public RequestDutyCommand BuildRequestDutyCommand(ConfirmRequestDutyModel confirmDutyRequest, AvailableDutyModel availableDuty, RequestDutyRosterInformation requestDutyRosterInformation)
        {
            var startDateTime = confirmDutyRequest.Date.Date.Add(confirmDutyRequest.StartTime);
            var endDateTime = confirmDutyRequest.Date.Date.Add(confirmDutyRequest.EndTime);
            var plannedEndDateTime = confirmDutyRequest.Date.Date.Add(TimeSpan.Parse(availableDuty.PlannedEnd));

            // Handle endDate overlap
            if (confirmDutyRequest.StartTime >= confirmDutyRequest.EndTime)
            {
                endDateTime = confirmDutyRequest.Date.Date.Add(confirmDutyRequest.EndTime).AddDays(1);
                // The planned end moves to the next day based on the requested times, not the
                // planned ones. The planned start is never moved.
                plannedEndDateTime = confirmDutyRequest.Date.Date.Add(TimeSpan.Parse(availableDuty.PlannedEnd)).AddDays(1);
            }

            var requestDutyCommand = new RequestDutyCommand
            {
                DutyId = availableDuty.DutyId,
                PostingId = requestDutyRosterInformation.PostingId,
                RequirementId = availableDuty.DutyRequirementId,
                RosterLocationId = availableDuty.LocationId,
                Comments = confirmDutyRequest.Note,
                StartDateTime = startDateTime,
                EndDateTime = endDateTime,
                PlannedStartDateTime = confirmDutyRequest.Date.Date.Add(TimeSpan.Parse(availableDuty.PlannedStart)),
                PlannedEndDateTime = plannedEndDateTime,
                PlannedWorkTime = availableDuty.PlannedWorkTime,
                IsPriority = confirmDutyRequest.IsPriority,
            };

            // Combined-shift fields are set only when the shift type is Combined and
            // SlaveDutyRequirementId parses to a positive integer. The original string is sent,
            // not the parsed number.
            var isIntConverted = int.TryParse(availableDuty.SlaveDutyRequirementId, out var slaveDutyRequirementId);

            if (availableDuty.ShiftType == ShiftType.Combined && isIntConverted && slaveDutyRequirementId > 0)
            {
                requestDutyCommand.CombinedShiftId = availableDuty.ShiftId;
                requestDutyCommand.SlaveRequirementId = availableDuty.SlaveDutyRequirementId;
            }

            return requestDutyCommand;
        }

        /// <summary>
        /// The priority request toggle appears only when the customer meets its own minimum
        /// version.
        /// </summary>
        public bool CanShowPriorityRequestToggle(Customer customer)
        {
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumPriorityRequestHealthRosterVersion);
        }

        /// <summary>
        /// Also read by GetOtherStaffDutiesAsync, which passes the flag to the other-staff mapper.
        /// </summary>
        public bool CanShowOtherPeoplesGrade(Customer customer)
        {
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumShowOtherPeoplesGradeHealthRosterVersion);
        }
    }
}
