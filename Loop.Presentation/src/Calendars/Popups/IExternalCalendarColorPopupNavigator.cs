/*
 * Colour popup navigator whose single route returns to the add-external-calendar popup with
 * navigation parameters.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public interface IExternalCalendarColorPopupNavigator : IBasePopupNavigator
    {
        Task NavigateAddExternalCalendar(INavigationParameters parameters);
    }
}
