/*
 * Calls an external staffing service through the roster API's proxy endpoints and turns its JSON
 * replies into typed objects. Reads send a GET to "cloudstaff/getcloudstaff" with the service path
 * escaped into a single requestUri query value, and writes go through PostCloudStaff to
 * "cloudstaff/postcloudstaff" in the same way. Replies are requested as object, and their ToString
 * text is parsed with SafeJsonConvert. The GET wrappers and PostCloudStaff catch every exception
 * and return null, and the duty command methods turn that null or a blank reply into a new empty
 * response object. Those command methods have no try/catch of their own, so a deserialization
 * error reaches their callers. OptIn and the preference store use dedicated endpoints and map
 * replies through GetCommandResult.
 */
#nullable enable

using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.CloudStaff;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Microsoft.Extensions.Configuration;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient
    {
        /// <summary>
        /// Get Cloud Staff Duty Assignments
        /// </summary>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns>Duty assignments</returns>
        public async Task<List<Duty>?> GetCloudStaffDutyAssignments(DateTime from, DateTime to, string customerCode, string personId, CancellationToken cancellationToken)
        {
            // Every exception is swallowed here, including OperationCanceledException raised
            // through the token, so a null return can mean a failed call, a cancelled call or an
            // unparsable reply.
            try
            {
                // The whole service path, query string included, is escaped so the proxy receives
                // it as one requestUri value. Without this, the '&' before dateTo would split off
                // as a separate proxy parameter. For example, 5 March 2024 becomes
                // dateFrom=2024-03-05.
                string requestUri = "?requestUri=" + EscapeDataString($"/v1/customers/{customerCode}/workers/{personId}/dutyAssignments?dateFrom={from:yyyy-MM-dd}&dateTo={to:yyyy-MM-dd}");
                // The reply is requested as a plain object, and only its ToString text is parsed
                // into the typed list on the next line.
                var result = await GetAsync<object>("cloudstaff/getcloudstaff" + requestUri, cancellationToken).ConfigureAwait(false);
                return SafeJsonConvert.DeserializeObject<List<Duty>>(result?.ToString(), DeserializationSettings);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Cloud Staff Unfilled Duties
        /// </summary>
        /// <param name="customerCode">Vendor code</param>
        /// <param name="from">Date from</param>
        /// <param name="to">Date to</param>
        /// <param name="personId">Person id</param>
        /// <param name="customerCodes">Assigned vendor codes</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns><see cref="PagedResultUnfilledCloudDuty"/></returns>
        public async Task<PagedResultUnfilledCloudDuty?> GetCloudStaffUnfilledDuties(string customerCode, DateTime from, DateTime to, string personId, List<string> customerCodes, 
            CancellationToken cancellationToken)
        {
            // This read uses a POST with a JSON filter body rather than the GET proxy. The body
            // goes through PostCloudStaff.
            try            {
                // The path is left unescaped here because PostCloudStaff escapes it. Escaping it
                // first would escape it twice.
                string requestUri = $"/v2/customers/{customerCode}/workers/{personId}/compatibleUnfilledDuties";

                // The body carries the date range and the list of customer codes whose unfilled
                // duties should be matched.
                var request = new CompatibleUnfilledDutiesRequest
                {
                    DateFrom = from,
                    DateTo = to,
                    DutiesForCustomerCodes = customerCodes
                };
                // PostCloudStaff returns null when it fails, so a failed call ends up in the
                // blank-reply branch below and not in the catch.
                var response = await PostCloudStaff(requestUri, request, cancellationToken).ConfigureAwait(false);
                // A null or whitespace reply gives an empty paged result. Null is returned only
                // when deserialization or something else in this block throws.
                if (string.IsNullOrWhiteSpace(response))
                {
                    return new PagedResultUnfilledCloudDuty();
                }

                return SafeJsonConvert.DeserializeObject<PagedResultUnfilledCloudDuty>(response, DeserializationSettings);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Cloud Staff Timesheet Duties
        /// </summary>
        /// <param name="to"> To date </param>
        /// <param name="customerCode"> Customer code </param>
        /// <param name="personId"> Personnel number </param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns> Timesheet duties </returns>
        public async Task<List<Duty>?> GetCloudStaffTimesheetDuties(DateTime to, string customerCode, string personId, CancellationToken cancellationToken)
        {
            try
            {
                // This endpoint takes MM/dd/yyyy, unlike the yyyy-MM-dd used for duty assignments.
                // For example, 5 March 2024 becomes 03/05/2024. The invariant culture keeps '/' a
                // literal slash, where the current culture could substitute its own date
                // separator.
                string requestUri = $"?requestUri=" + EscapeDataString($"/v1/customers/{customerCode}/workers/{personId}/timesheets?dateTo={to.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}"); 
                var result = await GetAsync<object>("cloudstaff/getcloudstaff" + requestUri, cancellationToken).ConfigureAwait(false);
                return SafeJsonConvert.DeserializeObject<List<Duty>>(result?.ToString(), DeserializationSettings);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Cloud Staff Customers
        /// </summary>
        /// <param name="customerCode">Customer code</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns>Linked customers</returns>
        public async Task<IEnumerable<global::Loop.Core.Roster.Models.CloudStaff.Organisation>?> GetCloudStaffCustomers(string customerCode, CancellationToken cancellationToken)
        {
            try
            {
                string requestUri = $"/v2/Customers/{customerCode}/linkedCustomers";
                // Only the service path is escaped, before it is appended after "?requestUri=".
                // The proxy route stays literal.
                string customUri = $"?requestUri={EscapeDataString(requestUri)}";
                var result = await GetAsync<object>("cloudstaff/getcloudstaff" + customUri, cancellationToken).ConfigureAwait(false);
                // The list is returned typed as IEnumerable. Null comes back only through the
                // catch below or from the deserializer.
                return SafeJsonConvert.DeserializeObject<List<global::Loop.Core.Roster.Models.CloudStaff.Organisation>>(result?.ToString(), DeserializationSettings);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Cloud staff post
        /// </summary>
        /// <param name="requestUri">Customer requset uri</param>
        /// <param name="body">Body for request</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<string?> PostCloudStaff(string requestUri, object body, CancellationToken? cancellationToken = default)
        {
            // The token is nullable, and GetValueOrDefault turns null into the default token,
            // which never cancels.
            try
            {
                // Callers pass the raw service path. Every duty command method relies on the
                // escaping done here.
                string customUri = $"?requestUri={EscapeDataString(requestUri)}";
                var result = await PostAsync<object, object>("cloudstaff/postcloudstaff" + customUri, body, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                // The reply's ToString text is what callers deserialize. A null reply from
                // PostAsync becomes null here.
                return result?.ToString();
            }
            catch (Exception)
            {
                // The command methods' IsNullOrWhiteSpace checks absorb this null and turn it into
                // an empty response object.
                return null;
            }
        }

        /// <summary>
        /// Posts the command straight to the opt-in endpoint and maps the reply through
        /// GetCommandResult. Any exception yields a new, default RosterApiCommandResult, so a
        /// failure looks like an unset result rather than a throw.
        /// </summary>
        public async Task<RosterApiCommandResult> OptIn(OptInCommandDto command, CancellationToken? cancellationToken = default)
        {
            try
            {
                var response = await PostAsync<OptInCommandDto, RosterApiCommandResultResponse?>("cloudstaff/optin", command, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return GetCommandResult(response);
            }
            catch (Exception)
            {
                return new RosterApiCommandResult();
            }
        }

        /// <summary>
        /// Opt out
        /// </summary>
        /// <param name="customerCode">Customer code</param>
        /// <param name="personId">Personnel number</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Opt out command result</returns>
        public async Task<OptOutCommandResponse> OptOut(string customerCode, string personId, CancellationToken? cancellationToken = default)
        {
            try
            {
                string requestUri = $"/v1/customers/{customerCode}/workers/{personId}/optOut";

                string customUri = $"?requestUri={EscapeDataString(requestUri)}";
                
                // An empty object is sent as the body because the target is named entirely by the
                // path.
                var result = await PostAsync<object?, object?>("cloudstaff/postcloudstaff" + customUri, new object(), cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                
                // A null or blank reply gives the same default response as the catch branch, so
                // callers can't tell a failed call from an empty reply.
                if (string.IsNullOrWhiteSpace(result?.ToString()))
                {
                    return new OptOutCommandResponse();
                }

                // The blank check above ensures result is not null here.
                return SafeJsonConvert.DeserializeObject<OptOutCommandResponse>(result.ToString(), DeserializationSettings);
            }
            catch (Exception)
            {
                return new OptOutCommandResponse();
            }
        }

        /// <summary>
        /// Follows the OptIn pattern with the preferences endpoint: the command is posted, the
        /// reply is mapped through GetCommandResult, and a default result is returned on any
        /// exception.
        /// </summary>
        public async Task<RosterApiCommandResult> CloudStaffStoreUserPreferences(StoreUserPreferencesCommandDto command, CancellationToken? cancellationToken = default)
        {
            try
            {
                var response = await PostAsync<StoreUserPreferencesCommandDto, RosterApiCommandResultResponse?>("cloudstaff/storeuserpreferences", command, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                return GetCommandResult(response);
            }
            catch (Exception)
            {
                return new RosterApiCommandResult();
            }
        }

        /// <summary>
        /// Get Cloud Staff Preferences
        /// </summary>
        /// <param name="query"></param>
        /// <param name="userId"></param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<UserPreferencesDto?> CloudStaffGetUserPreferences(string? query, int userId, string key, CancellationToken cancellationToken = default)
        {
            // A filter is built only when the caller passes no query. A supplied query is sent
            // unchanged, and userId and key are then ignored.
            if (string.IsNullOrWhiteSpace(query))
            {
                // Single quotes in key are doubled to follow OData string-literal rules, so a'b
                // becomes 'a''b'. A null key interpolates as empty and gives Key eq ''. userId is
                // inserted unquoted as a number.
                query = $"UserPreferences?$filter=UserAccountID eq {userId} and Key eq '{key?.Replace("'", "''")}'";
            }

            // Unlike the other reads, this one queries the LoopRostering OData service directly
            // and has no try/catch, so its errors reach the caller.
            return await GetODataAsync<UserPreferencesDto>(query, GetRosterODataService(RosterServiceEnum.LoopRostering), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Book Cloud Staff Duty
        /// </summary>
        /// <param name="dutyId"></param>
        /// <param name="command"></param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<BookCommandResponse> BookCloudStaffDuty(string dutyId, BookCloudStaffDutyRequest command, CancellationToken cancellationToken)
        {
            // dutyId goes into the path as given. The whole path is escaped later by
            // PostCloudStaff.
            string requestUri = $"/v1/Duties/{dutyId}/Book";
            // No try/catch here: PostCloudStaff already returns null when it fails, but an
            // exception from deserialization below reaches the caller.
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            
            // A null or blank reply becomes an empty BookCommandResponse, never null.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new BookCommandResponse();
            }

            // This is parsed without DeserializationSettings, unlike the GET wrappers.
            return SafeJsonConvert.DeserializeObject<BookCommandResponse>(result);
        }

        /// <summary>
        /// Book Cloud Staff Block Duty
        /// </summary>
        /// <param name="dutyId"></param>
        /// <param name="command"></param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<BookCommandResponse> BookCloudStaffBlockDuty(string dutyId, BookBlockDutyRequest command, CancellationToken cancellationToken)
        {
            // Same flow as BookCloudStaffDuty but against the bookBlock action, with a block-duty
            // request body.
            string requestUri = $"/v1/Duties/{dutyId}/bookBlock";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            // A failure or blank reply gives an empty BookCommandResponse.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new BookCommandResponse();
            }

            return SafeJsonConvert.DeserializeObject<BookCommandResponse>(result);
        }

        /// <summary>
        /// Block Express Interest Cloud Duty
        /// </summary>
        /// <param name="dutyId">Duty id</param>
        /// <param name="command">Command</param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<CloudStaffCommandResponse> BlockExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken)
        {
            // The block expression of interest uses the same escape, post and parse sequence as
            // the booking methods.
            string requestUri = $"/v1/Duties/{dutyId}/BlockExpressInterest";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            // A null or blank reply gives an empty CloudStaffCommandResponse.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new CloudStaffCommandResponse();
            }

            return SafeJsonConvert.DeserializeObject<CloudStaffCommandResponse>(result);
        }

        /// <summary>
        /// Remove Express Interest Cloud Duty
        /// </summary>
        /// <param name="dutyId">Duty id</param>
        /// <param name="command">Command</param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<CloudStaffCommandResponse> RemoveExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken)
        {
            // Withdrawing interest uses the same request type as expressing it. Only the action
            // segment of the path differs.
            string requestUri = $"/v1/Duties/{dutyId}/RemoveExpressedInterest";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            // The empty-response fallback matches the other duty actions.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new CloudStaffCommandResponse();
            }

            return SafeJsonConvert.DeserializeObject<CloudStaffCommandResponse>(result);
        }

        /// <summary>
        /// Remove Block Express Interest Cloud Duty
        /// </summary>
        /// <param name="dutyId">Duty id</param>
        /// <param name="command">Command</param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<CloudStaffCommandResponse> RemoveBlockExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken)
        {
            // This withdraws a block expression of interest, the counterpart of
            // BlockExpressInterestCloudDuty.
            string requestUri = $"/v1/Duties/{dutyId}/RemoveBlockExpressedInterest";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(result))
            {
                return new CloudStaffCommandResponse();
            }

            return SafeJsonConvert.DeserializeObject<CloudStaffCommandResponse>(result);
        }

        /// <summary>
        /// Confirm timesheet cloud staff
        /// </summary>
        /// <param name="dutyId">Duty id</param>
        /// <param name="command">Command</param>
        /// <param name="cancellationToken"> <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<CloudStaffCommandResponse> ConfirmCloudStaffTimesheetRequest(string dutyId, ConfirmTimesheetRequest command, CancellationToken cancellationToken)
        {
            // Timesheet confirmation posts a ConfirmTimesheetRequest to the duty's
            // ConfirmTimesheet action.
            string requestUri = $"/v1/Duties/{dutyId}/ConfirmTimesheet";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            // A null or blank reply gives an empty CloudStaffCommandResponse. A malformed reply
            // throws from the next statement.
            if (string.IsNullOrWhiteSpace(result))
            {
                return new CloudStaffCommandResponse();
            }

            return SafeJsonConvert.DeserializeObject<CloudStaffCommandResponse>(result);
        }

        /// <summary>
        /// Express Interest Cloud Duty
        /// </summary>
        /// <param name="dutyId"></param>
        /// <param name="command"></param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<CloudStaffCommandResponse> ExpressInterestCloudDuty(string dutyId, ExpressInterestRequest command, CancellationToken cancellationToken)
        {
            // Expressing interest shares its request type with the block and removal actions
            // above.
            string requestUri = $"/v1/Duties/{dutyId}/ExpressInterest";
            
            var result = await PostCloudStaff(requestUri, command, cancellationToken).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(result))
            {
                return new CloudStaffCommandResponse();
            }

            // This is parsed without DeserializationSettings, like the other duty actions.
            return SafeJsonConvert.DeserializeObject<CloudStaffCommandResponse>(result);
        }
    }
}
