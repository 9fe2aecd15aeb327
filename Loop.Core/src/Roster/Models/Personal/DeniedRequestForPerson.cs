/*
 * Models a denied request for a person as a duty model tagged DeniedRequest.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{
    public class DeniedRequestForPerson : DutyModel
    {

        /// <summary>
        /// Fixes the roster type and sets both non-effective values to None.
        /// </summary>
        public DeniedRequestForPerson()
        {
            RosterItemType = RosterItemType.DeniedRequest;
            NonEffectiveStatus = NonEffectiveStatus.None;
            NonEffectiveReasonGroup = NonEffectiveReasonGroup.None;
        }
    }
}
