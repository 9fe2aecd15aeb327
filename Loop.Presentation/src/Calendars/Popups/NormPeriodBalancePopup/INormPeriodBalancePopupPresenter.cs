using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
    /// <summary>
    /// Presenter of the norm period balance popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface INormPeriodBalancePopupPresenter : IBasePresenter
    {
    }
}
