/*
 * Describes one roster open for duty requests: its id, start and end times, unit, posting and
 * roster names, and preformatted period and remaining text.
 */
using System;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class RequestDutyRosterInformation
    {
        public string Id { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string UnitId { get; set; }
        public string UnitName { get; set; }
        public string PostingId { get; set; }
        public string PostingName { get; set; }
        public string RosterName { get; set; }
        public string DatePeriod { get; set; }
        public string Remaining { get; set; }
    }
}
