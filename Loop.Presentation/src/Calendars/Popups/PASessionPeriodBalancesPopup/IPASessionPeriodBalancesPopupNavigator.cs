using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    /// <summary>
    /// Navigator of the pasession period balances popup screen; the view model only goes back through it.
    /// </summary>
    public interface IPASessionPeriodBalancesPopupNavigator : IBasePopupNavigator
    {
    }
}
