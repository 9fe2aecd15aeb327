using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// View model of the select year for historical pay period confirmations popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel : IBasePopupViewModel
    {
    }
}
