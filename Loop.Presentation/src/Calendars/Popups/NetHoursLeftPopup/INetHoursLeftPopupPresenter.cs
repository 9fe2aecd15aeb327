using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    /// <summary>
    /// Presenter of the net hours left popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface INetHoursLeftPopupPresenter : IBasePresenter
    {
    }
}
