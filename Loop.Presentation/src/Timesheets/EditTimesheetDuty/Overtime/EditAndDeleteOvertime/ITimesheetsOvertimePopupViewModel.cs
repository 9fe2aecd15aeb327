using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    /// <summary>
    /// View model of the timesheets overtime popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ITimesheetsOvertimePopupViewModel : IBasePopupViewModel
    {
    }
}
