/*
 * Builds a display record for one person on a duty. It is filled either directly through its
 * settable properties or from a LocationViewDutyAssignment plus a status string. The constructors
 * copy names and id and derive IsAssigned from the status. The longer constructor also looks up
 * IsPrimary in a location activity's AssignedStaff. Most members are plain auto-properties;
 * IsCurrentUser, CurrentUserCanMessageMember and FullNameForAvatar go through SetProperty, and
 * FullNameForAvatar fills itself lazily.
 */
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Framework.Core.Mvvm;
using Activity = Loop.Core.Roster.Models.Location.Activity;

namespace Loop.Core.Roster.Models.Users
{
    public class AssignedPerson : ObservableObject, IAssignedStaff
    {
        public AssignedPerson()
        {
        }

        /// <summary>
        /// status must not be null. It is lowered before the comparison, so "Filled" or "FILLED"
        /// marks the person assigned and any other text does not. A null PersonID becomes 0.
        /// </summary>
        public AssignedPerson(LocationViewDutyAssignment a, string status)
        {
            FirstName = a.Forenames;
            LastName = a.Surname;
            IsAssigned = status.ToLower() == "filled";
            // Joined with one space even when a part is null. For example, null forenames with
            // surname Smith gives " Smith".
            FullName = FirstName + " " + LastName;
            PersonId = a.PersonID.GetValueOrDefault();
        }

        /// <summary>
        /// Same mapping as the two-argument form, plus IsSameOrgUnit as passed. IsPrimary is copied
        /// from the first AssignedStaff entry whose PersonId equals PersonID, with null treated as
        /// 0. A null activity, a null AssignedStaff or no match leaves it false.
        /// </summary>
        public AssignedPerson(LocationViewDutyAssignment a, string status, Activity locationActivity, bool isSameOrgUnit)
        {
            FirstName = a.Forenames;
            LastName = a.Surname;
            IsAssigned = status.ToLower() == "filled";
            FullName = $"{FirstName} {LastName}";
            PersonId = a.PersonID.GetValueOrDefault();
            IsSameOrgUnit = isSameOrgUnit;
            IsPrimary = locationActivity?.AssignedStaff?.Where(x => x.PersonId == a.PersonID.GetValueOrDefault())
                                       .FirstOrDefault()?.IsPrimary ?? false;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int PersonId { get; set; }
        public bool IsAssigned { get; set; }
        public bool IsBankDuty { get; set; }
        public bool IsOnCall { get; set; }
        public bool InCharge { get; set; }
        public bool IsSupervised { get; set; }
        public bool IsCollaborativeBankDuty { get; set; }
        public bool IsRequest { get; set; }
        public bool IsSameOrgUnit { get; set; }
        public bool IsFinalised { get; set; }
        public bool IsSubmitted { get; set; }
        public bool IsUnlocked { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsDetached { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsGradeVisible { get; set; }
        public bool HasImage { get; set; }
        public string ImageUrl { get; set; }
        public string ResourceName { get; set; }
        public string ResourceUnit { get; set; }
        public string ActivityName { get; set; }
        public string ActivityFullName { get; set; }
        public string StartTime { get; set; }
        /// <summary>
        /// Computed on each read. With both times null it yields " - ".
        /// </summary>
        public string StartEndTime => StartTime + " - " + EndTime;
        public string EndTime { get; set; }
        public string Mandatory { get; set; }
        public bool Optional { get; set; }
        public string FullName { get; set; }
        public string Grade { get; set; }
        public string ShiftId { get; set; }
        public string UnitId { get; set; }
        public string ExternalIdentity { get; set; }
        public bool HasSupervisor { get; set; }
        public bool IsSupervisor { get; set; }
        public bool IsSupervisorOrSupervised { get; set; }
        public bool IsSupervising { get; set; }
        public bool IsSuperviseSectionMember { get; set; }
        public bool IsSuperviseSectionLastMember { get; set; }
        public bool HasContactTelephone { get; set; }
        public string ContactTelephone { get; set; }

        public string LocationName { get; set; }

        private bool _isCurrentUser;
        public bool IsCurrentUser
        {
            get => _isCurrentUser;
            set => SetProperty(ref _isCurrentUser, value);
        }

        private bool _currentUserCanMessageMember;
        public bool CurrentUserCanMessageMember
        {
            get => _currentUserCanMessageMember;
            set => SetProperty(ref _currentUserCanMessageMember, value);
        }

        /// <summary>
        /// On a read that finds the field null, empty or whitespace, stores FullName when assigned,
        /// otherwise "?". That stored value is not recomputed when IsAssigned or FullName change
        /// later, and the getter's assignment bypasses SetProperty.
        /// </summary>
        private string _fullNameForAvatar;
        public string FullNameForAvatar
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_fullNameForAvatar))
                {
                    _fullNameForAvatar = IsAssigned ? FullName : "?";
                }

                return _fullNameForAvatar;
            }
            set => SetProperty(ref _fullNameForAvatar, value);
        }
    }
}
