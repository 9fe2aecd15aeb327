using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// Presenter of the person pay period confirmations roster screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPersonPayPeriodConfirmationsRosterPresenter : IBasePresenter
    {
    }
}
