using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    /// <summary>
    /// View model of the pasession period balances popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IPASessionPeriodBalancesPopupViewModel : IBasePopupViewModel
    {
    }
}
