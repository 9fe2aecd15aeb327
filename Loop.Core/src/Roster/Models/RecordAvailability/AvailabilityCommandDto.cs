/*
 * Carries one availability record as plain settable properties: the person, the valid date, a
 * start and end, comments, an occurrence count and a default availability id and name.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class AvailabilityCommandDto : ObservableObject
    {
        public string PersonID { get; set; }

        public DateTime ValidDate { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Comments { get; set; }
        public int NoOfOccurrences { get; set; }

        public string TempStaffDefaultAvailabilityID { get; set; }

        public string TempStaffDefaultAvailabilityName { get; set; }
    }
}
