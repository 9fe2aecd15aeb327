using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    /// <summary>
    /// Presenter of the add allowance screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAddAllowancePresenter : IBasePresenter
    {
    }
}
