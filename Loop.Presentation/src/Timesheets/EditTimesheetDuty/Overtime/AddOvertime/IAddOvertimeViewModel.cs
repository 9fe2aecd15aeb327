using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    /// <summary>
    /// View model of the add overtime screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAddOvertimeViewModel : IBaseViewModel
    {
    }
}
