using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// View model of the external calendar color popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IExternalCalendarColorPopupViewModel : IBasePopupViewModel
    {
    }
}
