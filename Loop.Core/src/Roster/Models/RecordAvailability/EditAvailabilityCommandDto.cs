/*
 * Carries the values for editing an availability: its and the person's identifiers, a default
 * availability identifier, start, end and comments.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class EditAvailabilityCommandDto : ObservableObject
    {
        public string ID { get; set; }
        public string PersonID { get; set; }
        /// <summary>
        /// A third identifier, separate from ID and PersonID, sent alongside them.
        /// </summary>
        public string TempStaffDefaultAvailabilityID { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Comments { get; set; }
    }
}
