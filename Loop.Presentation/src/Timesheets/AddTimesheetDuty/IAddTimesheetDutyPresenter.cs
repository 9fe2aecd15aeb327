using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    /// <summary>
    /// Presenter of the add timesheet duty screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAddTimesheetDutyPresenter : IBasePresenter
    {
    }
}
