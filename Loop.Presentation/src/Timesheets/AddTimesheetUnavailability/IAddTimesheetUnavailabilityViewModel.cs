using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
    /// <summary>
    /// View model of the add timesheet unavailability screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAddTimesheetUnavailabilityViewModel : IBaseViewModel
    {
    }
}
