/*
 * Declares the time clock calls: recording an attendance event at a given time for a person id,
 * and reading the latest attendance event for a date and time.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.TimeClocks;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ITimeClockService
    {
        Task<CommandResult<bool>> ProcessAttendanceEventAsync(Customer customer, DateTime eventTime, int personId, CancellationToken? cancellationToken = default);

        Task<QueryResult<PersonAttendanceEvent>> LatestAttendanceEvent(Customer customer, DateTime dateTime, CancellationToken? cancellationToken = default);
    }
}
