using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    /// <summary>
    /// Presenter of the edit timesheet duty screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IEditTimesheetDutyPresenter : IBasePresenter
    {
    }
}
