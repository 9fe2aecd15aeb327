/*
 * Extends an assigned duty with removal and edit permission flags and an integer LockVersion, all
 * plain auto-properties not routed through SetProperty.
 */
namespace Loop.Core.Roster.Models.Personal
{
    public class TimesheetAssignedDutyForPerson : AssignedDutyForPerson
    {
        public bool CanBeRemoved { get; set; }

        public bool CanBeEdited { get; set; }

        public bool CanDutyTimesBeEdited { get; set; }

        public bool CanDutyNotesBeEdited { get; set; }

        public int LockVersion { get; set; }
    }
}
