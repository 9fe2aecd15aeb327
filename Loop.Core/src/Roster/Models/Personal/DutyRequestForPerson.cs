/*
 * Models a duty request for a person, adding an assignment reason to the duty model.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{

    public class DutyRequestForPerson : DutyModel
    {
        string _assignmentReason;

        public DutyRequestForPerson()
        {
            // A request uses the Pending roster type rather than a type of its own.
            RosterItemType = RosterItemType.Pending;
            NonEffectiveStatus = NonEffectiveStatus.None;
            NonEffectiveReasonGroup = NonEffectiveReasonGroup.None;
        }

        /// <summary>
        /// Written through SetProperty; it stays null until set.
        /// </summary>
        public string AssignmentReason
        {
            get { return _assignmentReason; }
            set { SetProperty(ref _assignmentReason, value); }
        }

    }
}
