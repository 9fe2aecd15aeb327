using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
    /// <summary>
    /// Presenter of the add timesheet unavailability screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAddTimesheetUnavailabilityPresenter : IBasePresenter
    {
    }
}
