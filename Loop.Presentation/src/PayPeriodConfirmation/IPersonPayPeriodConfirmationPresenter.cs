using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// Presenter of the person pay period confirmation screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPersonPayPeriodConfirmationPresenter : IBasePresenter
    {
    }
}
