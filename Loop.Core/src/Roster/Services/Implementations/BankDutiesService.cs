/*
 * Fetches, merges and pages vacant bank duties and cloud staff duties, groups them by date for
 * display, and sends booking, interest and cancellation commands to the roster API. Reads go
 * through the query handler and writes through the command handler, and each wraps a roster API
 * call whose response the injected mappers convert. GetBankAndCloudStaffDutiesAsync calls
 * GetBankDutiesAsync and GetCloudStaffDutiesAsync, interleaves their results by start time, and
 * returns skip counters that the caller sends back on the next request to continue paging.
 * FormatGroupedDutyModels turns a duty list into per-date rows with header flags. Access to unit
 * preferences depends on a minimum HealthRoster version check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.UnitPreferences;
using GradeType = Loop.Core.Roster.Models.Grades.GradeType;

namespace Loop.Core.Roster.Services.Implementations
{
    public class BankDutiesService : IBankDutiesService
    {
        private readonly ICommandHandler _commandHandler;
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly IDateTimeService _dateTimeService;
        private readonly ICloudStaffService _cloudStaffService;
        private readonly IAvailableBankDutyMapper _availableBankDutyMapper;
        private readonly IAvailableBankDutyFilterMapper _availableBankDutyFilterMapper;
        private readonly IDutyMapper _dutyMapper;
        private readonly IRosterCommandMapper _rosterCommandMapper;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        /// <summary>
        /// Version passed to CheckMinimumHealthRosterVersion by both GetUnitPreferences and
        /// ShouldShowUnitPreferencesTab, so the tab is shown exactly when preferences are fetched.
        /// </summary>
        private const string MinimumEacUnitPreferencesHealthrosterVersion = "11.4.1020.3";
        private const string MinimumEacUpdateUnitPreferencesHealthrosterVersion = "11.4.1020.2";

        public BankDutiesService(ICommandHandler commandHandler, IQueryHandler queryHandler,
            IRosterApiClient rosterApiClient, IDateTimeService dateTimeService,
            ICloudStaffService cloudStaffService, IAvailableBankDutyMapper availableBankDutyMapper,
            IAvailableBankDutyFilterMapper availableBankDutyFilterMapper, IDutyMapper dutyMapper,
            IRosterCommandMapper rosterCommandMapper, IEmployeeAccessClientService employeeAccessClientService)
        {
            _commandHandler = commandHandler;
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _dateTimeService = dateTimeService;
            _cloudStaffService = cloudStaffService;
            _availableBankDutyMapper = availableBankDutyMapper;
            _availableBankDutyFilterMapper = availableBankDutyFilterMapper;
            _dutyMapper = dutyMapper;
            _rosterCommandMapper = rosterCommandMapper;
            _employeeAccessClientService = employeeAccessClientService;
        }

        /// <summary>
        /// Builds one page of at most request.Size duties from two sources and returns, alongside
        /// the grouped rows, how many duties of each source the caller has now consumed.
        /// </summary>
        public async Task<GroupedDutiesModel> GetBankAndCloudStaffDutiesAsync(Customer selectedCustomer,
            BankAndCloudStaffDutiesRequest request, HealthRosterSettings healthRosterSettings, CancellationToken cancellationToken)
        {
            // GetBankDutiesAsync returns null when FilterSettings is null, which the
            // null-propagating count below turns into an empty bank list.
            var bankDutiesQueryResult = await GetBankDutiesAsync(selectedCustomer, request.From, request.To, request.PageNumber, request.Size, request.FilterSettings, request.CanBookLocalCloudStaffDuties, healthRosterSettings, cancellationToken);

            QueryResult<IEnumerable<BankDuty>> cloudStaffDutiesQueryResult = null;
            // Cloud staff duties are fetched only when the user opted in and the customer feature
            // is enabled; otherwise the result stays null and contributes no duties.
            if (request.IsOptedIn && selectedCustomer?.AppFeatures.CanViewCloudStaffDuties?.IsEnabled == true)
                cloudStaffDutiesQueryResult = await GetCloudStaffDutiesAsync(selectedCustomer, request.CustomerCodes, request.PersonId, request.From, request.To,
                    request.CanBookLocalCloudStaffDuties, request.Grades, request.GradeTypes, request.FilterSettings, cancellationToken);

            // The fetched set still contains duties already shown on earlier pages, so the skip
            // count is cut off the front. Example: 12 fetched and BankDutiesToSkip 4 gives
            // GetRange(4, 8); 3 fetched and skip 4 gives -1, and a null count gives null, both of
            // which fail "> 0" and yield an empty list.
            var numberOfBankDutiesFetched = bankDutiesQueryResult?.Data?.Count();
            var actualNumberOfBankDutiesFetched = numberOfBankDutiesFetched - request.BankDutiesToSkip;
            var bankDutiesFetched = !(actualNumberOfBankDutiesFetched > 0) ? new List<BankDuty>() :
                bankDutiesQueryResult?.Data?.ToList().GetRange(request.BankDutiesToSkip, actualNumberOfBankDutiesFetched ?? 0);

            var numberOfCloudStaffDutiesFetched = cloudStaffDutiesQueryResult?.Data?.Count();
            var actualNumberOfCloudStaffDutiesFetched = numberOfCloudStaffDutiesFetched - request.CloudStaffDutiesToSkip;
            var cloudStaffDutiesFetched = !(actualNumberOfCloudStaffDutiesFetched > 0) ? new List<BankDuty>() :
                cloudStaffDutiesQueryResult?.Data?.ToList().GetRange(request.CloudStaffDutiesToSkip, actualNumberOfCloudStaffDutiesFetched ?? 0);

            // Both sources are pooled and ordered by Start so the page interleaves them
            // chronologically rather than listing one source after the other.
            var allDutiesUnsortedList = new List<BankDuty>();
            allDutiesUnsortedList.AddRange(bankDutiesFetched);
            allDutiesUnsortedList.AddRange(cloudStaffDutiesFetched);

            var allDutiesSortedList = allDutiesUnsortedList.OrderBy(x => x.Start).ToList();

            var combinedList = new List<BankDuty>();

            // Counters start at the incoming skip values and grow by one per duty taken from a
            // source, so the returned values tell the next call where each source resumes.
            var numberOfBankDutiesConsumed = request.BankDutiesToSkip;
            var numberOfCloudStaffDutiesConsumed = request.CloudStaffDutiesToSkip;
            foreach (var duty in allDutiesSortedList)
            {
                // A DutyId already added is skipped, so a duty present in both sources appears
                // once.
                if (!combinedList.Any(x => x.DutyId == duty.DutyId))
                {
                    // Duty only in the bank list: the bank copy is added and only the bank counter
                    // advances.
                    if (bankDutiesFetched.Any(x => x.DutyId == duty.DutyId) &&
                        !cloudStaffDutiesFetched.Any(x => x.DutyId == duty.DutyId))
                    {
                        combinedList.Add(bankDutiesFetched.Where(x => x.DutyId == duty.DutyId).FirstOrDefault());
                        numberOfBankDutiesConsumed++;
                    }
                    // Duty only in the cloud staff list: the cloud copy is added and only the
                    // cloud counter advances.
                    if (!bankDutiesFetched.Any(x => x.DutyId == duty.DutyId) &&
                        cloudStaffDutiesFetched.Any(x => x.DutyId == duty.DutyId))
                    {
                        combinedList.Add(cloudStaffDutiesFetched.Where(x => x.DutyId == duty.DutyId)
                            .FirstOrDefault());
                        numberOfCloudStaffDutiesConsumed++;
                    }
                    // Duty in both lists: the bank copy is kept, and both counters advance because
                    // the duty was consumed from both sources.
                    if (bankDutiesFetched.Any(x => x.DutyId == duty.DutyId) &&
                        cloudStaffDutiesFetched.Any(x => x.DutyId == duty.DutyId))
                    {
                        combinedList.Add(bankDutiesFetched.Where(x => x.DutyId == duty.DutyId).FirstOrDefault());
                        numberOfBankDutiesConsumed++;
                        numberOfCloudStaffDutiesConsumed++;
                    }
                }

                // Stops once the page is full, leaving later duties uncounted so the next call
                // starts from them. Example: bank skip 2 and cloud skip 0, with Size 3 filled by
                // two bank duties and one cloud duty, returns skips 4 and 1.
                if (combinedList.Count() == request.Size)
                {
                    break;
                }
            }

            // Groups are kept only if their date's weekday is selected; when no day selection
            // exists the "?? false" drops every group, and a null group is tested as Monday.
            var selectedDays = request.FilterSettings?.DaysOfWeek?.GetSelectedDays();
            var groupedDutyModels = FormatGroupedDutyModels(combinedList, request.Titles?.ToList()).Where(x => selectedDays?.Contains(x?.Date.DayOfWeek ?? DayOfWeek.Monday) ?? false);

            var groupedDutiesModel =
                new GroupedDutiesModel
                {
                    GroupedDuties = groupedDutyModels,
                    BankDutiesToSkip = numberOfBankDutiesConsumed,
                    CloudStaffDutiesToSkip = numberOfCloudStaffDutiesConsumed
                };
            return groupedDutiesModel;
        }

        /// <summary>
        /// Passes every argument straight to the cloud staff service and returns its query result
        /// unchanged.
        /// </summary>
        public async Task<QueryResult<IEnumerable<BankDuty>>> GetCloudStaffDutiesAsync(Customer selectedCustomer,
            List<string> customerCodes, string personID, DateTime from, DateTime to, bool canBookLocalCloudStaffDuties,
            List<Grade> grades, List<GradeType> gradeTypes, BankDutyFilterSettings filterSettings, CancellationToken cancellationToken)
        {
            return await _cloudStaffService.GetCloudStaffDuties(selectedCustomer, customerCodes, personID, from, to, canBookLocalCloudStaffDuties, grades, gradeTypes, filterSettings, cancellationToken);
        }

        /// <summary>
        /// Returns null rather than a result when there are no filter settings; otherwise queries
        /// one page of available bank duties through the query handler.
        /// </summary>
        public async Task<QueryResult<IEnumerable<BankDuty>>> GetBankDutiesAsync(Customer customer,
            DateTime from, DateTime to, int pageNumber, int size, BankDutyFilterSettings filterSettings,
            bool canBookLocalCloudStaffDuties, HealthRosterSettings healthRosterSettings, CancellationToken cancellationToken)
        {
            if (filterSettings == null)
                return null;

            var settings = _availableBankDutyFilterMapper.MapFilterSettings(filterSettings);

            // Missing start or end times are formatted from midnight, and a missing
            // ShiftTimeOption falls back to "0:0" for both.
            var shiftStartTime = filterSettings?.ShiftTimeOption?.GetFormattedShiftTime(filterSettings?.ShiftTimeOption?.ShiftStartTime ?? new TimeSpan(0, 0, 0, 0)) ?? "0:0";
            var shiftEndTime = filterSettings?.ShiftTimeOption?.GetFormattedShiftTime(filterSettings
                    ?.ShiftTimeOption?.ShiftEndTime ?? new TimeSpan(0, 0, 0, 0)) ?? "0:0";

            // Extends the upper bound to 23:59 on the to day, so duties ending later on that same
            // day still pass the filter below.
            var toDate = new DateTime(to.Year, to.Month, to.Day, 23, 59, 0);

            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var bankDuties = await _rosterApiClient.GetAvailableBankDuties(pageNumber, size, from, to, settings, shiftStartTime, shiftEndTime, cancellationToken)
                    .ConfigureAwait(false);

                // Keeps duties whose date plus the parsed End time is no later than toDate.
                // Example: to of 14 Mar 10:00 gives toDate 14 Mar 23:59, so a duty on 14 Mar
                // ending "20:00" is kept. A null OnDate makes the comparison null, which is false,
                // so that duty is dropped.
                var data = bankDuties?.GetActualResult()?.LoopVacantBankDuties?.Where(duty =>
                {
                    return duty.OnDate?.Date.Add(TimeSpan.Parse(duty.End)) <= toDate;
                });

                return _dutyMapper.MapBankDuties(data, customer.AppFeatures,
                    healthRosterSettings,
                    customer.Code, canBookLocalCloudStaffDuties);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the duties that belong to a block duty, keeps those inside the from–to window,
        /// and returns them grouped by date.
        /// </summary>
        public async Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetBankDutiesPartOfBlockAsync(Customer customer, DateTime from, DateTime to, string blockDutyId, HealthRosterSettings healthRosterSettings, bool canBookLocalCloudStaffDuties, CancellationToken? cancellationToken = null)
        {
            var bankDuties = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var bankDuties = await _rosterApiClient
                    .GetBankDutiesPartOfBlock(blockDutyId, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                // Subtracting the duty's start and end times from the bounds compares its date as
                // if it were its start and end moments. Example: from of 10 Mar 08:00 with Start
                // "08:00" gives 10 Mar 00:00, so a duty on 10 Mar is kept; to of 12 Mar 20:00 with
                // End "20:00" admits a duty on 12 Mar.
                var data = bankDuties?.GetActualResult()?.LoopVacantBankDuties.Where(duty =>
                {
                    var dutyDate = duty.OnDate?.Date;
                    return dutyDate >= from.Subtract(TimeSpan.Parse(duty.Start))
                             && dutyDate <= to.Subtract(TimeSpan.Parse(duty.End));
                });

                return _dutyMapper.MapBankDuties(data, customer.AppFeatures,
                    healthRosterSettings,
                    customer.Code, canBookLocalCloudStaffDuties, true);
            }).ConfigureAwait(false);

            // A failed query is converted to the grouped result type so its failure reaches the
            // caller instead of being formatted.
            if (!bankDuties.IsSuccess)
            {
                return _queryHandler.FromResult<IEnumerable<BankDuty>, IEnumerable<GroupedDutyModel>>(bankDuties);
            }

            // Null titles mean every first duty of a date shows its header.
            var groupedDutyModels = FormatGroupedDutyModels(bankDuties.Data, null);
            return _queryHandler.FromResult(groupedDutyModels);
        }

        /// <summary>
        /// Maps the duty to a book command, posts it to the roster API and converts the response
        /// into a CommandResult&lt;bool&gt; inside the command handler.
        /// </summary>
        public async Task<CommandResult<bool>> SubmitBookRequestAsync(Customer customer,
            BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var bookDutyCommandDto = _availableBankDutyMapper.MapBookBankDutyCommand(bankDuty);
                var result = await _rosterApiClient.BookDuty(bookDutyCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            // Without Data the handler's failure (message and exception) is returned, so callers
            // never get null here.
            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same flow as SubmitBookRequestAsync, using the express-interest mapping and endpoint.
        /// </summary>
        public async Task<CommandResult<bool>> SubmitExpressInterestRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var expressInterestCommandDto = _availableBankDutyMapper.MapExpressInterestCommand(bankDuty);
                var result = await _rosterApiClient.ExpressInterest(expressInterestCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same flow as SubmitBookRequestAsync, withdrawing previously expressed interest in a
        /// single duty.
        /// </summary>
        public async Task<CommandResult<bool>> RemoveExpressInterestRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var removeExpressInterestCommandDto = _availableBankDutyMapper.MapRemoveExpressInterestCommand(bankDuty);
                var result = await _rosterApiClient.RemoveExpressInterest(removeExpressInterestCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same command flow as SubmitBookRequestAsync, using the block-duty booking mapping and
        /// endpoint.
        /// </summary>
        public async Task<CommandResult<bool>> BookBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var bookBlockDutyCommandDto = _availableBankDutyMapper.MapBookBlockDutyCommand(bankDuty);
                var result = await _rosterApiClient.BookBlockBankDuty(bookBlockDutyCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same command flow, expressing interest in a block duty.
        /// </summary>
        public async Task<CommandResult<bool>> ExpressInterestBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var expressInterestForBlockDutyCommandDto = _availableBankDutyMapper.MapExpressInterestBlockDutyCommand(bankDuty);
                var result = await _rosterApiClient.ExpressInterestForBlockDuty(expressInterestForBlockDutyCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same command flow, withdrawing interest in a block duty.
        /// </summary>
        public async Task<CommandResult<bool>> RemoveExpressInterestBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var removeExpressInterestForBlockDutyCommandDto = _availableBankDutyMapper.MapRemoveExpressInterestBlockDutyCommand(bankDuty);
                var result = await _rosterApiClient.RemoveExpressInterestForBlockDuty(removeExpressInterestForBlockDutyCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Same command flow for an assigned duty; the cancel reason is mapped into the command
        /// together with the duty.
        /// </summary>
        public async Task<CommandResult<bool>> CancelDutyAssignmentWithReasonAsync(Customer customer, DutyModel bankDuty, CancelDutyReason cancelDutyReason, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _commandHandler.HandleRemoteCommandAsync(async () =>
            {
                var cancelDutyCommandDto = _availableBankDutyMapper.MapCancelDutyCommand(bankDuty, cancelDutyReason);
                var result = await _rosterApiClient.CancelDutyAssignmentWithReason(cancelDutyCommandDto, cancellationToken ?? CancellationToken.None)
                    .ConfigureAwait(false);

                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data ?? _commandHandler.FromResult<CommandResult<bool>, bool>(commandResult);
        }

        /// <summary>
        /// Orders duties by Date, groups them by Date and flattens each group into rows, one row
        /// per duty; a null input gives an empty list.
        /// </summary>
        public IEnumerable<GroupedDutyModel> FormatGroupedDutyModels(IEnumerable<BankDuty> bankDuties,
            List<string> titles)
        {
            // Null titles are replaced so the Contains check below cannot be called on null.
            titles = titles ?? new List<string>();
            return bankDuties?
                     .OrderBy(x => x?.Date)
                     .GroupBy(u => u?.Date)
                     .SelectMany(x => new List<GroupedDutyModel>()
                     .Do(groups =>
                     {
                         // Within a date group, only the first row (i == 0) can show a header, and
                         // only when that date formatted as "dddd, dd MMMM" is not already among
                         // the caller's titles.
                         for (var i = 0; i < x?.Count(); i++)
                         {
                             var bankDuty = x?.ElementAtOrDefault(i);
                             // Week number comes from the date service; a null duty uses
                             // default(DateTime), and that default also fills Date.
                             var week = _dateTimeService.GetWeekOfYear(bankDuty?.Date ?? new DateTime());
                             groups.Add(new GroupedDutyModel
                             {
                                 RosterItem = bankDuty,
                                 IsRosterItemVisible = bankDuty != null,
                                 IsHeaderVisible = i == 0 && !titles.Contains(bankDuty?.Date.ToString("dddd, dd MMMM")),
                                 IsFooterVisible = false,
                                 Title = bankDuty?.Date.ToString(),
                                 SubTitle = week.ToString(),
                                 WeekOfYear = week,
                                 Date = bankDuty?.Date ?? new DateTime()
                             });
                         }
                     })).ToList() ??
                 new List<GroupedDutyModel>();
        }

        /// <summary>
        /// When the version check fails, an empty list is returned from inside the query rather
        /// than calling the API.
        /// </summary>
        public async Task<QueryResult<IEnumerable<UnitPreferenceModel>>> GetUnitPreferences(Customer customer, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacUnitPreferencesHealthrosterVersion))
                {
                    var data = await _rosterApiClient.GetUnitPreferences(cancellationToken);
                    return _availableBankDutyMapper.MapUnitPreferences(data);
                }
                
                return new List<UnitPreferenceModel>();
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the update through the query handler and returns only its Data, so the result is
        /// null whenever the handler produces no data.
        /// </summary>
        public async Task<CommandResult<bool>> UpdateUnitPreferences(UpdateUnitPreferenceDto unitPreference, CancellationToken? cancellationToken = null)
        {
            var commandResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var result = await _rosterApiClient.UpdateUnitPreferences(unitPreference, cancellationToken ?? CancellationToken.None);
                return _rosterCommandMapper.MapCommandResult(result);
            }).ConfigureAwait(false);

            return commandResult?.Data;
        }
        
        /// <summary>
        /// Uses the same version check as GetUnitPreferences; the cancellation token is accepted
        /// but not used.
        /// </summary>
        public bool ShouldShowUnitPreferencesTab(Customer customer, CancellationToken? cancellationToken = null)
        {
            return (_employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumEacUnitPreferencesHealthrosterVersion));
        }
    }
}
