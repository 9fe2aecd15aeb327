using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    /// <summary>
    /// Presenter of the timesheets allowance popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ITimesheetsAllowancePopupPresenter : IBasePresenter
    {
    }
}
