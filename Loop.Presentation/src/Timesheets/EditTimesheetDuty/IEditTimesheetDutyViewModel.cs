using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    /// <summary>
    /// View model of the edit timesheet duty screen, as its presenter and navigator see it.
    /// </summary>
    public interface IEditTimesheetDutyViewModel : IBaseViewModel
    {
    }
}
