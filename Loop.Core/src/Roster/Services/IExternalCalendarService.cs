/*
 * Declares the asynchronous contract for external calendars. Callers can list, add, edit, remove
 * and hide calendars, and read calendar events as duties. Each call returns a QueryResult or
 * CommandResult and accepts an optional nullable cancellation token.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.ExternalCalendar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IExternalCalendarService
    {
        Task<QueryResult<List<ExternalCalendarModel>>> GetExternalCalendarsAsync(CancellationToken? cancellationToken = null);
        Task<CommandResult> AddExternalCalendarAsync(ExternalCalendarModel calendar, CancellationToken? cancellationToken = null);
        Task<CommandResult> EditExternalCalendarAsync(ExternalCalendarModel calendar, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Reads events between from and to as DutyModel items. refresh defaults to false, so a
        /// caller that wants a refresh must set it.
        /// </summary>
        Task<QueryResult<IEnumerable<DutyModel>>> GetExternalCalendarsEventsAsync(DateTime from, DateTime to, bool refresh=false, CancellationToken? cancellationToken = null);
        Task<CommandResult> RemoveExternalCalendarAsync(ExternalCalendarModel calendar, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes a whole list, so several calendars are hidden in one call.
        /// </summary>
        Task<CommandResult> HideExternalCalendarsAsync(List<ExternalCalendarModel> calendars, CancellationToken? cancellationToken = null);
    }
}
