namespace Loop.Core.Roster.Dto
{
    public class ExternalCalendar
    {
    }

    public class AddExternalCalendarCommand
    {
    }

    public class EditExternalCalendarCommand
    {
    }

    public class HideExternalCalendarCommand
    {
    }
}
