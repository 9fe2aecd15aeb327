using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Dto.HealthRoster.Grades;
using Loop.Core.Roster.Dto.HealthRoster.OrgUnits;
using Loop.Core.Roster.Dto.HealthRoster.PublicHolidays;
using Loop.Core.Roster.Dto.HealthRoster.Settings;
using Loop.Core.Roster.Dto.HealthRoster.Shifts;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Core.Roster.Models.RequestDuty;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Http
{
    /// <summary>
    /// Contract for the roster service calls. Many operations come in pairs: the "OData" form
    /// returns the payload wrapped in RosterApiBaseResponse, and the other form returns the DTO
    /// directly. Callers must unwrap only the wrapped form. Members shared with other clients come
    /// from IBaseApiClient.
    /// </summary>
    public interface IRosterApiClient : IBaseApiClient
    {
        /// <summary>
        /// Performs a service call to request allocation for the current user
        /// </summary>
        /// <param name="requestUri">The service URI</param>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns></returns>
        Task<string> GetAllocateMe(string requestUri, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Gets the temp staff availabilities for person for specified date range.
        /// </summary>
        /// <param name="from">The date from.</param>
        /// <param name="to">The date to.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopTempStaffAvailabilities>> GetPersonTempStaffAvailabilitiesAsyncOdata(DateTime from, DateTime to, CancellationToken? cancellationToken);

        /// <summary>
        /// Same date range as GetPersonTempStaffAvailabilitiesAsyncOdata, but the availabilities
        /// come back unwrapped rather than inside RosterApiBaseResponse.
        /// </summary>
        Task<LoopTempStaffAvailabilities> GetPersonTempStaffAvailabilitiesAsync(DateTime from, DateTime to, CancellationToken? cancellationToken);

        /// <summary>
        /// Add temp staff availability occurrences
        /// </summary>
        /// <param name="command">The add temp staff availability occurrences command dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AddTempStaffAvailabilityOccurrencesOdata(AddTempStaffAvailabilityOccurrencesDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Edit temp staff availability
        /// </summary>
        /// <param name="command">The edit temp staff availability request dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> EditTempStaffAvailabilityOdata(EditTempStaffAvailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Remove temp staff availability
        /// </summary>
        /// <param name="command">The remove temp staff availability dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RemoveTempStaffAvailabilityOdata(RemoveTempStaffAvailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Add temp staff un-availability occurrences
        /// </summary>
        /// <param name="command">The add temp staff un-availability occurrences command dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AddTempStaffUnAvailabilityOccurrencesOdata(AddTempStaffUnavailabilityOccurrencesDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Edit temp staff un-availability
        /// </summary>
        /// <param name="command">The edit temp staff un-availability request dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> EditTempStaffUnAvailabilityOdata(EditTempStaffUnavailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Remove temp staff un-availability
        /// </summary>
        /// <param name="command">The remove temp staff un-availability dto</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RemoveTempStaffUnAvailabilityOdata(RemoveTempStaffUnavailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Add temp staff availability occurrences
        /// </summary>
        /// <param name="command">The add temp staff availability occurrences command dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> AddTempStaffAvailabilityOccurrences(AddTempStaffAvailabilityOccurrencesDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Edit temp staff availability
        /// </summary>
        /// <param name="command">The edit temp staff availability request dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> EditTempStaffAvailability(EditTempStaffAvailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Remove temp staff availability
        /// </summary>
        /// <param name="command">The remove temp staff availability dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> RemoveTempStaffAvailability(RemoveTempStaffAvailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Add temp staff un-availability occurrences
        /// </summary>
        /// <param name="command">The add temp staff un-availability occurrences command dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> AddTempStaffUnAvailabilityOccurrences(AddTempStaffUnavailabilityOccurrencesDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Edit temp staff un-availability
        /// </summary>
        /// <param name="command">The edit temp staff un-availability request dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> EditTempStaffUnAvailability(EditTempStaffUnavailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Remove temp staff un-availability
        /// </summary>
        /// <param name="command">The remove temp staff un-availability dto</param>
        /// <returns></returns>
        Task<EmployeeAccessCommandResult> RemoveTempStaffUnAvailability(RemoveTempStaffUnavailabilityDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the available bank duties.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="from">The date from.</param>
        /// <param name="to">The date to.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="shiftStartTime">The shift start time.</param>
        /// <param name="shiftEndTime">The shift end time.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopBankDuties>> GetAvailableBankDuties(int pageNumber, int pageSize, DateTime from, DateTime to, DutiesFilter settings, string shiftStartTime, string shiftEndTime, CancellationToken cancellationToken);

        /// <summary>
        /// Get available parts of block bank duties.
        /// </summary>
        /// <param name="dutyId">The dutyId.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopBankDuties>> GetBankDutiesPartOfBlock(string dutyId, CancellationToken cancellationToken);

        /// <summary>
        /// Performs a service call for booking a bank duty.
        /// </summary>
        /// <param name="command">The book bank duty command.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> BookDuty(BookDutyCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call for booking all available bank duties in block.
        /// </summary>
        /// <param name="command">The book bank duty command.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> BookBlockBankDuty(BookBlockBankDutyCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to Express Interest for a bank duty.
        /// </summary>
        /// <param name="command">The express interest command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> ExpressInterest(ExpressInterestCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to Express Interest for a block of bank duties.
        /// </summary>
        /// <param name="command">The express interest command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> ExpressInterestForBlockDuty(ExpressInterestForBlockDutyCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to Remove Express Interest.
        /// </summary>
        /// <param name="command">The remove express interest command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RemoveExpressInterest(RemoveExpressInterestCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to Remove Express Interest for a block of bank duties.
        /// </summary>
        /// <param name="command">The remove express interest for block duty command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RemoveExpressInterestForBlockDuty(RemoveExpressInterestForBlockDutyCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to withdraw from a bank duty with reason.
        /// </summary>
        /// <param name="command">The cancel duty assignment with reason command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> CancelDutyAssignmentWithReason(CancelDutyAssignmentWithReasonCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Cloud staff calls take the customer code and person id explicitly on each call, rather
        /// than relying on the signed-in user as most roster calls here do.
        /// </summary>
        Task<List<Duty>> GetCloudStaffDutyAssignments(DateTime from, DateTime to, string customerCode, string personId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a single customerCode and also a list of customerCodes, so one call can cover
        /// unfilled duties for several customers. Results come back as a paged result rather than a
        /// plain list.
        /// </summary>
        Task<PagedResultUnfilledCloudDuty> GetCloudStaffUnfilledDuties(string customerCode, DateTime from, DateTime to, string personId, List<string> customerCodes, CancellationToken cancellationToken);

        /// <summary>
        /// Has only an end date, unlike the other cloud staff duty queries, which take a from/to
        /// range.
        /// </summary>
        Task<List<Duty>> GetCloudStaffTimesheetDuties(DateTime to, string customerCode, string personId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the cloud staff Organisation model, not a roster DTO. The fully qualified name
        /// keeps it apart from other types imported here.
        /// </summary>
        Task<IEnumerable<Roster.Models.CloudStaff.Organisation>> GetCloudStaffCustomers(string customerCode, CancellationToken cancellationToken);

        /// <summary>
        /// Generic cloud staff POST. The body is an untyped object and the raw response comes back
        /// as a string, so the caller both builds the payload and parses the result.
        /// </summary>
        Task<string> PostCloudStaff(string requestUri, object body, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The token is nullable and optional here, while CloudStaffGetUserPreferences takes a
        /// non-nullable token. Callers must pass the kind each member expects.
        /// </summary>
        Task<RosterApiCommandResult> CloudStaffStoreUserPreferences(StoreUserPreferencesCommandDto command, CancellationToken? cancellationToken = default);


        /// <summary>
        /// Preferences are read by query, user id and key. The key must match the one used when the
        /// preference was stored.
        /// </summary>
        Task<UserPreferencesDto> CloudStaffGetUserPreferences(string query, int userId, string key, CancellationToken cancellationToken = default);

        /// <summary>
        /// Opt-in takes a command DTO, while OptOut takes only the customer code and person id, and
        /// returns its own response type.
        /// </summary>
        Task<RosterApiCommandResult> OptIn(OptInCommandDto command, CancellationToken? cancellationToken = default);

        Task<Roster.Models.CloudStaff.OptOutCommandResponse> OptOut(string customerCode, string personId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The duty id travels separately from the request body. Single and block bookings return
        /// the same BookCommandResponse type.
        /// </summary>
        Task<Roster.Models.CloudStaff.BookCommandResponse> BookCloudStaffDuty(string dutyId, BookCloudStaffDutyRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Block variant of BookCloudStaffDuty. The id passed is that of the block's duty, and the
        /// body is a BookBlockDutyRequest.
        /// </summary>
        Task<Roster.Models.CloudStaff.BookCommandResponse> BookCloudStaffBlockDuty(string dutyId, BookBlockDutyRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Despite the name, this expresses interest in a block of duties. The single-duty call is
        /// ExpressInterestCloudDuty. Both take the same ExpressInterestRequest body.
        /// </summary>
        Task<Roster.Models.CloudStaff.CloudStaffCommandResponse> BlockExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Withdraws interest in a single duty. For blocks, use RemoveBlockExpressInterestCloudDuty
        /// with the same request type.
        /// </summary>
        Task<Roster.Models.CloudStaff.CloudStaffCommandResponse> RemoveExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Block counterpart of RemoveExpressInterestCloudDuty. It should pair with
        /// BlockExpressInterestCloudDuty, not with the single-duty call.
        /// </summary>
        Task<Roster.Models.CloudStaff.CloudStaffCommandResponse> RemoveBlockExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Confirms a cloud staff timesheet against the given duty id. The response is a generic
        /// CloudStaffCommandResponse, not a booking response.
        /// </summary>
        Task<Roster.Models.CloudStaff.CloudStaffCommandResponse> ConfirmCloudStaffTimesheetRequest(string dutyId, ConfirmTimesheetRequest command, CancellationToken cancellationToken);

        /// <summary>
        /// Single-duty counterpart of BlockExpressInterestCloudDuty.
        /// </summary>
        Task<Roster.Models.CloudStaff.CloudStaffCommandResponse> ExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken);


        /// <summary>
        /// Gets the available leave entitlement periods.
        /// </summary>
        /// <param name="year">The entitlement year.</param>
        /// <param name="reasonGroup">The reason group.</param>
        /// <param name="isDays">The isDays.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopEntitlements>> GetLeaveEntitlementPeriods(int year, int reasonGroup, bool isDays, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the non effective leave episodes.
        /// </summary>
        /// <param name="entitlementId">The entitlement identifier.</param>
        /// <param name="reasonGroup">The reason group.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopNonEffectivePeriods>> GetLeaveEpisodes(int entitlementId, int reasonGroup, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the non effective rule breakages.
        /// </summary>
        /// <param name="nonEffectiveId">The non effective identifier.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopRuleRuleBreakagesLoopRuleBreakages>> GetNonEffectiveRuleBreakages(int nonEffectiveId, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets leave entitlement details.
        /// </summary>
        /// <param name="entitlementId">The entitlement id.</param>
        /// <param name="isDays">is days.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopEntitlementDetails>> GetEntitlementDetailsOData(int entitlementId, bool isDays, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Unwrapped form of GetEntitlementDetailsOData with the same parameters. It returns
        /// EntitlementDetailsDto instead of LoopEntitlementDetails.
        /// </summary>
        Task<EntitlementDetailsDto> GetEntitlementDetails(int entitlementId, bool isDays, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets non effective reasons for entitlement.
        /// </summary>
        /// <param name="entitlementId">The entitlement id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopNonEffectiveReasons>> GetEntitlementNonEffectiveReasons(int entitlementId, int reasonGroup, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets duties assigned for a period
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LoopAffectedDuties>> GetAssignedDutiesForPeriod(DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the leave calendar.
        /// </summary>
        /// <param name="entitlementId">The entitlement Id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        Task<RosterApiBaseResponse<LeaveCalendar>> GetAnnualLeaveAllocation(int entitlementId, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to request for annual leave.
        /// </summary>
        /// <param name="command">The request leave command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RequestForAnnualLeave(RequestAnnualLeaveCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to request for study leave.
        /// </summary>
        /// <param name="command">The request study leave command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RequestForStudyLeave(RequestStudyLeaveCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to request for other leave.
        /// </summary>
        /// <param name="command">The request other leave command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RequestOtherLeave(RequestOtherLeaveCommandDto command, CancellationToken? cancellationToken);


        /// <summary>
        /// Performs a service call to remove a leave.
        /// </summary>
        /// <param name="command">The remove leave command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> RemoveNonEffective(RemoveNonEffectiveCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to cancel a leave (basically marking it as cancelled)
        /// </summary>
        /// <param name="command">The cancel leave command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> CancelNonEffective(CancelNonEffectiveCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Feature toggles are fetched with a caller-supplied query string. The caller decides
        /// which toggles are requested.
        /// </summary>
        Task<FeatureToggles> GetFeatureToggles(string query = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only a start date. The span of the returned location roster is decided by the
        /// service, not by the caller.
        /// </summary>
        Task<RosterApiBaseResponse<LocationView>> GetLocationRoster(DateTime from, CancellationToken cancellationToken);

        /// <summary>
        /// Settings are selected by the caller's query string, as with GetFeatureToggles.
        /// </summary>
        Task<HealthRosterSettingsDto> GetHealthRosterSettingsAsync(string query, CancellationToken cancellationToken = default);

        /// <summary>
        /// Plain list of public holidays. GetHealthRosterPublicHolidaysOdataAsync returns the same
        /// data inside a HealthRosterPublicHolidaysDto.
        /// </summary>
        Task<List<HealthRosterPublicHolidayDto>> GetHealthRosterPublicHolidaysAsync(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Rates and reasons are looked up for one duty assignment, so they can differ between
        /// duties.
        /// </summary>
        Task<CallOutRatesReasonsDto> GetCallOutRatesAndReasonsAsync(string query, string dutyAssignmentId, CancellationToken cancellationToken = default!);

        /// <summary>
        /// The org unit id is passed as a string here, while the swap calls take an int unitId.
        /// </summary>
        Task<HealthRosterOrgUnitDto> GetOrgUnitByIdAsync(string unitId, CancellationToken? cancellationToken = default);

        Task<HealthRosterGradeTypesDto> GetGradeTypesAsync(CancellationToken? cancellationToken = default);

        Task<HealthRosterGradesDto> GetGradesAsync(CancellationToken? cancellationToken = default);

        /// <summary>
        /// The standard shift id is a string, the same as the org unit id above.
        /// </summary>
        Task<HealthRosterStandardShiftDto> GetStandardShiftByIdAsync(string shiftId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Cancel reasons are selected by query. Reasons offered when withdrawing a duty should
        /// come from here.
        /// </summary>
        Task<CancelDutyReasonsDto> GetCancelDutyReasonsAsync(string query = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Availability type options are selected by query and feed the temp staff availability
        /// commands.
        /// </summary>
        Task<AvailabilityTypeOptions> GetAvailabilityTypeOptions(string query, CancellationToken cancellationToken = default);

        /// <summary>
        /// OData-shaped counterpart of GetHealthRosterPublicHolidaysAsync.
        /// </summary>
        Task<HealthRosterPublicHolidaysDto> GetHealthRosterPublicHolidaysOdataAsync(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Wrapped form, keyed on a start date only. The service decides the range.
        /// </summary>
        Task<RosterApiBaseResponse<LoopPersonOnCallDuties>> GetOnCallDuties(DateTime @from, CancellationToken? cancellationToken);
        /// <summary>
        /// Unwrapped form over an explicit from/to range. When calloutAsIndividualDuty is true,
        /// call-outs are returned as separate duties; by default they are not.
        /// </summary>
        Task<IList<OnCallDutyDto>> GetOnCallDuties(DateTime from, DateTime to, CancellationToken? cancellationToken, bool calloutAsIndividualDuty = false);

        /// <summary>
        /// Wrapped form. The duty assignment id is an int, the same as in the unwrapped form below.
        /// </summary>
        Task<RosterApiBaseResponse<LoopOnCallDutyAssignmentCallouts>> GetOnCallDutyAssignmentCallOutsOData(int dutyAssignmentId, CancellationToken? cancellationToken);
        /// <summary>
        /// Same query as GetOnCallDutyAssignmentCallOutsOData, returned without the
        /// RosterApiBaseResponse wrapper.
        /// </summary>
        Task<LoopOnCallDutyAssignmentCallouts> GetOnCallDutyAssignmentCallOuts(int dutyAssignmentId, CancellationToken? cancellationToken);

        /// <summary>
        /// Command-DTO form of AssignCallOuts. The other overload takes the fields separately.
        /// </summary>
        Task<RosterApiCommandResult> AssignCallOuts(AssignCalloutsCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Field-based overload. Here the duty assignment id is a string and the lock version must
        /// be the one last read for that assignment. The callouts enumerable is sent as the full
        /// set for the assignment.
        /// </summary>
        Task<RosterApiCommandResult> AssignCallOuts(string dutyAssignmentId, short lockVersion, IEnumerable<CalloutDto> callouts, CancellationToken? cancellationToken);

        /// <summary>
        /// Returns a list of lists, so each inner list is a group of call-out types. The duration
        /// is an int, and its unit is set by the service.
        /// </summary>
        Task<IList<List<CallOutType>>> GetCallOutTypes(int postingId, DateTime from, int duration, CancellationToken? cancellationToken);

        /// <summary>
        /// Adds a single call-out as a duty assignment. Editing goes through EditCallOut, which
        /// takes a non-nullable token.
        /// </summary>
        Task<RosterApiCommandResult> AddCallOutDutyAssignment(CallOutDto callOut, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to Edit CallOut
        /// </summary>
        /// <param name="editCallOutDto">The edit CallOut dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> EditCallOut(EditCallOutDto editCallOutDto, CancellationToken cancellationToken);

        /// <summary>
        /// Delete needs both the duty id and its lock version. A lock version from an older read
        /// may be rejected by the service.
        /// </summary>
        Task<RosterApiCommandResult> DeleteCallOutDutyAssignment(int dutyID, short lockVersion, CancellationToken? cancellationToken);

        /// <summary>
        /// When validApprovalStateRequired is true, only items in a valid approval state are asked
        /// for. This is the wrapped form of GetMyRosterForWeek.
        /// </summary>
        Task<RosterApiBaseResponse<LoopRosterOData>> GetMyRosterForWeekOData(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken);

        /// <summary>
        /// Unwrapped week roster. GetMyRosterForWeekWithSwaps returns the same DTO type, with swaps
        /// included.
        /// </summary>
        Task<MyRosterForWeekDto> GetMyRosterForWeek(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken);

        /// <summary>
        /// Personal roster view of an assigned duty. The timesheet view uses
        /// GetTimesheetAssignedDutyDetails, with the same id type.
        /// </summary>
        Task<AssignedDutyDetails> GetPersonalRosterAssignedDutyDetails(string dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        /// Lists the rosters open to the current person. It takes no filter.
        /// </summary>
        Task<RosterApiBaseResponse<LoopOpenRosterInfoForPerson>> GetOpenRosters(CancellationToken? cancellationToken);

        /// <summary>
        /// Wrapped vacant-duties query for one date and posting.
        /// </summary>
        Task<RosterApiBaseResponse<LoopVacantDuties>> GetAvailableDutiesOData(DateTime date, string postingId, CancellationToken? cancellationToken);

        /// <summary>
        /// Unwrapped counterpart of GetAvailableDutiesOData, with the same date and posting filter.
        /// </summary>
        Task<AvailableVacantDutiesDto> GetAvailableDuties(DateTime date, string postingId, CancellationToken? cancellationToken);

        /// <summary>
        /// Looks up a roster period by its reference id, and returns it wrapped.
        /// </summary>
        Task<RosterApiBaseResponse<RosterPeriodInfo>> GetRosterPeriodInfo(int rosterReferenceId, CancellationToken? cancellationToken);

        /// <summary>
        /// Overload that looks up a roster period by date range, and returns it unwrapped. The two
        /// overloads differ both in key and in result shape.
        /// </summary>
        Task<RosterPeriodInfo> GetRosterPeriodInfo(DateTime periodFromDate, DateTime periodToDate, CancellationToken? cancellationToken);
        /// <summary>
        /// Wrapped form, keyed by a duty reference id.
        /// </summary>
        Task<RosterApiBaseResponse<VacantDutyDetails>> GetVacantDutyDetailsOData(int dutyReferenceId, CancellationToken? cancellationToken);
        /// <summary>
        /// Unwrapped form. The parameter is named dutyId, while the wrapped form calls it
        /// dutyReferenceId.
        /// </summary>
        Task<VacantDutyDetails> GetVacantDutyDetails(int dutyId, CancellationToken? cancellationToken);
        /// <summary>
        /// Covers a range meant to be a week or less. Longer ranges are outside what the name
        /// promises.
        /// </summary>
        Task<RosterApiBaseResponse<LoopDutyRequests>> GetRequestDutiesForWeekOrLessOData(DateTime from, DateTime to, CancellationToken? cancellationToken);

        /// <summary>
        /// Other staff on the same date and posting, wrapped.
        /// </summary>
        Task<RosterApiBaseResponse<LoopOtherStaffDuties>> GetOtherStaffDutiesOData(DateTime date, string postingId, CancellationToken? cancellationToken);

        /// <summary>
        /// Unwrapped list counterpart of GetOtherStaffDutiesOData.
        /// </summary>
        Task<List<LoopOtherStaffDuty>> GetOtherStaffDuties(DateTime date, string postingId, CancellationToken? cancellationToken);

        /// <summary>
        /// Overload taking the transport DTO.
        /// </summary>
        Task<RosterApiCommandResult> RequestDuty(RequestDutyCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Overload taking the RequestDutyCommand model. Both overloads return the same result
        /// type.
        /// </summary>
        Task<RosterApiCommandResult> RequestDuty(RequestDutyCommand command, CancellationToken? cancellationToken);

        /// <summary>
        /// Removes a request attached to a duty assignment. RemoveDutyRequest below removes a
        /// standalone duty request.
        /// </summary>
        Task<RosterApiCommandResult> RemoveDutyAssignmentRequest(RemoveDutyAssignmentRequestCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Counterpart of RemoveDutyAssignmentRequest for duty requests that are not tied to an
        /// assignment.
        /// </summary>
        Task<RosterApiCommandResult> RemoveDutyRequest(RemoveDutyRequestCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Cancels an assignment that came from a personal or shared pattern. Bank duty withdrawal
        /// goes through CancelDutyAssignmentWithReason instead.
        /// </summary>
        Task<RosterApiCommandResult> CancelDutyAssignmentFromPersonalOrSharedPattern(CancelDutyAssignmentFromPersonalOrSharedPatternCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Reads the unit preferences that UpdateUnitPreferences writes.
        /// </summary>
        Task<List<UnitPreferencesDto>> GetUnitPreferences(CancellationToken? cancellationToken);

        /// <summary>
        /// Writes the preferences read by GetUnitPreferences.
        /// </summary>
        Task<RosterApiCommandResult> UpdateUnitPreferences(UpdateUnitPreferenceDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Wrapped user details. The unwrapped call returns a different type, UserDetailsResponse.
        /// </summary>
        Task<RosterApiBaseResponse<UserDetails>> GetUserDetailsOData(CancellationToken cancellationToken);


        /// <summary>
        /// Unwrapped form of GetUserDetailsOData, returning UserDetailsResponse rather than
        /// UserDetails.
        /// </summary>
        Task<UserDetailsResponse> GetUserDetails(CancellationToken cancellationToken);

        /// <summary>
        /// Wrapped counterpart of GetPersonalRosterAssignedDutyDetails.
        /// </summary>
        Task<RosterApiBaseResponse<AssignedDutyDetails>> GetAssignedDutyDetailsOData(string dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        /// The non-effective id is a string here, while the leave commands elsewhere use int ids.
        /// </summary>
        Task<RosterApiBaseResponse<NonEffectiveDetails>> GetNonEffectiveDetails(string nonEffectiveId, CancellationToken cancellationToken);

        /// <summary>
        /// Wrapped form, keyed by request id only.
        /// </summary>
        Task<RosterApiBaseResponse<DutyRequestDetails>> GetDutyRequestDetailsOData(string dutyRequestId, CancellationToken cancellationToken);

        /// <summary>
        /// Unwrapped form, which also needs the posting id.
        /// </summary>
        Task<DutyRequestDetails> GetDutyRequestDetails(string dutyRequestId, string postingId, CancellationToken cancellationToken);

        /// <summary>
        /// The activity id is an int here, while GetTimesheetActivityDetails takes it as a string.
        /// </summary>
        Task<RosterApiBaseResponse<ActivityDetails>> GetActivityDetails(int activityId, CancellationToken cancellationToken);

        /// <summary>
        /// The duty assignment id is an int, and the result is wrapped. The timesheet variant
        /// returns it unwrapped, with proposed highlighting flags.
        /// </summary>
        Task<RosterApiBaseResponse<AlsoAssignedDutyAssignments>> GetAlsoAssignedDutyAssignments(int dutyAssignmentId, CancellationToken cancellationToken);

        Task<RosterApiBaseResponse<SolveZoOrgUnitsFromTrust>> GetOrgUnitFromTrust(CancellationToken cancellationToken);

        Task<CustomerDetails> GetCustomerDetails(CancellationToken cancellationToken);

        /// <summary>
        /// Cost of an assigned bank duty, wrapped.
        /// </summary>
        Task<RosterApiBaseResponse<BankDutyCost>> GetAssignedBankDutyCost(int dutyAssignmentId, CancellationToken cancellationToken);
        /// <summary>
        /// Balances over the given range. The range is passed as-is.
        /// </summary>
        Task<PersonHoursBalancesDto> GetNetHoursLeft(DateTime @from, DateTime to, CancellationToken cancellationToken);
        Task<NormPeriodBalancesDto> GetNormPeriodBalances(DateTime @from, DateTime to, CancellationToken cancellationToken);

        /// <summary>
        /// A null posting id leaves the posting unspecified. Any value narrows the query to that
        /// posting.
        /// </summary>
        Task<List<PASessionPeriodBalanceDto>> GetSessionPeriodBalances(DateTime @from, DateTime to, int? postingId, CancellationToken cancellationToken);

        /// <summary>
        /// The token is nullable here, while most neighbouring queries take a non-nullable token.
        /// </summary>
        Task<GetCustomersResponse> GetCustomers(CancellationToken? cancellationToken);
        /// <summary>
        /// The team roster is for one posting over an explicit from/to range.
        /// </summary>
        Task<RosterApiBaseResponse<SolveZoTeamRostersSolveZoTeamRostersV1>> GetTeamRoster(DateTime from, DateTime to, int postingId, CancellationToken cancellationToken);

        /// <summary>
        /// Sends an attendance event. The command type name is spelled as declared,
        /// ProccessAttendanceEventCommandDto.
        /// </summary>
        Task<RosterApiCommandResult> ProcessAttendanceEvent(ProccessAttendanceEventCommandDto command, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the latest attendance event as of the given date.
        /// </summary>
        Task<RosterApiBaseResponse<LoopPersonAttendanceEvent>> GetLatestAttendanceEvent(DateTime @on, CancellationToken cancellationToken = default);

        /// <summary>
        /// Performs a service call to add timesheet
        /// </summary>
        /// <param name="command">The timesheet data command dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AddTimesheet(AddModifyTimesheetCommandDto command, CancellationToken? cancellationToken);

        /// <summary>
        /// Deletion takes the grouped duty model itself, not an id, so the caller must pass the
        /// model as it was read.
        /// </summary>
        Task<RosterApiCommandResult> DeleteTimesheet(AssignedDutyForPerson groupedDutyModel, CancellationToken cancellationToken);

        /// <summary>
        /// Shift groups for a posting in the week starting at weekStartDate. Callers should pass
        /// the week's first day.
        /// </summary>
        Task<List<AvailableShiftsGroup>> GetAvailableShiftGroups(string postingId, DateTime weekStartDate, CancellationToken cancellationToken);

        /// <summary>
        /// Performs a service call to add timesheet duty
        /// </summary>
        /// <param name="timesheetDutyDto">The timesheet duty data dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AddTimesheetDuty(AddTimesheetDutyDto timesheetDutyDto, CancellationToken cancellationToken);

        /// <summary>
        ///  Performs a service call to add timesheet unavailability
        /// </summary>
        /// <param name="timesheetUnavailabilityDto">The timesheet unavailability data dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AddTimesheetUnavailability(AddTimesheetUnavailabilityDto timesheetUnavailabilityDto, CancellationToken cancellationToken);

        /// <summary>
        ///  Performs a service call to get unavailabilities
        /// </summary>
        /// <param name="cancellationToken">Specified cancellationToken</param>
        /// <returns></returns>
        Task<NonEffectiveGroup> GetUnavailabilities(CancellationToken? cancellationToken);

        /// <summary>
        ///  Performs a service call to edit timesheet unavailability
        /// </summary>
        /// <param name="nonEffective">The edit timesheet unavailability data dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> EditTimesheetUnavailability(Loop.Core.Roster.Dto.EmployeeAccess.Timesheets.EditTimesheetUnavailabilityDto nonEffective, CancellationToken cancellationToken);

        /// <summary>
        ///  Performs a service call to edit timesheet duty
        /// </summary>
        /// <param name="editTimesheetDutyDto">The edit timesheet duty data dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> EditTimesheetDuty(EditTimesheetDutyDto editTimesheetDutyDto, CancellationToken cancellationToken);

        /// <summary>
        /// Hours for one posting in the week starting at weekStartDate. The method name is spelled
        /// GetHoursAssigmentsWeek as declared.
        /// </summary>
        Task<Loop.Core.Roster.Dto.EmployeeAccess.Timesheets.HoursAssignmentsWeekDto> GetHoursAssigmentsWeek(int postingId, DateTime weekStartDate, CancellationToken cancellationToken);

        /// <summary>
        /// Roster periods offered for timesheets. There is no filter, so the service decides which
        /// periods are listed.
        /// </summary>
        Task<List<Loop.Core.Roster.Dto.EmployeeAccess.Timesheets.RosterPeriodDto>> GetTimesheetRosterPeriods(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the assigned duty details metadata for a given dutyAssignmentId.
        /// </summary>
        /// <param name="dutyAssignmentId">The duty assignment id as a string.</param>
        /// <returns></returns>
         Task<AssignedDutyDetails> GetTimesheetAssignedDutyDetails(string dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the assigned activity details metadata for a given dutyAssignmentId.
        /// </summary>
        /// <param name="activityId">The activity id as a string.</param>
        /// <returns></returns>
        Task<ActivityDetails> GetTimesheetActivityDetails(string activityId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the non effective details metadata for a given rosteritemId.
        /// </summary>
        /// <param name="rosterItemId">The rosterItemId as a string.</param>
        /// <returns></returns>
        Task<NonEffectiveDetails> GetTimesheetNonEffectiveDetails(string rosterItemId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the also assigned duty assignments with proposed highlighting flags.
        /// </summary>
        /// <param name="dutyAssignmentId">The duty assignment id.</param>
        /// <returns></returns>
        Task<AlsoAssignedDutyAssignments> GetTimesheetAlsoAssignedDutyAssignments(int dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        ///  Performs a service call to delete timesheet unavailability
        /// </summary>
        /// <param name="nonEffective">The delete timesheet unavailability data dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> DeleteTimesheetNonEffective(NonEffectiveForPerson nonEffective, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the collection of overtime rates that are valid during the duty.
        /// </summary>
        /// <param name="dutyAssignmentId">The duty assignment Id.</param>
        /// <returns></returns>
        Task<List<OvertimeRate>> GetOvertimeRates(int dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the overtime reasons.
        /// </summary>
        /// <returns></returns>
        Task<List<OvertimeReason>> GetOvertimeReasons(CancellationToken cancellationToken);

        /// <summary>
        /// Performs a service call to assigns overtime(not applicable for advanced overtime).
        /// </summary>
        /// <param name="assignAdvancedOvertimeDto">The assign overtime dto.</param>
        /// <returns></returns>
        Task<RosterApiCommandResult> AssignAdvancedOvertime(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto, CancellationToken cancellationToken);

        /// <summary>
        /// Performs a service call to assigns advanced overtime and award
        /// </summary>
        Task<RosterApiCommandResult> AssignAdvancedOvertimeAndAward(int dutyAssignmentId, short lockVersion, DateTime startDate, DateTime endDate, int restTime, string planChangeNotes, AssignAdvancedOvertimeAndAwardDTOs allowancesAndOvertimes, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the allowance reasons.
        /// </summary>
        /// <returns></returns>
        Task<List<AllowanceReason>> GetAllowanceReasons(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the available work rates collection for allowances which are valid during the duty.
        /// </summary>
        /// <param name="dutyAssignmentId">The duty assignment Id.</param>
        /// <returns></returns>
        Task<List<AllowanceRate>> GetWorkratesForAllowances(int dutyAssignmentId, CancellationToken cancellationToken);

        /// <summary>
        /// Adds the external calendar asynchronous.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task AddExternalCalendar(AddExternalCalendarCommand command, CancellationToken? cancellationToken);

        /// <summary>
        /// Performs a service call to edit an external calendar.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task EditExternalCalendar(EditExternalCalendarCommand command, CancellationToken? cancellationToken);

        /// <summary>
        /// Lists the person's external calendars. The add, edit, remove and hide commands return no
        /// result, so re-read this list to see their effect.
        /// </summary>
        Task<List<ExternalCalendar>> GetExternalCalendars(CancellationToken? cancellationToken);

        /// <summary>
        /// Returns no result. Failure can only surface through the task.
        /// </summary>
        Task RemoveExternalCalendar(RemoveExternalCalendarCommand command, CancellationToken? cancellationToken);

        /// <summary>
        /// Hides calendars without removing them. RemoveExternalCalendar is the call that removes
        /// one.
        /// </summary>
        Task HideExternalCalendars(HideExternalCalendarCommand command, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the person pay period confirmations.
        /// </summary>
        /// <returns></returns>
        Task<PersonPayPeriodConfirmationsDto> GetPersonPayPeriodConfirmations(CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the historical person pay period confirmations.
        /// </summary>
        /// <param name="from">The start date.</param>
        /// <param name="to">The end date.</param>
        /// <returns></returns>
        Task<PersonHistoricalPayPeriodConfirmationsDto> GetPersonHistoricalPayPeriodConfirmations(DateTime from, DateTime to, CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the person historical pay period confirmations date range.
        /// </summary>
        /// <returns></returns>
        Task<PersonHistoricalPayPeriodConfirmationsDateRangeDto> GetPersonHistoricalPayPeriodConfirmationsDateRange(CancellationToken? cancellationToken);

        /// <summary>
        /// Gets the person pay period confirmations Roster.
        /// </summary>
        /// <param name="from">The period start date.</param>
        /// <param name="to">The period end date.</param>
        /// <param name="validApprovalStateRequired">if set to <c>true</c> [valid approval state required].</param>
        /// <returns></returns>
        Task<MyRosterForWeekDto> GetPersonPayPeriodConfirmationsRoster(DateTime from, DateTime to, bool validApprovalStateRequired, CancellationToken cancellationToken);
        /// <summary>
        /// Agree and disagree share one call. The DTO carries which one is meant.
        /// </summary>
        Task<RosterApiCommandResult> AgreeDisagreePersonPayPeriodConfirmation(AgreeDisagreePersonPayPeriodConfirmationDto agreeDisagreePersonPayPeriodConfirmationDto, CancellationToken cancellationToken);
        /// <summary>
        /// Same shape as GetMyRosterForWeek, with swap information included.
        /// </summary>
        Task<MyRosterForWeekDto> GetMyRosterForWeekWithSwaps(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken);

        /// <summary>
        /// Baskets the person sent, filtered by status names. The status strings must match the
        /// names the service uses.
        /// </summary>
        Task<IEnumerable<SwapBasketDto>> GetRequestedSwapBaskets(List<string> swapStatuses, CancellationToken cancellationToken);
        /// <summary>
        /// Details of a basket from the requester's side. GetReceivingSwapBasketDetails is the
        /// recipient's side.
        /// </summary>
        Task<SwapBasketDetailsDto> GetRequestingSwapBasketDetails(int basketId, CancellationToken cancellationToken);
        /// <summary>
        /// Baskets the person received, filtered by the same status names as the requested list.
        /// </summary>
        Task<IEnumerable<SwapBasketDto>> GetReceivedSwapBaskets(List<string> swapStatuses, CancellationToken cancellationToken);
        /// <summary>
        /// Recipient-side counterpart of GetRequestingSwapBasketDetails.
        /// </summary>
        Task<SwapBasketDetailsDto> GetReceivingSwapBasketDetails(int basketId, CancellationToken cancellationToken);
        /// <summary>
        /// The basket id and basket lock version default to -1 and the note to empty. Pass real
        /// basket values when they are known, and leave them unset to act on the recipient record
        /// only.
        /// </summary>
        Task<RosterApiCommandResult> AcceptSwapRequest(int swapRecipientId, short swapRecipientLockVersion, CancellationToken cancellationToken, int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "");
        /// <summary>
        /// Same defaults as AcceptSwapRequest: -1 for the basket id and lock version, empty for the
        /// note.
        /// </summary>
        Task<RosterApiCommandResult> DeclineSwapRequest(int swapRecipientId, short swapRecipientLockVersion, CancellationToken cancellationToken, int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "");
        /// <summary>
        /// Requester-side cancel. It needs the basket's id and current lock version.
        /// </summary>
        Task<RosterApiCommandResult> CancelAndDeleteSwapRequest(int swapBasketId, short swapBasketLockVersion, CancellationToken cancellationToken, string note = "");
        /// <summary>
        /// Recipient-side cancel, with the same -1 basket defaults as accept and decline.
        /// </summary>
        Task<RosterApiCommandResult> CancelSwapRequestAsRecipient(int swapRecipientId, short swapRecipientLockVersion, CancellationToken cancellationToken, int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "");
        /// <summary>
        /// Creates a basket for one assigned duty and starts the candidate search. Results are read
        /// later through SwapCandidatesSearchSummaryData.
        /// </summary>
        Task<EmployeeAccessCommandResult> CreateSwapBasketAndStartSearch(int postingId, int dutyAssignmentId, CancellationToken cancellationToken);
        /// <summary>
        /// Summary of the search started by CreateSwapBasketAndStartSearch for this basket.
        /// </summary>
        Task<SwapCandidatesSearchSummaryDataDto> SwapCandidatesSearchSummaryData(int basketId, CancellationToken cancellationToken);
        /// <summary>
        /// Needs the basket's current lock version, the same as cancel.
        /// </summary>
        Task<RosterApiCommandResult> AbandonSwapBasket(int swapBasketId, short swapBasketLockVersion, CancellationToken cancellationToken);
        /// <summary>
        /// The key is the candidate id, not the basket id.
        /// </summary>
        Task<SwapBasketDetailsDto> GetCandidateSwapBasketDetails(int swapCandidateId, CancellationToken cancellationToken);

        /// <summary>
        /// Sends a swap request for a chosen candidate. The basket lock version must be current,
        /// and the note defaults to empty.
        /// </summary>
        Task<RosterApiCommandResult> RequestMatchedSwap(int swapBasketId, int swapCandidateId, short swapBasketLockVersion, CancellationToken cancellationToken, string note = "");

        Task<SwapBasketsSummaryData> GetSwapBasketsSummary(CancellationToken cancellationToken);
        /// <summary>
        /// Assesses the proposed swap of the listed candidates against the recipient's posting.
        /// </summary>
        Task<ProposedSwapAssessmentsDto> GetAssessProposedSwap(int swapBasketID, List<int> swapCandidateIds, int recipientPostingId, CancellationToken cancellationToken);

        /// <summary>
        /// Filter options for swap candidates in one unit over a from/to range.
        /// </summary>
        Task<SwapFilterDetailsDataDto> GetSwapCandidateFilters(int unitId, DateTime from, DateTime to, CancellationToken cancellationToken);
        /// <summary>
        /// Swap date configuration for one unit, starting from the given date.
        /// </summary>
        Task<OrgUnitSwapsConfigurationDataDto> GetOrgUnitSwapDates(int unitId, DateTime from, CancellationToken cancellationToken);
    }

}
