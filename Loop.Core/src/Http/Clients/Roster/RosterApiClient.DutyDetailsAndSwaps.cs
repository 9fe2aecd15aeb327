/*
 * Wraps roster and shift-swap HTTP endpoints as typed async calls, each built on the base client's
 * GetAsync or PostAsync. Reads take one of two paths. The plain routes return the deserialized
 * RosterApiBaseResponse envelope directly. The EmployeeAccessProxy routes receive a list of
 * EmployeeAccessResponse<string> whose first element carries a JSON string, which Json.NET then
 * parses a second time into the target DTO; a missing response, an empty list, a null Result or a
 * parse failure all end in null. Swap commands post a bare object, pass every input as a string
 * dictionary, and return the Result of the reply.
 */
using Loop.Core.Roster.Dto.Base;

namespace Loop.Core.Http.Clients.Roster
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Loop.Core.Roster.Dto;
    using Http;
    using Loop.Core.Roster.Dto.EmployeeAccess;
    using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;

    public partial class RosterApiClient : BaseApiClient, IRosterApiClient
    {
        public async Task<RosterApiCommandResult> CancelDutyAssignmentFromPersonalOrSharedPattern(
            CancelDutyAssignmentFromPersonalOrSharedPatternCommandDto command,
            CancellationToken? cancellationToken)
        {
            // The command object itself is the request body, and the
            // RosterApiCommandResultResponse is turned into a RosterApiCommandResult by
            // GetCommandResult. The swap commands below instead unwrap
            // EmployeeAccessResponse.Result themselves. The cancellation token is nullable here
            // and is passed on unchanged.
            var response = await this.PostAsync<CancelDutyAssignmentFromPersonalOrSharedPatternCommandDto, RosterApiCommandResultResponse>("canceldutyassignemntfrompersonalorsharedpattern", command, cancellationToken).ConfigureAwait(false);

            return GetCommandResult(response);
        }

        public async Task<UserDetailsResponse> GetUserDetails(CancellationToken cancellationToken)
        {
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Roster/UserDetails", cancellationToken).ConfigureAwait(false);
            // Only the first element of the returned list is read, and any later elements are
            // ignored. A null response, an empty list or a first element whose Result is null all
            // leave resultValues null, so the method returns null without parsing.
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // Result is itself a JSON text, so it is deserialized a second time. A Result
                    // of the literal JSON null also yields null here rather than an exception.
                    return JsonConvert.DeserializeObject<UserDetailsResponse>(resultValues);
                }
                catch (Exception ex)
                {
                    // A malformed payload is not rethrown. The exception is only printed and
                    // control falls through to the final return null, so callers see the same null
                    // for a parse failure as for an empty response.
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        [Obsolete("OData endpoint for backward compatibility - use GetUserDetails")]
        public async Task<RosterApiBaseResponse<UserDetails>> GetUserDetailsOData(CancellationToken cancellationToken)
        {
            // Reads the "userdetails" route and returns its envelope as received, with no second
            // JSON parse.
            return await this.GetAsync<RosterApiBaseResponse<UserDetails>>("userdetails", cancellationToken).ConfigureAwait(false);
        }

        [Obsolete("OData endpoint for backward compatibility - use GetPersonalRosterAssignedDutyDetails")]
        public async Task<RosterApiBaseResponse<AssignedDutyDetails>> GetAssignedDutyDetailsOData(string dutyAssignmentId, CancellationToken cancellationToken)
        {
            // The id is sent under the single key "dutyAssignmentId". This method takes the id as
            // a string, while the other duty-assignment calls in this file take an int.
            return await this.GetAsync<RosterApiBaseResponse<AssignedDutyDetails>>("assigneddutydetails", cancellationToken, new Dictionary<string, string> { { "dutyAssignmentId", dutyAssignmentId } }).ConfigureAwait(false);
        }

        public async Task<RosterApiBaseResponse<NonEffectiveDetails>> GetNonEffectiveDetails(string nonEffectiveId, CancellationToken cancellationToken)
        {
            // Same envelope read as above, keyed by "nonEffectiveId".
            return await this.GetAsync<RosterApiBaseResponse<NonEffectiveDetails>>("noneffectivedetails", cancellationToken, new Dictionary<string, string> { { "nonEffectiveId", nonEffectiveId } }).ConfigureAwait(false);
        }

        public async Task<RosterApiBaseResponse<DutyRequestDetails>> GetDutyRequestDetailsOData(string dutyRequestId, CancellationToken cancellationToken)
        {
            // Returns the "dutyrequestdetails" envelope directly. GetDutyRequestDetails below
            // reads the same kind of data through the proxy and unwraps it.
            return await this.GetAsync<RosterApiBaseResponse<DutyRequestDetails>>("dutyrequestdetails",
                cancellationToken, new Dictionary<string, string> { { "dutyRequestId", dutyRequestId } }).ConfigureAwait(false);
        }

        public async Task<DutyRequestDetails> GetDutyRequestDetails(string dutyRequestId, string postingId, CancellationToken cancellationToken)
        {
            // Both dutyRequestId and postingId are sent as arguments on the proxy route.
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/DutyRequests/DutyRequestDetails", 
                cancellationToken, new Dictionary<string, string> { { "dutyRequestId", dutyRequestId },  { "postingId", postingId } }).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // This payload is a JSON array rather than a single object, and only its first
                    // item is returned. An empty array or a JSON null both give null through
                    // FirstOrDefault and the null-conditional.
                    return JsonConvert.DeserializeObject<List<DutyRequestDetails>>(resultValues)?.FirstOrDefault();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<RosterApiBaseResponse<ActivityDetails>> GetActivityDetails(int activityId, CancellationToken cancellationToken)
        {
            // The int id becomes its decimal string, so an activityId of 42 is sent as "42".
            return await this.GetAsync<RosterApiBaseResponse<ActivityDetails>>("activitydetails", cancellationToken,
                new Dictionary<string, string> { { "activityId", activityId.ToString() } }).ConfigureAwait(false);
        }

        public async Task<RosterApiBaseResponse<AlsoAssignedDutyAssignments>> GetAlsoAssignedDutyAssignments(int dutyAssignmentId, CancellationToken cancellationToken)
        {
            // Sends the int id under "dutyAssignmentId" and returns the envelope unchanged.
            return await this.GetAsync<RosterApiBaseResponse<AlsoAssignedDutyAssignments>>("alsoassigneddutyassignments", cancellationToken,
                new Dictionary<string, string> { { "dutyAssignmentId", dutyAssignmentId.ToString() } }).ConfigureAwait(false);
        }

        public async Task<RosterApiBaseResponse<SolveZoOrgUnitsFromTrust>> GetOrgUnitFromTrust(CancellationToken cancellationToken)
        {
            // Takes no arguments beyond the token, so the route alone selects the data.
            return await this.GetAsync<RosterApiBaseResponse<SolveZoOrgUnitsFromTrust>>("orgunitfromtrust", cancellationToken).ConfigureAwait(false);
        }

        public async Task<RosterApiBaseResponse<BankDutyCost>> GetAssignedBankDutyCost(int dutyAssignmentId, CancellationToken cancellationToken)
        {
            // The key here is spelled "dutyAssignmentID" and is sent exactly as written, unlike
            // the "dutyAssignmentId" key used by the other duty-assignment calls.
            return await this.GetAsync<RosterApiBaseResponse<BankDutyCost>>("bankdutyassignmentdutycost", cancellationToken,
                new Dictionary<string, string> { { "dutyAssignmentID", dutyAssignmentId.ToString() } }).ConfigureAwait(false);
        }

        public async Task<MyRosterForWeekDto> GetMyRosterForWeekWithSwaps(DateTime from, bool validApprovalStateRequired, CancellationToken cancellationToken)
        {
            // The week start is formatted by GetFormattedDateTimeParameter. The flag is sent
            // through bool.ToString, so it arrives as "True" or "False".
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Swaps/SwapsCalendar", 
                cancellationToken, new Dictionary<string, string> { { "weekStartDate", GetFormattedDateTimeParameter(from) }, 
                    { "validApprovalStateRequired", validApprovalStateRequired.ToString() } }).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // The whole proxy payload maps to one MyRosterForWeekDto. Any exception is
                    // printed and the method returns null, as in the other proxy reads.
                    return JsonConvert.DeserializeObject<MyRosterForWeekDto>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<IEnumerable<SwapBasketDto>> GetRequestedSwapBaskets(List<string> swapStatuses, CancellationToken cancellationToken)
        {
            // Builds one statuses pair per entry, escaped with Uri.EscapeDataString, so ["Open",
            // "On Hold"] gives "statuses=Open&statuses=On%20Hold". An empty list leaves the URL
            // ending in "?", and a null list makes Select throw ArgumentNullException before any
            // request is sent.
            var statusParams = string.Join("&", swapStatuses.Select(status => "statuses=" + Uri.EscapeDataString(status)));
            // The query is appended to the path by hand because the statuses key repeats, and a
            // Dictionary<string, string> argument cannot hold the same key twice.
            var url = "EmployeeAccessProxy/Swaps/RequestedSwapBaskets?" + statusParams;
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>(url, cancellationToken).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // An empty JSON array gives an empty list, not null. Null is returned only
                    // when there is no payload or it fails to parse.
                    return JsonConvert.DeserializeObject<List<SwapBasketDto>>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<SwapBasketDetailsDto> GetRequestingSwapBasketDetails(int basketId, CancellationToken cancellationToken)
        {
            // The basket id is sent under "swapBasketID" and the payload maps to a single
            // SwapBasketDetailsDto.
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Swaps/RequestingSwapBasketDetails",
                cancellationToken, new Dictionary<string, string> { { "swapBasketID", basketId.ToString() } }).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<SwapBasketDetailsDto>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<IEnumerable<SwapBasketDto>> GetReceivedSwapBaskets(List<string> swapStatuses, CancellationToken cancellationToken)
        {
            // Uses the same repeated-key query as GetRequestedSwapBaskets, so the same empty and
            // null list cases apply; only the proxy path differs.
            var statusParams = string.Join("&", swapStatuses.Select(status => "statuses=" + Uri.EscapeDataString(status)));
            var url = "EmployeeAccessProxy/Swaps/ReceivedSwapBaskets?" + statusParams;
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>(url, cancellationToken).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // Returns the parsed list, which is empty rather than null for an empty JSON
                    // array.
                    return JsonConvert.DeserializeObject<List<SwapBasketDto>>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<SwapBasketDetailsDto> GetReceivingSwapBasketDetails(int basketId, CancellationToken cancellationToken)
        {
            // Receiving-side counterpart of GetRequestingSwapBasketDetails. It uses the same
            // "swapBasketID" key and DTO, with only the route changed.
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Swaps/ReceivingSwapBasketDetails",
                cancellationToken, new Dictionary<string, string> { { "swapBasketID", basketId.ToString() } }).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    // A parse failure is printed and falls through to return null, matching every
                    // other proxy read here.
                    return JsonConvert.DeserializeObject<SwapBasketDetailsDto>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<RosterApiCommandResult> AcceptSwapRequest(int swapRecipientId, short lockVersion, CancellationToken cancellationToken, int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "")
        {
            // The defaults of -1 for swapBasketId and swapBasketLockVersion are still sent, as the
            // string "-1"; nothing here leaves them out. A null note is replaced by an empty
            // string, so every value in the dictionary is non-null.
            var queryArgs = new Dictionary<string, string>
            {
                { "swapRecipientId", swapRecipientId.ToString() },
                { "swapRecipientLockVersion", lockVersion.ToString() },
                { "swapBasketId", swapBasketId.ToString() },
                { "swapBasketLockVersion", swapBasketLockVersion.ToString() },
                { "note", note ?? string.Empty }
            };
            // The body is a bare new object(), and every input travels in queryArgs. The reply is
            // typed as a single EmployeeAccessResponse rather than the list the proxy reads use.
            var response = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Swaps/AcceptSwapRequest", new object(),
                    cancellationToken, queryArgs).ConfigureAwait(false);

            
            // A null reply gives null here instead of an exception. Otherwise the server's
            // RosterApiCommandResult is returned as is.
            return response?.Result;
        }

        public async Task<RosterApiCommandResult> DeclineSwapRequest(int swapRecipientId, short lockVersion, CancellationToken cancellationToken, int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "")
        {
            // Builds the same five arguments as AcceptSwapRequest, with the same -1 defaults and
            // null-note handling. lockVersion is sent under the key "swapRecipientLockVersion".
            var queryArgs = new Dictionary<string, string>
            {
                { "swapRecipientId", swapRecipientId.ToString() },
                { "swapRecipientLockVersion", lockVersion.ToString() },
                { "swapBasketId", swapBasketId.ToString() },
                { "swapBasketLockVersion", swapBasketLockVersion.ToString() },
                { "note", note ?? string.Empty }
            };

            // Only the route differs from accepting; the empty body and the Result unwrapping are
            // the same.
            var response = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Swaps/DeclineSwapRequest", new object(),
                    cancellationToken, queryArgs).ConfigureAwait(false);

            return response?.Result;
        }

        public async Task<RosterApiCommandResult> CancelAndDeleteSwapRequest(int swapBasketId, short lockVersion, CancellationToken cancellationToken, string note = "")
        {
            // Acts on the basket rather than on a recipient, so only the basket id, its version
            // under the key "lockVersion", and the note are sent.
            var queryArgs = new Dictionary<string, string>
            {
                { "swapBasketId", swapBasketId.ToString() },
                { "lockVersion", lockVersion.ToString() },
                { "note", note ?? string.Empty }
            };

            // Posts to the "CancelSwapRequest" route, and the reply's Result, or null, is
            // returned.
            var response = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Swaps/CancelSwapRequest", new object(),
                    cancellationToken, queryArgs).ConfigureAwait(false);
            return response?.Result;
        }

        public async Task<RosterApiCommandResult> CancelSwapRequestAsRecipient(int swapRecipientId, short lockVersion, CancellationToken cancellationToken,
            int swapBasketId = -1, short swapBasketLockVersion = -1, string note = "")
        {
            // Same argument set as AcceptSwapRequest and DeclineSwapRequest, including the -1
            // defaults for the basket fields.
            var queryArgs = new Dictionary<string, string>
            {
                { "swapRecipientId", swapRecipientId.ToString() },
                { "swapRecipientLockVersion", lockVersion.ToString() },
                { "swapBasketId", swapBasketId.ToString() },
                { "swapBasketLockVersion", swapBasketLockVersion.ToString() },
                { "note", note ?? string.Empty }
            };

            // The route is "RevokeSwapRequest", not the cancel route used by
            // CancelAndDeleteSwapRequest.
            var response = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Swaps/RevokeSwapRequest", new object(),
                    cancellationToken, queryArgs).ConfigureAwait(false);
            return response?.Result;
        }

        public async Task<EmployeeAccessCommandResult> CreateSwapBasketAndStartSearch(int postingId, int dutyAssignmentId, CancellationToken cancellationToken)
        {
            // No lock version is sent, only the posting and the duty assignment to build the
            // basket from.
            var queryArgs = new Dictionary<string, string>
            {
                { "postingId", postingId.ToString() },
                { "dutyAssignmentId", dutyAssignmentId.ToString() }
            };

            // The reply is read as EmployeeAccessCommandResult rather than RosterApiCommandResult,
            // so callers get a different result type from the other swap commands.
            var response = await this.PostAsync<object, EmployeeAccessResponse<EmployeeAccessCommandResult>>("EmployeeAccessProxy/Swaps/CreateSwapBasketAndStartSearch", new object(),
                    cancellationToken, queryArgs).ConfigureAwait(false);
            return response?.Result;
        }

        public async Task<SwapCandidatesSearchSummaryDataDto> SwapCandidatesSearchSummaryData(int basketId, CancellationToken cancellationToken)
        {
            // Proxy read keyed by "swapBasketID", following the same first-element, second-parse
            // and null-on-failure path as the other proxy reads.
            var employeeAccessResponse = await this.GetAsync<List<EmployeeAccessResponse<string>>>("EmployeeAccessProxy/Swaps/SwapCandidatesSearchSummary",
                cancellationToken, new Dictionary<string, string> { { "swapBasketID", basketId.ToString() } }).ConfigureAwait(false);
            var resultValues = employeeAccessResponse?.FirstOrDefault()?.Result;
            if (resultValues != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<SwapCandidatesSearchSummaryDataDto>(resultValues);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }

            return null;
        }

        public async Task<RosterApiCommandResult> AbandonSwapBasket(int swapBasketId, short lockVersion, CancellationToken cancellationToken)
        {
            // Sends only the basket id and its version under "lockVersion"; unlike
            // CancelAndDeleteSwapRequest, there is no note argument.
            var queryArgs = new Dictionary<string, string>
            {
                { "swapBasketId", swapBasketId.ToString() },
                { "lockVersion", lockVersion.ToString() }
            };

            // Posts a bare object to "AbandonSwapBasket" and returns the reply's Result, or null
            // when the reply itself is null.
            var response = await this.PostAsync<object, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/Swaps/AbandonSwapBasket", new object(),
                cancellationToken, queryArgs).ConfigureAwait(false);
            return response?.Result;
        }
    }
}
