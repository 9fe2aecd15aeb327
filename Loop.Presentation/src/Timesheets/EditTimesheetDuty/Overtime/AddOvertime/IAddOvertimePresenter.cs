using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    /// <summary>
    /// Presenter of the add overtime screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAddOvertimePresenter : IBasePresenter
    {
    }
}
