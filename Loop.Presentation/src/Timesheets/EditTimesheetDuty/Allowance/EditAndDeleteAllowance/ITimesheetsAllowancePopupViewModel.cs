using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    /// <summary>
    /// View model of the timesheets allowance popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ITimesheetsAllowancePopupViewModel : IBasePopupViewModel
    {
    }
}
