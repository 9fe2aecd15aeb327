using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Presenter of the select month for historical pay period confirmations popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter : IBasePresenter
    {
    }
}
