/*
 * Routes out of the add-external-calendar popup: back with an optional roster refresh, to the
 * colour picker with the calendar, its name, link, colour choice and the list, to an error
 * message, or to removal.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Core.Common;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public interface IAddExternalCalendarPopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack(bool refreshRoster = false);
        Task NavigateExternalCalendarColor(ExternalCalendarModel calendar, string calendarName, string calendarLink, ColorSelection colorSelection, ObservableRangeCollection<ExternalCalendarModel> calendars);
        Task NavigateErrorMessage(string title, string message);
        Task NavigateToRemovePopup(ExternalCalendarModel calendar);
    }
}
