/*
 * Translates between the app's external calendar model and the command and record types it sends
 * and receives. Colours travel as the decimal text of a 32-bit ARGB value: the add and edit
 * mappers write that text, and listing calendars parses it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class ExternalCalendarMapper : IExternalCalendarMapper
    {
        public AddExternalCalendarCommand MapAddExternalCalendarCommand(ExternalCalendarModel calendar)
        {
            // Color.ToArgb packs alpha, red, green and blue into one signed int, so opaque red
            // becomes "-65536".
            return new AddExternalCalendarCommand(calendar.Link, calendar.Name, calendar.Color.ToArgb().ToString());
        }
        
        public EditExternalCalendarCommand MapEditExternalCalendarCommand(ExternalCalendarModel calendar)
        {
            // The edit command carries the id, name and colour but not the link.
            return new EditExternalCalendarCommand(calendar.Id, calendar.Name,
                calendar.Color.ToArgb().ToString());
        }

        public List<ExternalCalendarModel> MapExternalCalendars(List<ExternalCalendar> calendars)
        {
            List<ExternalCalendarModel> externalCalendars = new List<ExternalCalendarModel>();

            foreach (ExternalCalendar calendar in calendars)
            {
                // A calendar whose Colour text is not an integer is left out of the result
                // entirely. Null Enabled, Id and LastModified values become their type defaults.
                if (int.TryParse(calendar.Colour, out int color))
                {
                    externalCalendars.Add(new ExternalCalendarModel()
                    {
                        Color = Color.FromArgb(Convert.ToInt32(color)),
                        Link = calendar.Link,
                        Name = calendar.Name,
                        CreatedBy = calendar.CreatedBy,
                        Enabled = calendar.Enabled.GetValueOrDefault(),
                        Id = calendar.Id.GetValueOrDefault(),
                        LastModified = calendar.LastModified.GetValueOrDefault()
                    });
                }
            }

            return externalCalendars;
        }
    
        public RemoveExternalCalendarCommand MapRemoveExternalCalendarCommand(ExternalCalendarModel calendar)
        {
            return new RemoveExternalCalendarCommand(calendar.Id);
        }
        
        public HideExternalCalendarCommand MapHideExternalCalendarCommand(List<ExternalCalendarModel> calendars)
        {
            List<SingleCalendar> calendarsToHide = new List<SingleCalendar>();

            foreach (ExternalCalendarModel calendarToHide in calendars)
            {
                // Only the id and enabled flag of each calendar are sent, so the command reflects
                // each calendar's current Enabled value.
                calendarsToHide.Add(new SingleCalendar()
                {
                    Id = calendarToHide.Id, Enabled = calendarToHide.Enabled
                });
            }

            return new HideExternalCalendarCommand(calendarsToHide);
        }
    }
}
