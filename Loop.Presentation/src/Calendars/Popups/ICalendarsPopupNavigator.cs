/*
 * Routes out of the calendars popup: back, to adding an external calendar with the current list,
 * to sharing, or to editing one external calendar.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Core.Common;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public interface ICalendarsPopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack();
        Task NavigateAddExternalCalendar(ObservableRangeCollection<ExternalCalendarModel> calendars);
        Task NavigateShareCalendar();
        Task NavigateEditExternalCalendar(ExternalCalendarModel item);
    }
}
