using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    /// <summary>
    /// View model of the add timesheet duty screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAddTimesheetDutyViewModel : IBaseViewModel
    {
    }
}
