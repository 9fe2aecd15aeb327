using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
    /// <summary>
    /// View model of the norm period balance popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface INormPeriodBalancePopupViewModel : IBasePopupViewModel
    {
    }
}
