using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// View model of the person pay period confirmation agree popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IPersonPayPeriodConfirmationAgreePopupViewModel : IBasePopupViewModel
    {
    }
}
