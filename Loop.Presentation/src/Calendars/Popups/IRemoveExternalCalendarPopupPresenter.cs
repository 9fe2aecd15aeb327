using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// Presenter of the remove external calendar popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IRemoveExternalCalendarPopupPresenter : IBasePresenter
    {
    }
}
