/*
 * One public holiday row, with its nested type, an integer ID and the OnDate value, all bound by
 * property name.
 */
using System;

namespace Loop.Core.Roster.Dto.HealthRoster.PublicHolidays

{
    public class HealthRosterPublicHolidayDto
    {
        public HealthRosterPublicHolidayTypeDto PublicHolidayType { get; set; }

        public int ID { get; set; }

        public DateTime OnDate { get; set; }
    }
}
