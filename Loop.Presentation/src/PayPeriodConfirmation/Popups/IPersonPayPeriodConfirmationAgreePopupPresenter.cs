using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Presenter of the person pay period confirmation agree popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPersonPayPeriodConfirmationAgreePopupPresenter : IBasePresenter
    {
    }
}
