/*
 * Fetches, filters and changes cloud staff duties, organisations, preferences and opt-in state
 * through the roster API, with every call made over injected clients. Queries are passed as
 * delegates to the query handler's HandleRemoteQueryAsync, and most of them hand the result's Data
 * back through FromResult. Commands go through the command handler, with mappers building request
 * DTOs before the call and, in a few cases, turning responses into CommandResult<bool>. Duty
 * retrieval maps the raw page using the customer's features and the caller's grades, then runs it
 * through FilterCloudStaffDuties in memory. Most command methods fall back to a new, empty
 * response object when the handler gives back no data, so callers do not receive null from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.Grades;
using BankDuty = Loop.Core.Roster.Models.BankDuties.BankDuty;
using BankDutyFilterOption = Loop.Core.Roster.Models.BankDuties.BankDutyFilterOption;
using UserPreferencesDto = Loop.Core.Roster.Dto.BankDuties.UserPreferencesDto;
using GradeType = Loop.Core.Roster.Models.Grades.GradeType;

namespace Loop.Core.Roster.Services.Implementations
{
    public class CloudStaffService : ICloudStaffService
    {
        /// <summary>
        /// Exposed read-only through CloudStaffUserPreferencesKey; the store and fetch preference
        /// methods below take the key as a parameter and do not read this field themselves.
        /// </summary>
        private const string _cloudStaffUserPreferencesKey = "EOLCSUserTrustPreferences";
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IRosterApiClient _rosterApiClient;
        /// <summary>
        /// Used only by GetCloudStaffOptInMessages, which passes a plain customer code instead of a
        /// Customer.
        /// </summary>
        private readonly IRosterApiProvideCustomerHeaderClient _rosterApiProvideCustomerHeaderClient;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly ICloudStaffMapper _cloudStaffMapper;
        private readonly IDutyMapper _dutyMapper;

        public string CloudStaffUserPreferencesKey => _cloudStaffUserPreferencesKey;

        /// <summary>
        /// Dependencies are stored without null checks, so a missing one only shows up when a
        /// method first uses it.
        /// </summary>
        public CloudStaffService(
            IQueryHandler queryHandler,
            ICommandHandler commandHandler,
            IRosterApiClient rosterApiClient,
            IRosterCommandMapper rosterCommandMapper,
            ICloudStaffMapper cloudStaffMapper,
            IDutyMapper dutyMapper,
            IRosterApiProvideCustomerHeaderClient rosterApiProvideCustomerHeaderClient)
        {
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _rosterApiClient = rosterApiClient;
            _rosterCommandMapper = rosterCommandMapper;
            _cloudStaffMapper = cloudStaffMapper;
            _dutyMapper = dutyMapper;
            _rosterApiProvideCustomerHeaderClient = rosterApiProvideCustomerHeaderClient;
        }

        /// <summary>
        /// Unlike GetOrganisations there is no null guard on selectedCustomer, and the nullable
        /// token is handed to the client as is rather than coalesced. Only result.Data is passed to
        /// FromResult, so nothing else on the handler's result reaches the caller directly.
        /// </summary>
        public async Task<QueryResult<string>> GetTermsAndConditions(
            Customer selectedCustomer,
            CancellationToken? cancellationToken = default)
        {
            var result =
                await _queryHandler.HandleRemoteQueryAsync(() => _rosterApiClient.GetAllocateMe(
                    selectedCustomer.Code,
                    cancellationToken)).ConfigureAwait(false);

            return _queryHandler.FromResult(result.Data);
        }

        public async Task<QueryResult<IEnumerable<Organisation>>> GetOrganisations(
            Customer selectedCustomer,
            CancellationToken? cancellationToken = default)
        {

            // A null customer short-circuits to an empty QueryResult and no API call is made.
            if (selectedCustomer == null)
            {
                return new QueryResult<IEnumerable<Organisation>>();
            }

            // The ?? default turns a missing token into CancellationToken.None, because the client
            // takes a non-nullable token.
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
                _rosterApiClient.GetCloudStaffCustomers(
                    selectedCustomer.Code,
                    cancellationToken ?? default)).ConfigureAwait(false);
            return _queryHandler.FromResult(result.Data);
        }

        /// <summary>
        /// Only customerCodes, personId and the date window reach the API; grades, gradeTypes and
        /// the booking flag are used by the mapper, and filterSettings is applied afterwards in
        /// memory.
        /// </summary>
        public async Task<QueryResult<IEnumerable<BankDuty>>> GetCloudStaffDuties(
            Customer selectedCustomer,
            List<string> customerCodes,
            string personId,
            DateTime from,
            DateTime to,
            bool canBookLocalCloudStaffDuties,
            List<Grade> grades,
            List<GradeType> gradeTypes,
            BankDutyFilterSettings filterSettings,
            CancellationToken? cancellationToken = default)
        {

            // Fetch and mapping share one delegate, so a failure in either is handled by the query
            // handler as a single remote query.
            var result = await _queryHandler.HandleRemoteQueryAsync(async () =>
                    {
                        var cloudStaffDutiesPage = await _rosterApiClient.GetCloudStaffUnfilledDuties(
                            selectedCustomer.Code,
                            from,
                            to,
                            personId,
                            customerCodes,
                            cancellationToken ?? default).ConfigureAwait(false);
                        return _dutyMapper.MapCloudStaffDuties(
                            cloudStaffDutiesPage,
                            selectedCustomer.Code,
                            selectedCustomer.AppFeatures,
                            canBookLocalCloudStaffDuties,
                            grades,
                            gradeTypes);
                    })
                .ConfigureAwait(false);

            // Filtering runs outside the handler, and because Where is deferred the predicates
            // only execute when the caller enumerates the returned sequence.
            return _queryHandler.FromResult(FilterCloudStaffDuties(result.Data, filterSettings));
        }

        /// <summary>
        /// Returns the input untouched when FiltersEnabled is false; otherwise each enabled rule
        /// adds another Where, so a duty must pass all of them. A null sequence stays null because
        /// every step uses ?., but filterSettings itself is dereferenced without a check.
        /// </summary>
        public IEnumerable<BankDuty> FilterCloudStaffDuties(
            IEnumerable<BankDuty> cloudStaffDuties,
            BankDutyFilterSettings filterSettings)
        {
#nullable enable
            if (filterSettings.FiltersEnabled)
            {
                // Both bounds are inclusive: the duty must start on or after StartDate and end on
                // or before EndDate.
                if (filterSettings.DateRangeEnabled)
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.Start >= filterSettings.StartDate);
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.End <= filterSettings.EndDate);
                }
                if (filterSettings.TimeRangeEnabled)
                {
                    // Duties that cross midnight are dropped first, so the time-of-day checks only
                    // compare times on one date. For example, 08:00–20:00 passes a 07:00–21:00
                    // window, while 20:00–08:00 the next day is removed even though both of its
                    // times fall inside the window.
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.Start.Date == x.End.Date);
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.Start.TimeOfDay >= filterSettings.ShiftTimeOption.ShiftStartTime);
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.End.TimeOfDay <= filterSettings.ShiftTimeOption.ShiftEndTime);
                }
                // Case-insensitive substring match on OwningUnit with the query trimmed, so " ward
                // " matches "Ward 3".
                if (!string.IsNullOrEmpty(filterSettings.Unit.SearchQuery))
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x =>
                        x.OwningUnit.ToLowerInvariant()
                            .Contains(filterSettings.Unit.SearchQuery.Trim().ToLowerInvariant()));
                }
                if (!string.IsNullOrEmpty(filterSettings.ShiftGrade.SearchQuery))
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x =>
                        x.GradeLongName.ToLowerInvariant()
                            .Contains(filterSettings.ShiftGrade.SearchQuery.Trim().ToLowerInvariant()));
                }
                // The query is matched against "LocationName, UnitSite" joined together, so text
                // spanning both parts can match; with location "North" and site "Main", the query
                // "north, main" keeps the duty.
                if (!string.IsNullOrEmpty(filterSettings.Site.SearchQuery))
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x =>
                        (x.RosterLocationDetails.LocationName + ", " + x.UnitSite).ToLowerInvariant().Contains(filterSettings.Site.SearchQuery.Trim().ToLowerInvariant()));
                }
                // Keeps a duty whose ShiftTypeId equals the Id of any selected option;
                // GetSelectedOptions is called again for each duty inside the predicate.
                if (filterSettings.ShiftType.GetSelectedOptions().Any())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x =>
                        filterSettings.ShiftType.GetSelectedOptions().Any(y => y.Id == x.ShiftTypeId));
                }
                // The containment runs the other way from the text filters above: the duty's
                // GradeTypeName must appear inside the filter Title, not the Title inside the
                // name.
                if (!string.IsNullOrEmpty(filterSettings.GradeType.Title))
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x =>
                        filterSettings.GradeType.Title.ToLowerInvariant().Contains(x.GradeTypeName.ToLowerInvariant()));
                }

                // This rule has no enabled check and compares against OnDate rather than Start; if
                // the returned day set is empty, every duty is removed.
                var preferredDays = filterSettings.DaysOfWeek.GetSelectedDays();
                cloudStaffDuties = cloudStaffDuties?.Where(x => preferredDays.Contains(x.OnDate.DayOfWeek));

                // Only the first selected option counts, and its Id is compared with the enum
                // member names "Yes" and "No"; any other Id, or no selection, leaves the list
                // unchanged.
                var dutiesWithExpressedInterest =
                    filterSettings.DutiesWithInterestExpressed.GetSelectedOptions()?.FirstOrDefault()?.Id;
                if (dutiesWithExpressedInterest == YesNoEither.Yes.ToString())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.HasExpressedInterestsForPerson);
                }
                if (dutiesWithExpressedInterest == YesNoEither.No.ToString())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => !x.HasExpressedInterestsForPerson);
                }

                // Same first-option Yes/No pattern as the expressed-interest filter, applied to
                // IsBlockDuty.
                var blockDuties = filterSettings.BlockDuties.GetSelectedOptions()?.FirstOrDefault()?.Id;
                if (blockDuties == YesNoEither.Yes.ToString())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.IsBlockDuty);
                }

                if (blockDuties == YesNoEither.No.ToString())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => !x.IsBlockDuty);
                }

                // There is only a Yes branch here, so a No selection has the same effect as no
                // selection.
                var preferredPerson =
                    filterSettings.PreferredPerson.GetSelectedOptions()?.FirstOrDefault()?.Id;

                if (preferredPerson == YesNoEither.Yes.ToString())
                {
                    cloudStaffDuties = cloudStaffDuties?.Where(x => x.IsPreferred);
                }
            }
            return cloudStaffDuties;
        }

        public async Task<CommandResult<bool>> OptInAsync(
    Customer selectedCustomer, string userContextHealthRosterPersonId,
    CancellationToken? cancellationToken = default)
        {
            // The mapped command result is wrapped by the handler. If the handler returns nothing,
            // the caller gets the handler's failure rather than null.
            var result = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var requestDto = _cloudStaffMapper.MapOptInRequest(
                    userContextHealthRosterPersonId);
                // MapCommandResult converts the raw API response into the CommandResult<bool> that
                // the handler wraps; selectedCustomer is never used in this method.
                var commandResult = _rosterCommandMapper.MapCommandResult(await _rosterApiClient.OptIn(requestDto, cancellationToken).ConfigureAwait(false));

                return commandResult;
            });
            return result?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(result);
        }

        public async Task<OptOutCommandResponse> OptOutAsync(
    Customer selectedCustomer, string userContextHealthRosterPersonId,
    CancellationToken? cancellationToken = default)
        {
            // Opting out sends the customer code and person id straight to the client, with no
            // mapper; the nullable token is passed without coalescing.
            var result = await _commandHandler.HandleRemoteCommandAsync(() =>
                _rosterApiClient.OptOut(
                    selectedCustomer.Code,
                    userContextHealthRosterPersonId,
                    cancellationToken)).ConfigureAwait(false);
            // A null handler result or null Data both produce a new OptOutCommandResponse, so
            // callers cannot tell failure from an empty success by null checks.
            return result?.Data ?? new OptOutCommandResponse();
        }

        public async Task<CloudStaffCommandResponse> ExpressInterestCloudDutyAsync(
            Customer selectedCustomer,
            string dutyId,
            string bankDutyMostSuitableCollaborativeBankPostingId,
            CancellationToken? cancellationToken = default)
        {
            // The command is mapped outside the handler delegate, so an exception from the mapper
            // is not wrapped by HandleRemoteCommandAsync.
            var command = _cloudStaffMapper.MapExpressInterestCommand(bankDutyMostSuitableCollaborativeBankPostingId);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.ExpressInterestCloudDuty(
                        dutyId,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new CloudStaffCommandResponse();
        }

        public async Task<BookCommandResponse> SubmitBookRequestAsync(
            Customer customer,
            Roster.Models.BankDuties.BankDuty bankDuty,
            CancellationToken? cancellationToken = default)
        {
            // Single bookings use MapBookCloudStaffDutyRequest; the duty's Id goes in as a
            // separate argument alongside the mapped command.
            var command = _cloudStaffMapper.MapBookCloudStaffDutyRequest(bankDuty);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.BookCloudStaffDuty(
                        bankDuty.Id,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new BookCommandResponse();
        }

        public async Task<BookCommandResponse> SubmitBookBlockRequestAsync(
            Customer customer,
            Roster.Models.BankDuties.BankDuty bankDuty,
            CancellationToken? cancellationToken = default)
        {
            // Block bookings use their own mapper and endpoint but the same empty-response
            // fallback as single bookings.
            var command = _cloudStaffMapper.MapBookBlockDutyRequest(bankDuty);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.BookCloudStaffBlockDuty(
                        bankDuty.Id,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new BookCommandResponse();
        }

        public async Task<CloudStaffCommandResponse> BlockExpressInterestCloudDutyAsync(
            Customer selectedCustomer,
            string dutyId,
            string bankDutyMostSuitableCollaborativeBankPostingId,
            CancellationToken? cancellationToken = default)
        {
            // The same MapExpressInterestCommand payload is used for the express, block-express
            // and both remove variants; only the client endpoint differs.
            var command = _cloudStaffMapper.MapExpressInterestCommand(bankDutyMostSuitableCollaborativeBankPostingId);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.BlockExpressInterestCloudDuty(
                        dutyId,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new CloudStaffCommandResponse();
        }

        public async Task<CloudStaffCommandResponse> RemoveExpressInterestCloudDutyAsync(
            Customer selectedCustomer,
            string dutyId,
            string bankDutyMostSuitableCollaborativeBankPostingId,
            CancellationToken? cancellationToken = default)
        {
            // Removing interest builds the same command as expressing it, so the posting id must
            // be supplied here as well.
            var command = _cloudStaffMapper.MapExpressInterestCommand(bankDutyMostSuitableCollaborativeBankPostingId);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.RemoveExpressInterestCloudDuty(
                        dutyId,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new CloudStaffCommandResponse();
        }

        public async Task<CloudStaffCommandResponse> RemoveBlockExpressInterestCloudDutyAsync(
            Customer selectedCustomer,
            string dutyId,
            string bankDutyMostSuitableCollaborativeBankPostingId,
            CancellationToken? cancellationToken = default)
        {
            // Same payload again, sent to the endpoint that removes interest in a block duty.
            var command = _cloudStaffMapper.MapExpressInterestCommand(bankDutyMostSuitableCollaborativeBankPostingId);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.RemoveBlockExpressInterestCloudDuty(
                        dutyId,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new CloudStaffCommandResponse();
        }

        public async Task<CloudStaffCommandResponse> ConfirmTimesheetRequestAsync(
            Customer customer,
            string dutyId,
            TimesheetRequest timesheetRequest,
            CancellationToken? cancellationToken = default)
        {
            // The timesheet is mapped before the call, and the duty id is sent separately from the
            // mapped command.
            var command = _cloudStaffMapper.MapTimesheetRequest(timesheetRequest);
            var result = await _commandHandler
                .HandleRemoteCommandAsync(() =>
                    _rosterApiClient.ConfirmCloudStaffTimesheetRequest(
                        dutyId,
                        command,
                        cancellationToken ?? default)).ConfigureAwait(false);
            return result?.Data ?? new CloudStaffCommandResponse();
        }

        public async Task<CommandResult<bool>> StoreUserPreferencesAsync(
            Customer customer,
            string key,
            List<Organisation> organisations,
            CancellationToken? cancellationToken = default)
        {
            // This call bypasses the command handler, so any exception from the mapper or client
            // reaches the caller directly; customer is not used.
            var requestDto = _cloudStaffMapper.MapUserPreferences(key, organisations);
            var result = _rosterCommandMapper.MapCommandResult(await _rosterApiClient.CloudStaffStoreUserPreferences(requestDto, cancellationToken ?? default).ConfigureAwait(false));
            return result;
        }

        public async Task<QueryResult<List<Organisation>>> GetUserPreferencesAsync(
            Customer selectedCustomer,
            int userId,
            string key,
            List<Organisation> organisations,
            CancellationToken? cancellationToken = default)
        {
            // The handler's QueryResult is returned as it is, with no FromResult rewrap, unlike
            // the other queries.
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // null is passed for the client's first argument and selectedCustomer is not used;
                // userId and key select the stored preferences.
                UserPreferencesDto result =
                    await _rosterApiClient.CloudStaffGetUserPreferences(
                        null, userId, key, cancellationToken ?? default).ConfigureAwait(false);
                // The mapper receives both the stored preferences and the caller's organisations
                // list to build the returned List<Organisation>.
                return _cloudStaffMapper.MapUserPreferencesResponse(result, organisations);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<CloudStaffOptInDto>> GetCloudStaffOptInMessages(string customerCode,
            CancellationToken? cancellationToken = default)
        {
            // The nullable token is forwarded without coalescing, and only result.Data is passed
            // on through FromResult.
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
                _rosterApiProvideCustomerHeaderClient.GetCloudStaffOptInMessages(customerCode, cancellationToken)).ConfigureAwait(false);
            return _queryHandler.FromResult(result.Data);
        }
    }
}
