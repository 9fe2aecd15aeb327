using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    /// <summary>
    /// Presenter of the overtime rates popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IOvertimeRatesPopupPresenter : IBasePresenter
    {
    }
}
