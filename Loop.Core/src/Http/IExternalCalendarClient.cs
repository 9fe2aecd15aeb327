/*
 * Fetches the external calendar described by an ExternalCalendarModel and returns it as an
 * Ical.Net Calendar.
 */
using System.Threading;
using System.Threading.Tasks;
using Ical.Net;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Core.Http
{
    public interface IExternalCalendarClient
    {
        Task<Calendar> GetCalendar(ExternalCalendarModel externalCalendar, CancellationToken? cancellationToken = null);
    }
}
