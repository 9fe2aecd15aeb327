#nullable enable
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Microsoft.Extensions.Configuration;
using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient
    {
        /// <summary>
        /// Gets the leave entitlements for the given reason group and these are broken down by the periods of effectiveness.
        /// The periods are determined by the L22 employment periods.
        /// </summary>
        /// <param name="year">Leave year</param>
        /// <param name="reasonGroup">Leave reason group</param>
        /// <param name="isDays">Days</param>
        /// <param name="cancellationToken"> <see cref="CancellationToken" /> </param>
        /// <returns>Leave entitlements </returns> 
        public async Task<RosterApiBaseResponse<LoopEntitlements>?> GetLeaveEntitlementPeriods(int year, int reasonGroup, bool isDays, CancellationToken? cancellationToken)
        {
            // isDays is sent as bool.ToString(), so the server receives "True" or "False".
            var data = new Dictionary<string, string>
            {
                {"year", year.ToString() },
                {"reasonGroup", reasonGroup.ToString()},
                {"isDays", isDays.ToString()}
            };
            // The route name is spelled "entitlmentsperiods" and must match the server exactly.
            return await GetAsync<RosterApiBaseResponse<LoopEntitlements>>("entitlmentsperiods", cancellationToken, data).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Gets the leave episodes for the given entitlement/non effective id
        /// There is one episode per leave spell that's within the period you requested leave for
        /// </summary>
        /// <param name="entitlementId">Employee entitlement id</param>
        /// <param name="reasonGroup">Reason Group</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns> Leave episodes </returns> 
        public async Task<RosterApiBaseResponse<LoopNonEffectivePeriods>?> GetLeaveEpisodes(int entitlementId, int reasonGroup, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            // Both dates go through GetFormattedDateTimeParameter, so they share the client's one
            // date format.
            var data = new Dictionary<string, string>
            {
                {"entitlementId", entitlementId.ToString() },
                {"reasonGroup", reasonGroup.ToString() },
                {"startDate", GetFormattedDateTimeParameter(startDate)},
                {"endDate", GetFormattedDateTimeParameter(endDate)} 
            };

            return await GetAsync<RosterApiBaseResponse<LoopNonEffectivePeriods>>("episodes", cancellationToken, data).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Gets the potential rule breakages using the non-effective period details in LOOP
        /// The LOOP stored procedure is identical to the GetNonEffectiveRuleBreakages stored procedure used by the leave request screens
        /// </summary>
        /// <param name="nonEffectiveId">Non effective id</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns></returns>
        public async Task<RosterApiBaseResponse<LoopRuleRuleBreakagesLoopRuleBreakages>?> GetNonEffectiveRuleBreakages(int nonEffectiveId, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>
            {
                {"nonEffectiveId", nonEffectiveId.ToString() }
            };
            
            return await GetAsync<RosterApiBaseResponse<LoopRuleRuleBreakagesLoopRuleBreakages>>("noneffectiverulebreakages", cancellationToken, data).ConfigureAwait(false);
        }

        /// <summary>
        /// An OData proxy path endpoint for backward compatibility
        /// To be used by EmployeeAccess applications only
        /// </summary>
        /// <param name="entitlementId">Entitlement Id</param>
        /// <param name="isDays">Days flag</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /></param>
        /// <returns><see cref="LoopEntitlementDetails" /></returns>
        [Obsolete("OData endpoint for backward compatibility - use GetEntitlementDetails")]
        public async Task<RosterApiBaseResponse<LoopEntitlementDetails>?> GetEntitlementDetailsOData(int entitlementId, bool isDays, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            // The server expects "from" and "to" keys, not startDate and endDate.
            var data = new Dictionary<string, string>()
            {
                {"entitlementId", entitlementId.ToString()},
                {"isDays", isDays.ToString()},
                {"from", GetFormattedDateTimeParameter(startDate)},
                {"to", GetFormattedDateTimeParameter(endDate)} 
            };
            return await GetAsync<RosterApiBaseResponse<LoopEntitlementDetails>>("entitlementdetails", cancellationToken, data).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the details of an entitlement
        /// To be used by LOOP only
        /// </summary>
        /// <param name="entitlementId">Entitlement Id</param>
        /// <param name="isDays">Days flag</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /></param>
        /// <returns><see cref="EntitlementDetailsDto" /></returns>
        public async Task<EntitlementDetailsDto?> GetEntitlementDetails(int entitlementId, bool isDays, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>()
            {
                {"entitlementId", entitlementId.ToString()},
                {"isDays", isDays.ToString()},
                {"from", GetFormattedDateTimeParameter(startDate)},
                {"to", GetFormattedDateTimeParameter(endDate)}
            };
            // The proxy returns a list of wrapped responses. The first wrapper's Result holds a
            // JSON string, which is parsed a second time below.
            var result = await GetAsync<List<EmployeeAccessResponse<string?>>?>("EmployeeAccessProxy/Entitlements/EntitlementDetails", cancellationToken, data).ConfigureAwait(false);
            var commandResult = result?.FirstOrDefault();
            // Without a non-null Result there is nothing to parse, so the method returns null.
            if (commandResult?.Result is not null)
            {
                try
                {
                    // The inner JSON is a list, and only its first entry is used. An empty list
                    // therefore gives null.
                    var parsed = JsonConvert.DeserializeObject<List<EntitlementDetailsDto>>(commandResult.Result);
                    return parsed?.FirstOrDefault();
                }
                catch (Exception e1)
                { 
                    // Parse errors are written only to the console and then fall through to return
                    // null.
                    Console.WriteLine(e1);
                }
            }

            return default(EntitlementDetailsDto);
        }

        /// <summary>
        /// Gets a list of reasons why an employee could not have the required amount of days leave taken within them during a period of annual leave
        /// </summary>
        /// <param name="entitlementId">Employee entitlement id</param>
        /// <param name="reasonGroup">Reason group</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> </param>
        /// <returns> Reasons </returns>
        public async Task<RosterApiBaseResponse<LoopNonEffectiveReasons>?> GetEntitlementNonEffectiveReasons(int entitlementId, int reasonGroup, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>
            {
                {"entitlementId", entitlementId.ToString() },
                {"reasonGroup", reasonGroup.ToString() },
                {"from", GetFormattedDateTimeParameter(startDate)},
                {"to", GetFormattedDateTimeParameter(endDate)}
            };
            
            return await GetAsync<RosterApiBaseResponse<LoopNonEffectiveReasons>>("noneffectivereasons", cancellationToken, data).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the assigned duties and framework duties for a given date range
        /// </summary>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken" /></param>
        /// <returns></returns>
        public async Task<RosterApiBaseResponse<LoopAffectedDuties>?> GetAssignedDutiesForPeriod(DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>
            {
                {"from", GetFormattedDateTimeParameter(startDate)},
                {"to", GetFormattedDateTimeParameter(endDate)}
            };

            return await GetAsync<RosterApiBaseResponse<LoopAffectedDuties>>("assigneddutiesforperiod", cancellationToken, data).ConfigureAwait(false);
        }

        /// <summary>
        /// Get annual leave allocation
        /// </summary>
        /// <param name="entitlementId">Entitlement id</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns> <see cref="RosterApiBaseResponse{LeaveCalendar}"/> </returns>
        public async Task<RosterApiBaseResponse<LeaveCalendar>?> GetAnnualLeaveAllocation(int entitlementId, DateTime startDate, DateTime endDate, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>
            {
                {"entitlementId", entitlementId.ToString() },
                {"from", GetFormattedDateTimeParameter(startDate)},
                {"to", GetFormattedDateTimeParameter(endDate)} 
            };
            return await GetAsync<RosterApiBaseResponse<LeaveCalendar>>("annualleaveallocation", cancellationToken, data).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Request for annual leave
        /// </summary>
        /// <param name="command">Request for annual leave command</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="RosterApiCommandResult"/></returns>
        public async Task<RosterApiCommandResult?> RequestForAnnualLeave(RequestAnnualLeaveCommandDto command, CancellationToken? cancellationToken)
        {
            // GetCommandResult unwraps the response. Exceptions from PostAsync are not caught
            // here.
            var response = await PostAsync<RequestAnnualLeaveCommandDto, RosterApiCommandResultResponse>("requestforannualleave", command, cancellationToken).ConfigureAwait(false);
            return GetCommandResult(response);
        }
    }
#nullable disable
}
