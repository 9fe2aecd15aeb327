/*
 * Sends call-out changes to EmployeeAccessProxy CallOuts endpoints. Each method packs its fields
 * into a string dictionary, posts an empty object body with that dictionary as the data argument,
 * and returns the Result of the EmployeeAccessResponse, or null when the reply is null. Every
 * request carries the caller's lockVersion. No method catches exceptions, so failures reach the
 * caller.
 */
#nullable enable

using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Dto.EmployeeAccess;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Http.Clients.Roster
{
    public partial class RosterApiClient
    {
        /// <summary>
        /// Add a call out duty assignment to the rostering system
        /// </summary>
        /// <param name="callOut">Call out item</param>
        /// <param name="cancellationToken"> A <see cref="CancellationToken"/> </param>
        /// <returns> <see cref="RosterApiCommandResult"/> </returns>
        public async Task<RosterApiCommandResult?> AddCallOutDutyAssignment(CallOutDto callOut, CancellationToken? cancellationToken)
        {
            // Dates are formatted by GetFormattedDateTimeParameter, and numbers by ToString. The
            // call out is described by start plus duration.
            var data = new Dictionary<string, string>
            {
                {"personID", callOut.PersonID.ToString() },
                {"start", GetFormattedDateTimeParameter(callOut.Start)},
                {"duration", callOut.Duration.ToString()},
                {"comments", callOut.Comments},
                {"callOutTypeID", callOut.CallOutTypeID.ToString()},
                {"postingID", callOut.PostingID.ToString()},
                {"orgUnitID", callOut.OrgUnitID.ToString()}, 
                {"lockVersion", callOut.LockVersion.ToString()}
            };
            
            // The empty object is only a placeholder body, since all values travel in the data
            // dictionary.
            var response = await PostAsync<object?, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/CallOuts/AddCallOutDutyAssignment", new object(), cancellationToken, data).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Edits describe the call out by start and end time rather than start and duration. The
        /// duty id comes from CallOutDutyAssignmentID, and the comments from PlanChangeNotes.
        /// </summary>
        public async Task<RosterApiCommandResult?> EditCallOut(EditCallOutDto callOut, CancellationToken cancellationToken)
        {
            var data = new Dictionary<string, string>()
            {
                {"dutyID", callOut.CallOutDutyAssignmentID.ToString() },
                {"startTime", GetFormattedDateTimeParameter(callOut.StartTime) },
                {"endTime", GetFormattedDateTimeParameter(callOut.EndTime) },
                {"comments", callOut.PlanChangeNotes },
                {"callOutTypeID", callOut.CallOutTypeID.ToString() },
                {"lockVersion", callOut.LockVersion.ToString() }
            };
            
            var response = await PostAsync<object?, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/CallOuts/EditCallOutDutyAssignment", new object(), cancellationToken,
                data).ConfigureAwait(false);
            return response?.Result;
        }

        /// <summary>
        /// Deletion needs only the duty id and its lock version.
        /// </summary>
        public async Task<RosterApiCommandResult?> DeleteCallOutDutyAssignment(int dutyID, short lockVersion, CancellationToken? cancellationToken)
        {
            var data = new Dictionary<string, string>
            {
                {"dutyID", dutyID.ToString() },
                {"lockVersion", lockVersion.ToString() }
            };

            var response = await PostAsync<object?, EmployeeAccessResponse<RosterApiCommandResult>>("EmployeeAccessProxy/CallOuts/DeleteCallOutDutyAssignment", new object(), cancellationToken, data).ConfigureAwait(false);
            return response?.Result;
        }
    }
}
