using System.Drawing;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.ExternalCalendar
{
    /// <summary>
    /// One day of an event from an external calendar, shown among the duties of that day.
    /// </summary>
    public class ExternalCalendarEventDutyModel : DutyModel
    {
        public string ExternalCalendarName { get; set; }
        public Color Color { get; set; }
    }
}
