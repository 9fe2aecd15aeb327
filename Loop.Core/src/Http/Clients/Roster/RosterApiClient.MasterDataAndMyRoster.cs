/*
 * Sends roster commands and reads roster and master data over HTTP. Command methods post a DTO and
 * pass the reply to GetCommandResult. Master data reads call GetODataAsync with a default query
 * when the caller's query is blank, and with a service name picked by GetRosterODataService. Most
 * reads through the EmployeeAccessProxy routes receive a list of EmployeeAccessResponse<string>
 * wrappers, take the first one and deserialize its Result JSON text into a typed DTO; if any step
 * yields nothing or throws, the DTO stays null. Methods marked Obsolete keep the older routes
 * working.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.HealthRoster.Grades;
using Loop.Core.Roster.Dto.HealthRoster.OrgUnits;
using Loop.Core.Roster.Dto.HealthRoster.PublicHolidays;
using Loop.Core.Roster.Dto.HealthRoster.Settings;
using Loop.Core.Roster.Dto.HealthRoster.Shifts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.RecordAvailability;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto.BankDuties;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        /// <summary>
        /// Posts the command to "requestforstudyleave" and hands the reply to GetCommandResult. The
        /// three methods that follow, and the older AssignCallOuts overload, use the same two steps
        /// with their own route names.
        /// </summary>
        public async Task<RosterApiCommandResult> RequestForStudyLeave(RequestStudyLeaveCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await this.PostAsync<RequestStudyLeaveCommandDto, RosterApiCommandResultResponse>("requestforstudyleave", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(result);
        }

        public async Task<RosterApiCommandResult> RequestOtherLeave(RequestOtherLeaveCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await this.PostAsync<RequestOtherLeaveCommandDto, RosterApiCommandResultResponse>("requestforotherleave", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(result);
        }

        public async Task<RosterApiCommandResult> RemoveNonEffective(RemoveNonEffectiveCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await this.PostAsync<RemoveNonEffectiveCommandDto, RosterApiCommandResultResponse>("removenoneffective", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(result);
        }

        public async Task<RosterApiCommandResult> CancelNonEffective(CancelNonEffectiveCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await this.PostAsync<CancelNonEffectiveCommandDto, RosterApiCommandResultResponse>("cancelnoneffective", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(result);
        }

        /// <summary>
        /// The date goes out as the "on" query parameter after GetFormattedDateTimeParameter
        /// formats it, and the response is returned exactly as deserialized.
        /// </summary>
        public async Task<RosterApiBaseResponse<LocationView>> GetLocationRoster(DateTime from, CancellationToken cancellationToken)
        {
            return await this.GetAsync<RosterApiBaseResponse<LocationView>>("locationroster", cancellationToken, new Dictionary<string, string> { { "on", GetFormattedDateTimeParameter(from) } }).ConfigureAwait(false);
        }

        #region each call per master data
        /// <summary>
        /// A null, empty or whitespace query falls back to "/Settings". Any other value is passed
        /// on verbatim, so the caller owns its OData syntax. This default keeps a leading slash,
        /// which the other defaults in this file do not have.
        /// </summary>
        public async Task<HealthRosterSettingsDto> GetHealthRosterSettingsAsync(string query, CancellationToken cancellationToken = default)
        {
            if(string.IsNullOrWhiteSpace(query))
            {
                query = "/Settings";
            }

            return await this.GetODataAsync<HealthRosterSettingsDto>(query, GetRosterODataService(RosterServiceEnum.ReferenceData), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads holidays through the proxy rather than OData. The body is a list of wrappers whose
        /// Result holds JSON text, and only the first wrapper is used.
        /// </summary>
        public async Task<List<HealthRosterPublicHolidayDto>> GetHealthRosterPublicHolidaysAsync(
            CancellationToken? cancellationToken = default)
        {
            //get an employee access proxy respone object typed as a string

            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/PublicHolidays/PublicHolidays", cancellationToken).ConfigureAwait(false);


            // A null response and an empty list both end here as null, so the method then returns
            // null rather than an empty list.
            var employeeAccessResponse = response?.FirstOrDefault();

            List<HealthRosterPublicHolidayDto> dto = null;

            // A null Result skips deserialization, leaving dto null.
            if (employeeAccessResponse?.Result != null)
            {
                try
                {
                    // JSON that does not match the list shape throws. The catch writes the
                    // exception to the console and the method returns null, so the caller cannot
                    // tell a parse failure from no data.
                    dto = JsonConvert.DeserializeObject<List<HealthRosterPublicHolidayDto>>(employeeAccessResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;

        }

        /// <summary>
        /// Serves callers of the older OData route and expands PublicHolidayType in the same
        /// request. GetValueOrDefault turns a null token into default(CancellationToken), which can
        /// never be cancelled.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetHealthRosterPublicHolidaysAsync")]
        public async Task<HealthRosterPublicHolidaysDto> GetHealthRosterPublicHolidaysOdataAsync(
            CancellationToken? cancellationToken = default)
        {
            return await this.GetODataAsync<HealthRosterPublicHolidaysDto>("PublicHolidays?$expand=PublicHolidayType", GetRosterODataService(RosterServiceEnum.ReferenceData), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        /// <summary>
        /// dutyAssignmentId is only used to build the default query and is ignored when a query is
        /// supplied. It is interpolated unquoted into the filter: for example, "42" gives
        /// "RatesAndReasons?$filter=ID eq 42".
        /// </summary>
        public async Task<CallOutRatesReasonsDto> GetCallOutRatesAndReasonsAsync(string query, string dutyAssignmentId, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                query = $"RatesAndReasons?$filter=ID eq {dutyAssignmentId}";
            }

            return await this.GetODataAsync<CallOutRatesReasonsDto>(query, GetRosterODataService(RosterServiceEnum.LoopRostering), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// unitId becomes the OData key inside parentheses, so "17" gives "OrgUnits(17)". This is
        /// the one call in the file aimed at the AllocateSolveZo service.
        /// </summary>
        public async Task<HealthRosterOrgUnitDto> GetOrgUnitByIdAsync(string unitId, CancellationToken? cancellationToken = default)
        {
            return await this.GetODataAsync<HealthRosterOrgUnitDto>($"OrgUnits({unitId})", GetRosterODataService(RosterServiceEnum.AllocateSolveZo), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        /// <summary>
        /// Same key-in-parentheses pattern as GetOrgUnitByIdAsync, but against ReferenceData; for
        /// example, "5" gives "StandardShifts(5)".
        /// </summary>
        public async Task<HealthRosterStandardShiftDto> GetStandardShiftByIdAsync(string shiftId, CancellationToken? cancellationToken = default)
        {
            return await this.GetODataAsync<HealthRosterStandardShiftDto>($"StandardShifts({shiftId})", GetRosterODataService(RosterServiceEnum.ReferenceData), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        /// <summary>
        /// This method and GetGradesAsync below fetch whole entity sets with no filter, and offer
        /// no query override.
        /// </summary>
        public async Task<HealthRosterGradeTypesDto> GetGradeTypesAsync(CancellationToken? cancellationToken = default)
        {
            return await this.GetODataAsync<HealthRosterGradeTypesDto>("GradeTypes", GetRosterODataService(RosterServiceEnum.ReferenceData), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        public async Task<HealthRosterGradesDto> GetGradesAsync(CancellationToken? cancellationToken = default)
        {
            return await this.GetODataAsync<HealthRosterGradesDto>("Grades", GetRosterODataService(RosterServiceEnum.ReferenceData), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
        }

        /// <summary>
        /// The default selects only ID, Name, Description and IsObsolete, so any other DTO fields
        /// stay at their defaults unless the caller passes its own query.
        /// </summary>
        public async Task<CancelDutyReasonsDto> GetCancelDutyReasonsAsync(string query = null, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                query = "CancelDutyReasons?$select=ID,Name,Description,IsObsolete";
            }

            return await this.GetODataAsync<CancelDutyReasonsDto>(query, GetRosterODataService(RosterServiceEnum.LoopRostering), cancellationToken).ConfigureAwait(false);
        }
        #endregion
        #region HELPER_METHODS

        /// <summary>
        /// A blank query falls back to the bare entity set name; a non-blank one is sent as given
        /// to LoopRostering.
        /// </summary>
        public async Task<AvailabilityTypeOptions> GetAvailabilityTypeOptions(string query, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                query = "TempStaffDefaultAvailabilityTypes";
            }

            return await this.GetODataAsync<AvailabilityTypeOptions>(query, GetRosterODataService(RosterServiceEnum.LoopRostering), cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// The fallback string is sent exactly as written, so it must match the entity set name the
        /// LoopRostering service exposes.
        /// </summary>
        public async Task<FeatureToggles> GetFeatureToggles(string query = null, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                query = "FeatureToggless";
            }

            return await this.GetODataAsync<FeatureToggles>(query, GetRosterODataService(RosterServiceEnum.LoopRostering), cancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region odata
        /// <summary>
        /// Turns the enum into the service-name string that GetODataAsync receives. Any value
        /// outside the four handled cases yields null, so a new enum member needs its own case
        /// here.
        /// </summary>
        private static string GetRosterODataService(RosterServiceEnum service)
        {
            switch (service)
            {
                case RosterServiceEnum.ReferenceData:
                    return "ReferenceData";
                case RosterServiceEnum.LoopRostering:
                    return "LoopRostering";
                case RosterServiceEnum.AllocateSolveZo:
                    return "AllocateSolveZo";
                case RosterServiceEnum.AllocateSolveZoSearch:
                    return "AllocateSolveZoSearch";
                default:
                    return null;
            }
        }

        #endregion

        #region ODATA ROSTER ENDPOINTS
        #region on call duties

        /// <summary>
        /// Older overload taking only a start date. It sends "from" to the "oncallduties" route and
        /// returns the response without unpacking it.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetOnCallDuties(DateTime from, DateTime to, CancellationToken? cancellationToken")]
        public async Task<RosterApiBaseResponse<LoopPersonOnCallDuties>> GetOnCallDuties(DateTime from, CancellationToken? cancellationToken)
        {
            return await this.GetAsync<RosterApiBaseResponse<LoopPersonOnCallDuties>>("oncallduties", cancellationToken, new Dictionary<string, string> { { "from", GetFormattedDateTimeParameter(from) } }).ConfigureAwait(false);
        }
        
        /// <summary>
        /// calloutAsIndividualDuty is sent via bool.ToString(), so it goes out as "True" or "False"
        /// next to the formatted from and to bounds.
        /// </summary>
        public async Task<IList<OnCallDutyDto>> GetOnCallDuties(DateTime from, DateTime to, CancellationToken? cancellationToken, bool calloutAsIndividualDuty = false)
        {

            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/DutyAssignment/OnCallDutyAssignmentsForPerson", cancellationToken, new Dictionary<string, string>
                {
                    { "from", GetFormattedDateTimeParameter(from) }, 
                    { "to", GetFormattedDateTimeParameter(to)},
                    {"calloutAsIndividualDuty", calloutAsIndividualDuty.ToString()}
                }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            IList<OnCallDutyDto> dto = null;
            // Only the wrapper is checked here. Its Result goes straight to the deserializer, and
            // any exception thrown there is caught below, leaving dto null.
            if (eaResponse != null)
            {
                try
                {
                    // Deserialized as List<OnCallDutyDto>, which satisfies the IList return type.
                    dto = JsonConvert.DeserializeObject<List<OnCallDutyDto>>(eaResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }

        /// <summary>
        /// Older route that sends the integer id as its decimal string under "dutyAssignmentId" and
        /// returns the raw response.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetOnCallDutyAssignmentCallOuts")]
        public async Task<RosterApiBaseResponse<LoopOnCallDutyAssignmentCallouts>> GetOnCallDutyAssignmentCallOutsOData(int dutyAssignmentId, CancellationToken? cancellationToken)
        {
            return await this.GetAsync<RosterApiBaseResponse<LoopOnCallDutyAssignmentCallouts>>("oncalldutyassignmentcallouts", cancellationToken, new Dictionary<string, string> { { "dutyAssignmentId", dutyAssignmentId.ToString() } }).ConfigureAwait(false);
        }

        /// <summary>
        /// Unpacks the proxy reply the same way GetOnCallDuties does, but the Result JSON holds a
        /// single object rather than a list.
        /// </summary>
        public async Task<LoopOnCallDutyAssignmentCallouts> GetOnCallDutyAssignmentCallOuts(int dutyAssignmentId, CancellationToken? cancellationToken)
        {
            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/DutyAssignment/CalloutsForOnCall", cancellationToken, new Dictionary<string, string>
                {
                    { "dutyAssignmentId", dutyAssignmentId.ToString() }
                }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            LoopOnCallDutyAssignmentCallouts dto = null;
            if (eaResponse != null)
            {
                try
                {
                    dto = JsonConvert.DeserializeObject<LoopOnCallDutyAssignmentCallouts>(eaResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }

        /// <summary>
        /// In the older form the whole command DTO is the request body, and the reply goes through
        /// GetCommandResult.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use AssignCallOuts(int dutyAssignmentId, short lockVersion...")]
        public async Task<RosterApiCommandResult> AssignCallOuts(AssignCalloutsCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await this.PostAsync<AssignCalloutsCommandDto, RosterApiCommandResultResponse>("assigncallouts", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(result);
        }

        /// <summary>
        /// The id and lockVersion travel as query parameters and the callouts as the body. ToList
        /// enumerates the sequence once before posting; a null callouts makes ToList throw before
        /// any request is sent.
        /// </summary>
        public async Task<RosterApiCommandResult> AssignCallOuts(string dutyAssignmentId, short lockVersion, 
            IEnumerable<CalloutDto> callouts, CancellationToken? cancellationToken)
        {
            var parameters = new Dictionary<string, string> { { "dutyAssignmentID", dutyAssignmentId }, { "lockVersion", lockVersion.ToString() } };

            var calloutAssignmentEmployeeAccessResponse = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/DutyAssignment/AssignCallouts", callouts.ToList(),
                cancellationToken, parameters).ConfigureAwait(false);

            // Here the wrapper is typed, so Result is already a RosterApiCommandResult and is
            // returned directly without GetCommandResult. A null response gives null.
            return calloutAssignmentEmployeeAccessResponse?.Result;
        }

        #endregion

        #region my roster for week
        /// <summary>
        /// Returns the deserialized route response as is, with no wrapper unpacking.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetMyRosterForWeek")]
        public async Task<RosterApiBaseResponse<LoopRosterOData>> GetMyRosterForWeekOData(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken)
        {
            var result = await this.GetAsync<RosterApiBaseResponse<LoopRosterOData>>("myrosterforweek", cancellationToken, new Dictionary<string, string> { { "from", GetFormattedDateTimeParameter(from) }, { "validApprovalStateRequired", validApprovalStateRequired.ToString() } }).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// The proxy route names the start parameter "weekStartDate" even though the argument is
        /// called from. validApprovalStateRequired is sent as "True" or "False".
        /// </summary>
        public async Task<MyRosterForWeekDto> GetMyRosterForWeek(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken)
        {
            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/Roster/MyRosterForWeek", cancellationToken, new Dictionary<string, string>
                {
                    { "weekStartDate", GetFormattedDateTimeParameter(from) }, { "validApprovalStateRequired", validApprovalStateRequired.ToString() }
                }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            MyRosterForWeekDto dto = null;
            // Both a missing first wrapper and a null Result skip deserialization and return null.
            if (eaResponse?.Result != null)
            {
                try
                {
                    dto = JsonConvert.DeserializeObject<MyRosterForWeekDto>(eaResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }
        
        #endregion
        #region net hours

        /// <summary>
        /// Both date bounds pass through GetFormattedDateTimeParameter. The Result JSON is read as
        /// a single PersonHoursBalancesDto rather than a list.
        /// </summary>
        public async Task<PersonHoursBalancesDto> GetNetHoursLeft(
            DateTime from, DateTime to, CancellationToken cancellationToken)
        {
            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/Accounts/PersonHoursBalances", cancellationToken, new Dictionary<string, string>
                {
                    { "from", GetFormattedDateTimeParameter(from) },
                    { "to", GetFormattedDateTimeParameter(to) }
                }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            PersonHoursBalancesDto dto = null;
            if (eaResponse?.Result != null)
            {
                try
                {
                    dto = JsonConvert.DeserializeObject<PersonHoursBalancesDto>(eaResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }

        #endregion
        #region personal roster

        /// <summary>
        /// The proxy returns a JSON array even though it is queried by one "id". Only the first
        /// element is kept, so an empty array gives null and any extra elements are dropped.
        /// </summary>
        public async Task<AssignedDutyDetails> GetPersonalRosterAssignedDutyDetails(
            string dutyAssignmentId, CancellationToken cancellationToken)
        {
            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/DutyAssignment/DutyAssignmentDetails",
                cancellationToken,
                new Dictionary<string, string> { {"id",dutyAssignmentId} }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            AssignedDutyDetails dto = null;
            if (eaResponse?.Result != null)
            {
                try
                {
                    // The null-conditional handles a payload of JSON null, which deserializes to a
                    // null list instead of throwing.
                    dto = JsonConvert.DeserializeObject<List<AssignedDutyDetails>>(eaResponse.Result)?.FirstOrDefault();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }

        #endregion


        #region hours balance

        /// <summary>
        /// Same request and unpacking shape as GetNetHoursLeft, but it calls
        /// PersonHoursPeriodBalances and reads the Result as a NormPeriodBalancesDto.
        /// </summary>
        public async Task<NormPeriodBalancesDto> GetNormPeriodBalances(
            DateTime from, DateTime to, CancellationToken cancellationToken)
        {
            var response = await this.GetAsync<List<EmployeeAccessResponse<string>>>(
                "EmployeeAccessProxy/Accounts/PersonHoursPeriodBalances", cancellationToken, new Dictionary<string, string>
                {
                    { "from", GetFormattedDateTimeParameter(from) },
                    { "to", GetFormattedDateTimeParameter(to) }
                }).ConfigureAwait(false);

            var eaResponse = response?.FirstOrDefault();
            NormPeriodBalancesDto dto = null;
            if (eaResponse?.Result != null)
            {
                try
                {
                    // As in the other proxy reads, a payload that does not fit the DTO is logged
                    // to the console and the method returns null.
                    dto = JsonConvert.DeserializeObject<NormPeriodBalancesDto>(eaResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return dto;
        }

        #endregion
        #endregion
    }
}
