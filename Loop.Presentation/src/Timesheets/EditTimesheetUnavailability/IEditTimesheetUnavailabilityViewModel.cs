using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
    /// <summary>
    /// View model of the edit timesheet unavailability screen, as its presenter and navigator see it.
    /// </summary>
    public interface IEditTimesheetUnavailabilityViewModel : IBaseViewModel
    {
    }
}
