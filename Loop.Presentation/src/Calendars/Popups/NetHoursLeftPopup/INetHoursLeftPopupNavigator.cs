using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    /// <summary>
    /// Navigator of the net hours left popup screen; the view model only goes back through it.
    /// </summary>
    public interface INetHoursLeftPopupNavigator : IBasePopupNavigator
    {
    }
}
