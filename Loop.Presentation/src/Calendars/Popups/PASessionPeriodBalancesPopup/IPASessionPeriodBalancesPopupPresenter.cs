using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    /// <summary>
    /// Presenter of the pasession period balances popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPASessionPeriodBalancesPopupPresenter : IBasePresenter
    {
    }
}
