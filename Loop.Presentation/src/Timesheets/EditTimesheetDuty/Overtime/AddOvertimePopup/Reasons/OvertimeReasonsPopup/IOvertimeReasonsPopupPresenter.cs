using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    /// <summary>
    /// Presenter of the overtime reasons popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IOvertimeReasonsPopupPresenter : IBasePresenter
    {
    }
}
