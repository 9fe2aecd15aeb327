using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    /// <summary>
    /// View model of the add allowance screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAddAllowanceViewModel : IBaseViewModel
    {
    }
}
