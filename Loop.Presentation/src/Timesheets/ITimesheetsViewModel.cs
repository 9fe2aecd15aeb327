using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets
{
    /// <summary>
    /// View model of the timesheets screen, as its presenter, navigator and day templates see it.
    /// </summary>
    public interface ITimesheetsViewModel : IBaseViewModel
    {
    }
}
