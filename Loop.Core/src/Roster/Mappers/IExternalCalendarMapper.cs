/*
 * Maps external calendar models into add, edit, remove and hide commands, and maps stored
 * calendars back into models. Hiding takes a whole list and yields a single command covering
 * several calendars.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.ExternalCalendar;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IExternalCalendarMapper
    {
        AddExternalCalendarCommand MapAddExternalCalendarCommand(ExternalCalendarModel calendar);
        EditExternalCalendarCommand MapEditExternalCalendarCommand(ExternalCalendarModel calendar);
        List<ExternalCalendarModel> MapExternalCalendars(List<ExternalCalendar> calendars);
        RemoveExternalCalendarCommand MapRemoveExternalCalendarCommand(ExternalCalendarModel calendar);
        HideExternalCalendarCommand MapHideExternalCalendarCommand(List<ExternalCalendarModel> calendars);
    }
}
