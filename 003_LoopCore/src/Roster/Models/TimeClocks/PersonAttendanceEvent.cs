namespace Loop.Core.Roster.Models.TimeClocks
{
    public class PersonAttendanceEvent
    {
    }
}
