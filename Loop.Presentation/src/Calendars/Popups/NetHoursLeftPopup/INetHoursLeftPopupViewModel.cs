using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    /// <summary>
    /// View model of the net hours left popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface INetHoursLeftPopupViewModel : IBasePopupViewModel
    {
    }
}
