using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    /// <summary>
    /// Presenter of the allowance reasons popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAllowanceReasonsPopupPresenter : IBasePresenter
    {
    }
}
