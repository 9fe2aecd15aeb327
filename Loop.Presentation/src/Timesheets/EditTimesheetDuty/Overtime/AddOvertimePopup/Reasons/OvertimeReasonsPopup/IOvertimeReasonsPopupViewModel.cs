using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    /// <summary>
    /// View model of the overtime reasons popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IOvertimeReasonsPopupViewModel : IBasePopupViewModel
    {
    }
}
