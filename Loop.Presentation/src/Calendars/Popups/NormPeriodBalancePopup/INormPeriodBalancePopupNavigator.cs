using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
    /// <summary>
    /// Navigator of the norm period balance popup screen; the view model only goes back through it.
    /// </summary>
    public interface INormPeriodBalancePopupNavigator : IBasePopupNavigator
    {
    }
}
