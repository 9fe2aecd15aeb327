/*
 * Models a cancelled assignment for a person as a duty model with its type, status and sort
 * priority set up front.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{
    public class CancelledAssignmentForPerson : DutyModel
    {
        public CancelledAssignmentForPerson()
        {
            RosterItemType = RosterItemType.CancelledAssignment;
            NonEffectiveStatus = NonEffectiveStatus.None;
            NonEffectiveReasonGroup = NonEffectiveReasonGroup.None;
            // Only this duty subclass sets OrderPriority; the other duty subclasses leave it at
            // whatever DutyModel gives it.
            OrderPriority = 1;
        }
    }
}
