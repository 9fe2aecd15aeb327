using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    /// <summary>
    /// View model of the allowance reasons popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAllowanceReasonsPopupViewModel : IBasePopupViewModel
    {
    }
}
