/*
 * Extends DutyModel with six values for a cloud staff assigned duty: a customer name, an owning
 * location name, a posting identifier, a collaborative bank duty identifier, and two flags. Each
 * value is kept in its own backing field and written through SetProperty in its setter. The
 * constructor fixes the roster type and clears the non-effective values.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Models.Personal
{

    public class CloudStaffAssignedDutyForPerson : DutyModel
    {
        string _workingCustomerName;
        string _collaborativeBankDutyId;
        string _owningUnitLocationName;
        string _cloudStaffPostingId;
        bool _isCloudStaffDuty;
        bool _isBlockDuty;


        /// <summary>
        /// Tags the item as CloudStaffAssignedDuty and sets both non-effective values to None, so a
        /// new instance has no non-effective status or reason group.
        /// </summary>
        public CloudStaffAssignedDutyForPerson()
        {
            RosterItemType = RosterItemType.CloudStaffAssignedDuty;
            NonEffectiveStatus = NonEffectiveStatus.None;
            NonEffectiveReasonGroup = NonEffectiveReasonGroup.None;
        }


        public string WorkingCustomerName
        {
            get { return _workingCustomerName; }
            set { SetProperty(ref _workingCustomerName, value); }
        }

        public string CollaborativeBankDutyId
        {
            get { return _collaborativeBankDutyId; }
            set { SetProperty(ref _collaborativeBankDutyId, value); }
        }

        public string OwningUnitLocationName
        {
            get { return _owningUnitLocationName; }
            set { SetProperty(ref _owningUnitLocationName, value); }
        }

        public string CloudStaffPostingId
        {
            get { return _cloudStaffPostingId; }
            set { SetProperty(ref _cloudStaffPostingId, value); }
        }

        /// <summary>
        /// A separate flag, not derived from RosterItemType, so it stays false until set even
        /// though the type is already CloudStaffAssignedDuty.
        /// </summary>
        public bool IsCloudStaffDuty
        {
            get { return _isCloudStaffDuty; }
            set { SetProperty(ref _isCloudStaffDuty, value); }
        }


        public bool IsBlockDuty
        {
            get { return _isBlockDuty; }
            set { SetProperty(ref _isBlockDuty, value); }
        }

    }
}
