/*
 * Reads pay-period balances and confirmations, vacant duties, roster period info and other staff's
 * duties from the roster service, and sends duty requests and confirmation changes. The newer read
 * methods call an EmployeeAccessProxy path through GetAsync and use only the first item of the
 * returned list of wrappers. They deserialize that item's string Result with Json.NET into the
 * target DTO. If the wrapper is missing, or parsing fails, they print the exception to the console
 * and return null instead of throwing. Methods marked Obsolete call the older endpoints. Command
 * methods send their data either as query parameters with an empty object body, or as a JSON body
 * whose reply goes through GetCommandResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.RequestDuty;
using Newtonsoft.Json;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        /// <summary>
        /// The range and posting are sent as query parameters. A null postingId still adds the
        /// postingID key, because Nullable&lt;int&gt;.ToString() returns an empty string when there
        /// is no value.
        /// </summary>
        public async Task<List<PASessionPeriodBalanceDto>> GetSessionPeriodBalances(DateTime from, DateTime to, int? postingId, CancellationToken cancellationToken)
        {
            var employeeAccessResponseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Accounts/SessionPeriodBalances", cancellationToken, new Dictionary<string, string>
            {
                { "from", GetFormattedDateTimeParameter(@from) },
                { "to", GetFormattedDateTimeParameter(to) },
                { "postingID", postingId.ToString() },
            }).ConfigureAwait(false);

            // A null list and an empty list both end here as a null wrapper and fall through to
            // the null return. Any wrappers after the first are ignored.
            var employeeAccessResponse = employeeAccessResponseList?.FirstOrDefault();
            if (employeeAccessResponse?.Result != null)
            {
                try
                {
                    // The payload is a list of lists, and SelectMany flattens it into one list.
                    // For example, [[a, b], [c]] becomes [a, b, c]. A JSON null payload makes
                    // results null, so the method returns null.
                    var results = JsonConvert.DeserializeObject<List<List<PASessionPeriodBalanceDto>>>(employeeAccessResponse.Result);
                    return results?.SelectMany(x => x).ToList();
                }
                catch (Exception e)
                {
                    // Every failure, including malformed JSON, is only written to the console. The
                    // caller therefore gets the same null as when the service sent no data, and
                    // cannot tell the two apart.
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// No query parameters are sent, so the service picks the confirmations from the caller's
        /// own context.
        /// </summary>
        public async Task<PersonPayPeriodConfirmationsDto> GetPersonPayPeriodConfirmations(CancellationToken? cancellationToken)
        {
            const string url = "EmployeeAccessProxy/PayPeriodConfirmations/PersonPayPeriodConfirmations";
            var employeeAccessResponseList = await GetAsync<List<EmployeeAccessResponse<string>>>(url, cancellationToken).ConfigureAwait(false);
            var employeeAccessResponse = employeeAccessResponseList?.FirstOrDefault();
            // Only the wrapper is checked here, not its Result. A null Result reaches
            // DeserializeObject, which throws on null input, and the catch below turns that into a
            // null return as well.
            if (employeeAccessResponse != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<PersonPayPeriodConfirmationsDto>(employeeAccessResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the current-period call, this one limits the historical confirmations to the
        /// from/to range given as query parameters.
        /// </summary>
        public async Task<PersonHistoricalPayPeriodConfirmationsDto> GetPersonHistoricalPayPeriodConfirmations(DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            var employeeAccessResponseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/PayPeriodConfirmations/PersonHistoricalPayPeriodConfirmations", cancellationToken, new Dictionary<string, string>
            {
                { "from", GetFormattedDateTimeParameter(@from) },
                { "to", GetFormattedDateTimeParameter(to) },
            }).ConfigureAwait(false);

            var employeeAccessResponse = employeeAccessResponseList?.FirstOrDefault();
            if (employeeAccessResponse?.Result != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<PersonHistoricalPayPeriodConfirmationsDto>(employeeAccessResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// Takes no parameters. The reply describes the date range that historical confirmations
        /// can be asked for, and callers can use it to pick from/to for
        /// GetPersonHistoricalPayPeriodConfirmations.
        /// </summary>
        public async Task<PersonHistoricalPayPeriodConfirmationsDateRangeDto> GetPersonHistoricalPayPeriodConfirmationsDateRange(CancellationToken? cancellationToken)
        {
            const string url = "EmployeeAccessProxy/PayPeriodConfirmations/PersonHistoricalPayPeriodConfirmationsDateRange";
            var employeeAccessResponseList = await GetAsync<List<EmployeeAccessResponse<string>>>(url, cancellationToken).ConfigureAwait(false);
            var employeeAccessResponse = employeeAccessResponseList?.FirstOrDefault();
            if (employeeAccessResponse?.Result != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<PersonHistoricalPayPeriodConfirmationsDateRangeDto>(employeeAccessResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// validApprovalStateRequired is sent as bool.ToString(), that is "True" or "False" with a
        /// capital first letter.
        /// </summary>
        public async Task<MyRosterForWeekDto> GetPersonPayPeriodConfirmationsRoster(DateTime from, DateTime to, bool validApprovalStateRequired, CancellationToken cancellationToken)
        {
            var employeeAccessResponseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/PayPeriodConfirmations/PersonPayPeriodConfirmationsRoster", cancellationToken, new Dictionary<string, string>
            {
                { "from", GetFormattedDateTimeParameter(@from) },
                { "to", GetFormattedDateTimeParameter(to) },
                { "validApprovalStateRequired", validApprovalStateRequired.ToString() },
            }).ConfigureAwait(false);

            var employeeAccessResponse = employeeAccessResponseList?.FirstOrDefault();
            if (employeeAccessResponse?.Result != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<MyRosterForWeekDto>(employeeAccessResponse.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// The confirmation change travels entirely in the query string. The POST body is an empty
        /// object. LockVersion is forwarded unchanged from the DTO.
        /// </summary>
        public async Task<RosterApiCommandResult> AgreeDisagreePersonPayPeriodConfirmation(AgreeDisagreePersonPayPeriodConfirmationDto agreeDisagreePersonPayPeriodConfirmationDto, CancellationToken cancellationToken)
        {
            const string url = "EmployeeAccessProxy/PayPeriodConfirmations/ChangePersonPayPeriodConfirmationState";

            var queryParams = new Dictionary<string, string>
            {
                { "personPayPeriodConfirmationID", agreeDisagreePersonPayPeriodConfirmationDto.PersonPayPeriodConfirmationID },
                { "isAgreed", agreeDisagreePersonPayPeriodConfirmationDto.IsAgreed.ToString() },
                { "comments", agreeDisagreePersonPayPeriodConfirmationDto.Comments },
                { "lockVersion", agreeDisagreePersonPayPeriodConfirmationDto.LockVersion.ToString() },
            };

            // The reply's Result is typed directly as RosterApiCommandResult here, so no manual
            // JSON step is needed. A null response gives a null result.
            var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>(url, new Object(), cancellationToken, queryParams).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Returns the service's wrapper as is, without unwrapping or catching errors, so callers
        /// handle its shape themselves.
        /// </summary>
        public async Task<RosterApiBaseResponse<LoopOpenRosterInfoForPerson>> GetOpenRosters(CancellationToken? cancellationToken)
        {
            var response = await GetAsync<RosterApiBaseResponse<LoopOpenRosterInfoForPerson>>("getopenrosters", cancellationToken).ConfigureAwait(false);
            return response;
        }

        [Obsolete("OData endpoint for backward compatibility - use GetAvailableDuties")]
        public async Task<RosterApiBaseResponse<LoopVacantDuties>> GetAvailableDutiesOData(DateTime date, string postingId, CancellationToken? cancellationToken)
        {
            // The raw wrapper is returned, so any exception from GetAsync reaches the caller. The
            // proxy methods, by contrast, only catch errors in deserialization.
            var response = await GetAsync<RosterApiBaseResponse<LoopVacantDuties>>("availabledutiesfordate", cancellationToken, new Dictionary<string, string>
            {
                { "on", GetFormattedDateTimeParameter(date) },
                { "postingID", postingId },
            }).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Sends the same "on" and "postingID" keys as the obsolete call, but to the proxy path,
        /// and unwraps the string payload into AvailableVacantDutiesDto.
        /// </summary>
        public async Task<AvailableVacantDutiesDto> GetAvailableDuties(DateTime date, string postingId, CancellationToken? cancellationToken)
        {
            var responseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyRequests/AvailableVacantDuties", cancellationToken, new Dictionary<string, string>
            {
                { "on", GetFormattedDateTimeParameter(date) },
                { "postingID", postingId },
            }).ConfigureAwait(false);

            var response = responseList?.FirstOrDefault();
            // As in GetPersonPayPeriodConfirmations, only the wrapper is null-checked. A null
            // payload becomes an exception inside the try and ends as a null return.
            if (response != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<AvailableVacantDutiesDto>(response.Result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        /// <summary>
        /// This overload is chosen when an int reference id is passed. The newer overload takes two
        /// DateTimes, so the two calls never clash.
        /// </summary>
        [Obsolete("OData endpoint for backward compatibility - use GetRosterPeriodInfo(DateTime periodFromDate, DateTime periodToDate...")]
        public async Task<RosterApiBaseResponse<RosterPeriodInfo>> GetRosterPeriodInfo(int rosterReferenceId, CancellationToken? cancellationToken)
        {
            var response = await GetAsync<RosterApiBaseResponse<RosterPeriodInfo>>("rosterperiodinfo", cancellationToken, new Dictionary<string, string>
            {
                { "rosterReferenceID", rosterReferenceId.ToString() },
            }).ConfigureAwait(false);

            return response;
        }

        public async Task<RosterPeriodInfo> GetRosterPeriodInfo(DateTime periodFromDate, DateTime periodToDate, CancellationToken? cancellationToken)
        {
            var responseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyRequests/RosterPeriodInfo", cancellationToken, new Dictionary<string, string>
            {
                { "periodFromDate", GetFormattedDateTimeParameter(periodFromDate) },
                { "periodToDate", GetFormattedDateTimeParameter(periodToDate) },
            }).ConfigureAwait(false);

            var response = responseList?.FirstOrDefault();
            if (response != null)
            {
                try
                {
                    // The service returns a list even for a single period, and only its first
                    // entry is used. An empty list, or a JSON null, makes the method return null.
                    var results = JsonConvert.DeserializeObject<List<RosterPeriodInfo>>(response.Result);
                    return results?.FirstOrDefault();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        [Obsolete("OData endpoint for backward compatibility - use GetVacantDutyDetails")]
        public async Task<RosterApiBaseResponse<VacantDutyDetails>> GetVacantDutyDetailsOData(int dutyReferenceId, CancellationToken? cancellationToken)
        {
            var response = await GetAsync<RosterApiBaseResponse<VacantDutyDetails>>("vacantdutydetails", cancellationToken, new Dictionary<string, string>
            {
                { "dutyReferenceID", dutyReferenceId.ToString() },
            }).ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// The id is sent as "dutyId", while the obsolete call uses "dutyReferenceID".
        /// </summary>
        public async Task<VacantDutyDetails> GetVacantDutyDetails(int dutyId, CancellationToken? cancellationToken)
        {
            var responseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyRequests/VacantDutyDetails", cancellationToken, new Dictionary<string, string>
            {
                { "dutyId", dutyId.ToString() },
            }).ConfigureAwait(false);

            var response = responseList?.FirstOrDefault();
            if (response != null)
            {
                try
                {
                    // The payload is wrapped in VacantDutyDetailsDto, and only its
                    // VacantDutyDetails member is returned. If the payload is JSON null, the
                    // member access throws inside the try, and the method returns null.
                    var results = JsonConvert.DeserializeObject<VacantDutyDetailsDto>(response.Result);
                    return results.VacantDutyDetails;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        [Obsolete("OData endpoint for backward compatibility")]
        public async Task<RosterApiBaseResponse<LoopDutyRequests>> GetRequestDutiesForWeekOrLessOData(DateTime from, DateTime to, CancellationToken? cancellationToken)
        {
            var response = await GetAsync<RosterApiBaseResponse<LoopDutyRequests>>("requestdutiesforweekorless", cancellationToken, new Dictionary<string, string>
            {
                { "from", GetFormattedDateTimeParameter(from) },
                { "to", GetFormattedDateTimeParameter(to) },
            }).ConfigureAwait(false);

            return response;
        }

        [Obsolete("OData endpoint for backward compatibility - use GetOtherStaffDuties")]
        public async Task<RosterApiBaseResponse<LoopOtherStaffDuties>> GetOtherStaffDutiesOData(DateTime date, string postingId, CancellationToken? cancellationToken)
        {
            var response = await GetAsync<RosterApiBaseResponse<LoopOtherStaffDuties>>("getotherstaffduties", cancellationToken, new Dictionary<string, string>
            {
                { "on", GetFormattedDateTimeParameter(date) },
                { "postingID", postingId },
            }).ConfigureAwait(false);

            return response;
        }

        public async Task<List<LoopOtherStaffDuty>> GetOtherStaffDuties(DateTime date, string postingId, CancellationToken? cancellationToken)
        {
            // This uses the DutyAssignment path, with the date key "onDate" instead of "on".
            // postingId must not be null: ToString is called on it before the try block, so a null
            // throws to the caller.
            var responseList = await GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyAssignment/StaffDutyAssignmentsInUnit", cancellationToken, new Dictionary<string, string>
            {
                { "onDate", GetFormattedDateTimeParameter(date) },
                { "postingID", postingId.ToString() },
            }).ConfigureAwait(false);

            var response = responseList?.FirstOrDefault();
            if (response != null)
            {
                try
                {
                    // A null payload or a null OtherStaffDutyAssignments throws inside the try and
                    // gives null. Otherwise ToList turns the collection into a List for the
                    // caller.
                    return JsonConvert.DeserializeObject<LoopOtherStaffDuties>(response.Result).OtherStaffDutyAssignments.ToList();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return null;
        }

        [Obsolete("OData endpoint for backward compatibility - use RequestDuty(RequestDutyCommand...")]
        public async Task<RosterApiCommandResult> RequestDuty(RequestDutyCommandDto command, CancellationToken? cancellationToken)
        {
            // Posts the DTO as a JSON body to the older endpoint, and leaves unwrapping the reply
            // to GetCommandResult.
            var result = await PostAsync<RequestDutyCommandDto, RosterApiCommandResultResponse>("requestduty", command, cancellationToken).ConfigureAwait(false);
            return GetCommandResult(result);
        }

        public async Task<RosterApiCommandResult> RequestDuty(RequestDutyCommand command, CancellationToken? cancellationToken)
        {
            // Every command field is sent as a query parameter. lockVersion is always "0" for a
            // new request. SlaveRequirementId is sent under the key secondaryDutyRequirementId.
            var requestParams = new Dictionary<string, string>
            {
                { "dutyRequirementID", command.RequirementId },
                { "lockVersion", "0" },
                { "postingID", command.PostingId },
                { "secondaryDutyRequirementId", command.SlaveRequirementId },
                { "combinedShiftID", command.CombinedShiftId },
                { "comments", command.Comments },
                { "startTime", command.StartDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) },
                { "endTime", command.EndDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) },
                { "plannedStart", command.PlannedStartDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) },
                { "plannedEnd", command.PlannedEndDateTime.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) },
                { "plannedWorkTime", command.PlannedWorkTime.ToString() },
                { "rosterLocationId", command.RosterLocationId },
                { "isPriority", command.IsPriority.ToString() },
            };

            // As in AgreeDisagreePersonPayPeriodConfirmation, the body is an empty object and the
            // data is in the query string. The wrapper's Result is returned directly, or null if
            // there was no response.
            var response = await PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/DutyRequests/requestduty", new object(), cancellationToken, requestParams).ConfigureAwait(false);
            return response?.Result;
        }

        public async Task<RosterApiCommandResult> RemoveDutyAssignmentRequest(RemoveDutyAssignmentRequestCommandDto command, CancellationToken? cancellationToken)
        {
            // The command goes as a JSON body to the older endpoint, and GetCommandResult unwraps
            // the reply. RemoveDutyRequest below follows the same pattern.
            var result = await PostAsync<RemoveDutyAssignmentRequestCommandDto, RosterApiCommandResultResponse>("removedutyassignmentrequest", command, cancellationToken).ConfigureAwait(false);
            return GetCommandResult(result);
        }

        public async Task<RosterApiCommandResult> RemoveDutyRequest(RemoveDutyRequestCommandDto command, CancellationToken? cancellationToken)
        {
            var result = await PostAsync<RemoveDutyRequestCommandDto, RosterApiCommandResultResponse>("removedutyrequest", command, cancellationToken).ConfigureAwait(false);
            return GetCommandResult(result);
        }
    }
}
