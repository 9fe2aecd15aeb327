using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// View model of the remove external calendar popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IRemoveExternalCalendarPopupViewModel : IBasePopupViewModel
    {
    }
}
