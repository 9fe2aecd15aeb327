using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
    /// <summary>
    /// Presenter of the edit timesheet unavailability screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IEditTimesheetUnavailabilityPresenter : IBasePresenter
    {
    }
}
