/*
 * Navigator for the removal popup, built on IBaseNavigator, that goes back with an optional roster
 * refresh or on to editing with parameters.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public interface IRemoveExternalCalendarPopupNavigator : IBaseNavigator
    {
        Task NavigateBack(bool refreshRoster = false);
        Task NavigateEditExternalCalendar(INavigationParameters parameters);
    }
}
