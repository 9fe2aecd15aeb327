using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    /// <summary>
    /// View model of the allowance rates popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAllowanceRatesPopupViewModel : IBasePopupViewModel
    {
    }
}
