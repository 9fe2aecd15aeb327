/*
 * Prepares and sends leave requests to the roster API. The queries for leave reasons and affected
 * duties run their remote call and mapping inside the query handler, which wraps the outcome in a
 * QueryResult. Submissions run inside the command handler in the same way. GetRequestLeaveInfo
 * builds the default form state locally from roster settings. SubmitLeaveRequestAsync first looks
 * up the logged-in user's person id and then picks the endpoint by leave type.
 */
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class RequestLeaveService : IRequestLeaveService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IRequestLeaveMapper _requestLeaveMapper;
        private readonly IDutyMapper _dutyMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IUserRosterService _userRosterService;

        public RequestLeaveService(IQueryHandler queryHandler,
            ICommandHandler commandHandler, IRosterApiClient rosterApiClient, IRequestLeaveMapper requestLeaveMapper, IDutyMapper dutyMapper, IRosterCommandMapper rosterCommandMapper, IUserRosterService userRosterService)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _requestLeaveMapper = requestLeaveMapper;
            _dutyMapper = dutyMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _userRosterService = userRosterService;
        }

        public async Task<QueryResult<IEnumerable<LeaveReasonModel>>> GetLeaveReasonsAsync(Customer customer, LeaveEntitlementModel entitlement, CancellationToken? cancellationToken = default)
        {
            // A null entitlement gives a result that wraps null, and the API is not called.
            if (entitlement == null)
            {
                return _queryHandler.FromResult<IEnumerable<LeaveReasonModel>>(null);
            }

            // If EntitlementId is null or not numeric, TryParse leaves entitlementId at 0, and the
            // request is still sent with 0.
            int.TryParse(entitlement.EntitlementId, out var entitlementId);

            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // The time of day is stripped from both dates, and the reason group enum is sent
                // as its integer value.
                var apiResult = await
_rosterApiClient.GetEntitlementNonEffectiveReasons(entitlementId, (int)entitlement.ReasonGroup, entitlement.StartDate.Date, entitlement.EndDate.Date, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                // If the API result or its Reasons is null, the null-conditionals pass null to the
                // mapper instead of throwing.
                return _requestLeaveMapper.MapLeaveReasons(apiResult?.GetActualResult()?.Reasons);
            }).ConfigureAwait(false);

            return result;
        }

        public async Task<QueryResult<IEnumerable<LeaveGroupedAffectedDuties>>> GetAffectedDutiesForPeriodAsync(Customer customer, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken = default)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var apiResult = await
_rosterApiClient.GetAssignedDutiesForPeriod(startDate, endDate, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);

                return _dutyMapper.MapAssignedDuties(apiResult?.GetActualResult()?.DutyAssignments, customer.AppFeatures);
            }).ConfigureAwait(false);

            if (!result.IsSuccess)
            {
                // On failure, the error is copied into a result of the grouped type, and the
                // grouping below is skipped.
                return _queryHandler.FromResult<List<DutyModel>, IEnumerable<LeaveGroupedAffectedDuties>>(result);
            }

            // Sorting by the full timestamp before grouping by calendar day keeps the days
            // ascending and the duties within each day in time order, because GroupBy keeps
            // first-seen order. For example, duties on the 2nd at 14:00, the 1st at 09:00 and the
            // 2nd at 07:00 give the groups 1st [09:00] and 2nd [07:00, 14:00]. Date holds the
            // key's culture-dependent ToString, which includes a midnight time. The query is
            // deferred until it is enumerated.
            var mappedassignedDuties = result.Data?.OrderBy(x => x.Date).GroupBy(x => x.Date.Date).Select(x =>
            {
                return new LeaveGroupedAffectedDuties(x)
                {
                    Date = x.Key.ToString()
                };
            });

            // When the mapper returned null, the caller gets a successful empty list instead of
            // null.
            if (mappedassignedDuties == null)
            {
                mappedassignedDuties = new List<LeaveGroupedAffectedDuties>();
            }

            return _queryHandler.FromResult<IEnumerable<LeaveGroupedAffectedDuties>>(mappedassignedDuties);
        }

        /// <summary>
        /// Builds the default leave form locally with no remote call: a full day, starting and
        /// ending today, with today as the earliest allowed start and no upper end limit.
        /// </summary>
        public RequestLeaveInfo GetRequestLeaveInfo(LeaveEntitlementModel entitlement, HealthRosterSettings healthRosterSettings)
        {
            // These are fallbacks of 07:00 and 23:59, used when the matching setting is blank or
            // cannot be parsed.
            var defaultStartTime = new TimeSpan(0, 7, 0, 0);
            var defaultEndTime = new TimeSpan(0, 23, 59, 0);

            // -1 marks a missing setting. Any value that is not above zero, whether configured as
            // 0, negative or missing, falls back to 7.5 hours.
            var standardDailyHrs = healthRosterSettings?.StandardDailyNonEffectiveHrs?.SettingDoubleValue ?? -1;
            // Uses the device's local date, so "today" follows the local clock.
            var today = DateTime.Now.Date;

            var requestLeaveInfo = new RequestLeaveInfo()
            {
                IsFullDay = true,
                MinimumStartDate = today,
                MaximumEndDate = DateTime.MaxValue,
                StartDate = today,
                EndDate = today,
                Note = null,
                PersonId = null,
                PostingId = entitlement?.PostingId,
                IsSingleEmployment = false,
                AffectedDuties = null,
                NonEffectiveReasonId = null,
                HoursInDay = standardDailyHrs > 0 ? standardDailyHrs : 7.5
            };

            if (!string.IsNullOrWhiteSpace(healthRosterSettings?.DefaultPersonNonEffectiveStartTime?.SettingTypeValue))
            {
                // For example, "08:30" gives 8 hours 30 minutes, while text that does not parse,
                // such as "abc", falls back to 07:00.
                var parsed = TimeSpan.TryParse(healthRosterSettings.DefaultPersonNonEffectiveStartTime ?.SettingTypeValue, out var parsedValue);
                requestLeaveInfo.StartTime = parsed ? parsedValue : defaultStartTime;
            }
            else
            {
                requestLeaveInfo.StartTime = defaultStartTime;
            }

            if (!string.IsNullOrWhiteSpace(healthRosterSettings?.DefaultPersonNonEffectiveEndTime?.SettingTypeValue))
            {
                // The end time follows the same rule as the start time, with 23:59 as its
                // fallback.
                var parsed = TimeSpan.TryParse(healthRosterSettings.DefaultPersonNonEffectiveEndTime?.SettingTypeValue, out var parsedValue);
                requestLeaveInfo.EndTime = parsed ? parsedValue : defaultEndTime;
            }
            else
            {
                requestLeaveInfo.EndTime = defaultEndTime;
            }

            return requestLeaveInfo;
        }

        public async Task<CommandResult<bool>> SubmitLeaveRequestAsync(Customer customer, RequestLeaveInfo requestLeaveInfo, LeaveType leaveType, CancellationToken? cancellationToken = default)
        {
            // The person id of the logged-in user is required; without one, a failed result is
            // returned and nothing is sent.
            var loggedInUserResult = await _userRosterService.GetUserDetailsAsync(false, customer, cancellationToken).ConfigureAwait(false);

            if (string.IsNullOrWhiteSpace(loggedInUserResult?.Data?.PersonId))
            {
                // The lookup's error message and exception are passed on; both are null if the
                // lookup itself returned null.
                return new CommandResult<bool>(loggedInUserResult?.ErrorMessage, loggedInUserResult?.Exception);
            }

            // The person id is written onto the caller's object, so it stays set after this call
            // returns.
            requestLeaveInfo.PersonId = loggedInUserResult.Data?.PersonId;

            // Annual and Study each have their own mapper and endpoint. Every other LeaveType
            // value goes to the other-leave endpoint. Each branch maps, sends and maps back inside
            // the command handler.
            var commandResult = leaveType switch
            {
                LeaveType.Annual => await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    var requestAnnualLeaveCommand = _requestLeaveMapper.MapRequestForAnnualLeaveCommand(requestLeaveInfo);
                    var apiResult = await _rosterApiClient.RequestForAnnualLeave(requestAnnualLeaveCommand, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(apiResult);
                }).ConfigureAwait(false),
                LeaveType.Study => await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    var requestStudyLeaveCommand = _requestLeaveMapper.MapRequestStudyLeaveCommand(requestLeaveInfo);
                    var apiResult = await _rosterApiClient.RequestForStudyLeave(requestStudyLeaveCommand, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(apiResult);
                }).ConfigureAwait(false),
                _ => await _commandHandler.HandleRemoteCommandAsync(async () =>
                {
                    var requestOtherLeaveCommand = _requestLeaveMapper.MapRequestOtherLeaveCommand(requestLeaveInfo);
                    var apiResult = await _rosterApiClient.RequestOtherLeave(requestOtherLeaveCommand, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                    return _rosterCommandMapper.MapCommandResult(apiResult);
                }).ConfigureAwait(false),
            };

            // The handler's Data holds the mapped CommandResult<bool>. When Data is null, the
            // outer result itself is converted into a CommandResult<bool>.
            var result = commandResult.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);

            return result;
        }
    }
}
