/*
 * Carries the values for editing an unavailability: identifiers, start and end date times, and
 * comments.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class EditUnavailabilityCommandDto:ObservableObject
    {
        public string ID { get; set; }
        public string PersonID { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Comments { get; set; }
    }
}
