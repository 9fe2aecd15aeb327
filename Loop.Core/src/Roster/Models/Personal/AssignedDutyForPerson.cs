/*
 * Models a duty assigned to a person, starting with no non-effective status or reason group.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{

    public class AssignedDutyForPerson : DutyModel
    {
        public AssignedDutyForPerson()
        {
            NonEffectiveStatus = NonEffectiveStatus.None;
            NonEffectiveReasonGroup = NonEffectiveReasonGroup.None;
        }

        /// <summary>
        /// Always yields AssignedDuty and has no setter, so the constructor does not need to assign
        /// the type.
        /// </summary>
        public RosterItemType RosterItemType => RosterItemType.AssignedDuty;
    }
}
