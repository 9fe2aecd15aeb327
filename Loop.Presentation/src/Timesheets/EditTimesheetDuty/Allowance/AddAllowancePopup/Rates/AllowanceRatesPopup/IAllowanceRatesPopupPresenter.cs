using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    /// <summary>
    /// Presenter of the allowance rates popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAllowanceRatesPopupPresenter : IBasePresenter
    {
    }
}
