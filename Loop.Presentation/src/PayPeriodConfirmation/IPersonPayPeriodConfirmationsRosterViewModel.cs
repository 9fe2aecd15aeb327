using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// View model of the person pay period confirmations roster screen, as its presenter and navigator see it.
    /// </summary>
    public interface IPersonPayPeriodConfirmationsRosterViewModel : IBaseViewModel
    {
    }
}
