using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// View model of the calendars popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ICalendarsPopupViewModel : IBasePopupViewModel
    {
    }
}
