namespace Loop.Core.Roster.Models.ExternalCalendar
{
    public class ExternalCalendarEventDutyModel
    {
    }
}
