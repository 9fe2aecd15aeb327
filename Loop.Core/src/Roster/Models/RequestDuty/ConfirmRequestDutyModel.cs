/*
 * Groups what a user confirms when requesting a duty: a date, start and end times of day, a note
 * and a priority flag.
 */
using System;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class ConfirmRequestDutyModel
    {
        public DateTime Date { get; set; }

        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        public string Note { get; set; }

        public bool IsPriority { get; set; }
    }
}
