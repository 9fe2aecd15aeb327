/*
 * Summarises request counts and time totals for a roster period. The nullable numbers let each
 * value be absent, and assigned and remaining time also come as text.
 */
namespace Loop.Core.Roster.Models.RequestDuty
{
    public class RequestDutyRosterPeriodInformation
    {
        public int? RequestCount { get; set; }

        public int? HoursLeftInPeriod { get; set; }

        public int? AssignedTimeMinutes { get; set; }

        public string AssignedTime { get; set; }

        public string RemainingTime { get; set; }

        public int? StandardRequests { get; set; }

        public int? PriorityRequests { get; set; }
    }
}
