using Loop.App.Views.Swaps;

namespace Loop.App.Views.Roster.Calendar
{
    /// <summary>
    /// One week of the roster calendar: the week's number and leave percentage and its seven days,
    /// as the swaps calendar shows a week of candidates.
    /// </summary>
    public class CalendarWeekView : CalendarCandidatesWeekView
    {
    }
}
