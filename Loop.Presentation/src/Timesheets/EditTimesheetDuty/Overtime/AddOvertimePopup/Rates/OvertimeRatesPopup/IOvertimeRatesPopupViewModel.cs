using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    /// <summary>
    /// View model of the overtime rates popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IOvertimeRatesPopupViewModel : IBasePopupViewModel
    {
    }
}
