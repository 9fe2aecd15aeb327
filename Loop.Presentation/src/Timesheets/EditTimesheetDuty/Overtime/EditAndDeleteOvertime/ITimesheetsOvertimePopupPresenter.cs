using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    /// <summary>
    /// Presenter of the timesheets overtime popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ITimesheetsOvertimePopupPresenter : IBasePresenter
    {
    }
}
