/*
 * Declares the duty request flow for a customer. It lists open rosters, splits a period into
 * weeks, and reads the request roster and period information. It lists available duties and other
 * staff's duties for a day and reads one available duty's details. Callers then build and submit a
 * request command, or remove a request or a duty assignment request. BuildRequestDutyCommand is
 * synchronous and combines three models into the RequestDutyCommand that SubmitDutyRequestAsync
 * takes.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.RequestDuty;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IRequestDutyService
    {
        Task<QueryResult<IEnumerable<GroupedRequestDutyOpenRoster>>> GetOpenRostersAsync(
            Customer customer,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes only the two dates and no customer.
        /// </summary>
        List<RequestDutyWeekPeriod> GetWeeksForPeriod(DateTime from, DateTime to);

        /// <summary>
        /// The cancellation token has no default here, unlike every other async read in this
        /// interface.
        /// </summary>
        Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetRequestDutyRosterAsync(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken);

        Task<QueryResult<RequestDutyRosterPeriodInformation>> GetPeriodInfoAsync(Customer customer,
            int rosterReferenceId,
            DateTime periodFromDate,
            DateTime periodToDate,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// postingId is a string here, while GetPeriodInfoAsync identifies its roster by an int
        /// rosterReferenceId.
        /// </summary>
        Task<QueryResult<List<GroupedPeriodAvailableDuties>>> GetAvailableDutiesAsync(Customer customer, DateTime on, string postingId, CancellationToken? cancellationToken = null);

        Task<QueryResult<AvailableDutyModel>> GetAvailableDutyDetailsAsync(Customer customer, AvailableDutyModel availableDuty, CancellationToken? cancellationToken = null);

        Task<QueryResult<List<GroupedPeriodOtherStaffDuties>>> GetOtherStaffDutiesAsync(Customer customer, DateTime on, string postingId, CancellationToken? cancellationToken = null);

        Task<bool> CanEditRequestTimesAsync(Customer customer, CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> SubmitDutyRequestAsync(Customer customer, RequestDutyCommand requestDutyCommand, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Both removals take the duty id as a string and report a bool in a CommandResult.
        /// </summary>
        Task<CommandResult<bool>> RemoveDutyAssignmentRequestAsync(Customer customer, string dutyId, CancellationToken? cancellationToken = null);
        
        Task<CommandResult<bool>> RemoveDutyRequestAsync(Customer customer, string dutyId, CancellationToken? cancellationToken = null);

        RequestDutyCommand BuildRequestDutyCommand(ConfirmRequestDutyModel confirmDutyRequest, AvailableDutyModel availableDuty, RequestDutyRosterInformation requestDutyRosterInformation);

        /// <summary>
        /// These two checks are synchronous plain bools, unlike CanEditRequestTimesAsync.
        /// </summary>
        bool CanShowPriorityRequestToggle(Customer customer);

        bool CanShowOtherPeoplesGrade(Customer customer);
    }
}
