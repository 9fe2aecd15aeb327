using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// Presenter of the external calendar color popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IExternalCalendarColorPopupPresenter : IBasePresenter
    {
    }
}
