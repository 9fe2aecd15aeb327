/*
 * Describes one person or resource on a duty for binding. It covers assignment and status flags,
 * contact details, activity and times, and supervision links with the current user. Most
 * properties notify through SetProperty. StartTime and EndTime also re-notify the computed
 * StartEndTime. ImageUrl, ContactTelephone, HasSupervisor and IsSupervisor write the fields behind
 * HasImage, HasContactTelephone and IsSupervisorOrSupervised directly, so those setters raise no
 * notification for the derived properties. Each derived value holds whatever was written last,
 * whether by its own setter or by the source setter.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Duties
{
    using Users;

    public class DutyResourceModel : ObservableObject, IAssignedStaff
    {
        /// <summary>
        /// ShiftId, UnitId and ExternalIdentity are plain auto-properties with no change
        /// notification.
        /// </summary>
        public string ShiftId
        {
            get;
            set;
        }

        public string UnitId
        {
            get;
            set;
        }

        public string ExternalIdentity
        {
            get;
            set;
        }

        /// <summary>
        /// PersonId is -1 until assigned, from its field's initial value.
        /// </summary>
        public int PersonId
        {
            get => _personId;
            set => SetProperty(ref _personId, value);
        }

        public bool IsCurrentUser
        {
            get => _isCurrentUser;
            set => SetProperty(ref _isCurrentUser, value);
        }

        public bool CurrentUserCanMessageMember
        {
            get => _currentUserCanMessageMember;
            set => SetProperty(ref _currentUserCanMessageMember, value);
        }

        public bool IsAssigned
        {
            get => _isAssigned;
            set => SetProperty(ref _isAssigned, value);
        }

        public bool InCharge
        {
            get => _inCharge;
            set => SetProperty(ref _inCharge, value);
        }

        public bool IsBankDuty
        {
            get => _isBankDuty;
            set => SetProperty(ref _isBankDuty, value);
        }

        public bool IsOnCall
        {
            get => _isOnCall;
            set => SetProperty(ref _isOnCall, value);
        }

        public bool IsSupervised
        {
            get => _isSupervised;
            set => SetProperty(ref _isSupervised, value);
        }

        public bool IsCollaborativeBankDuty
        {
            get => _isCollaborativeBankDuty;
            set => SetProperty(ref _isCollaborativeBankDuty, value);
        }

        public bool IsRequest
        {
            get => _isRequest;
            set => SetProperty(ref _isRequest, value);
        }

        public bool IsFinalised
        {
            get => _isFinalised;
            set => SetProperty(ref _isFinalised, value);
        }

        public bool IsSubmitted
        {
            get => _isSubmitted;
            set => SetProperty(ref _isSubmitted, value);
        }

        public bool IsUnlocked
        {
            get => _isUnlocked;
            set => SetProperty(ref _isUnlocked, value);
        }

        public bool IsCancelled
        {
            get => _isCancelled;
            set => SetProperty(ref _isCancelled, value);
        }

        public bool IsDetached
        {
            get => _isDetached;
            set => SetProperty(ref _isDetached, value);
        }

        public bool IsGradeVisible
        {
            get => _isGradeVisible;
            set => SetProperty(ref _isGradeVisible, value);
        }

        /// <summary>
        /// HasImage can be set directly, but the next ImageUrl assignment overwrites it.
        /// </summary>
        public bool HasImage
        {
            get => _hasImage;
            set => SetProperty(ref _hasImage, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                SetProperty(ref _imageUrl, value);
                // Any non-blank URL makes HasImage true, and null, empty or whitespace makes it
                // false. For example, " " gives false.
                _hasImage = !string.IsNullOrWhiteSpace(_imageUrl);
            }
        }

        public string Grade
        {
            get => _grade;
            set => SetProperty(ref _grade, value);
        }

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public string ResourceName
        {
            get => _resourceName;
            set => SetProperty(ref _resourceName, value);
        }

        public string ResourceUnit
        {
            get => _resourceUnit;
            set => SetProperty(ref _resourceUnit, value);
        }

        public string ActivityName
        {
            get => _activityName;
            set => SetProperty(ref _activityName, value);
        }

        public string ActivityFullName
        {
            get => _activityFullName;
            set => SetProperty(ref _activityFullName, value);
        }

        public string StartTime
        {
            get => _startTime;
            set
            {
                SetProperty(ref _startTime, value);

                // StartEndTime is built from both times, so each time setter raises its change too
                // and bound views reread the combined text.
                RaisePropertyChanged(nameof(StartEndTime));
            }
        }

        public string EndTime
        {
            get => _endTime;
            set
            {
                SetProperty(ref _endTime, value);

                RaisePropertyChanged(nameof(StartEndTime));
            }
        }

        /// <summary>
        /// Joins the times with " - ". For example, 08:00 and 16:30 give "08:00 - 16:30", and a
        /// null side is left empty.
        /// </summary>
        public string StartEndTime => StartTime + " - " + EndTime;

        public string StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        /// <summary>
        /// Only code in the same assembly can set Vacancies, and a change raises no notification.
        /// </summary>
        public int Vacancies { get; internal set; }

        public string Mandatory
        {
            get => _mandatory;
            set => SetProperty(ref _mandatory, value);
        }

        /// <summary>
        /// Optional is a flag and Mandatory is text. They are stored separately and neither updates
        /// the other.
        /// </summary>
        public bool Optional
        {
            get => _optional;
            set => SetProperty(ref _optional, value);
        }

        /// <summary>
        /// Status is a plain auto-property, so a change raises no notification.
        /// </summary>
        public string Status { get; set; }
  
        public bool IsPrimary
        {
            get => _isPrimary;
            set => SetProperty(ref _isPrimary, value);
        }

        public string ContactTelephone
        {
            get => _contactTelephone;
            set
            {
                SetProperty(ref _contactTelephone, value);
                // Any non-blank number makes HasContactTelephone true, and null, empty or
                // whitespace makes it false.
                _hasContactTelephone = !string.IsNullOrWhiteSpace(_contactTelephone);
            }
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public string FullNameForAvatar
        {
            get => _fullNameForAvatar;
            set => SetProperty(ref _fullNameForAvatar, value);
        }


        /// <summary>
        /// Current user is supervised by this resource member
        /// </summary>
        public bool HasSupervisor
        {
            get => _hasSupervisor;
            set
            {
                SetProperty(ref _hasSupervisor, value);
                // Recomputed on each set as the OR of both flags. For example, HasSupervisor false
                // with IsSupervisor true still gives true.
                _isSupervisorOrSupervised = _isSupervisor || _hasSupervisor;
            }
        }

        /// <summary>
        /// Current user is Supervisor of this resource member
        /// </summary>
        public bool IsSupervisor
        {
            get => _isSupervisor;
            set
            {
                SetProperty(ref _isSupervisor, value);
                // Same OR as in HasSupervisor, so the combined value reflects both flags whichever
                // one is set last.
                _isSupervisorOrSupervised = _isSupervisor || _hasSupervisor;
            }
        }

        /// <summary>
        /// Can also be set directly, but the next set of HasSupervisor or IsSupervisor replaces it
        /// with the OR of the two.
        /// </summary>
        public bool IsSupervisorOrSupervised
        {
            get => _isSupervisorOrSupervised;
            set => SetProperty(ref _isSupervisorOrSupervised, value);
        }

        public bool IsSupervising
        {
            get => _isSupervising;
            set => SetProperty(ref _isSupervising, value);
        }

        public bool IsSuperviseSectionMember
        {
            get => _isSuperviseSectionMember;
            set => SetProperty(ref _isSuperviseSectionMember, value);
        }

        public bool IsSuperviseSectionLastMember
        {
            get => _isSuperviseSectionLastMember;
            set => SetProperty(ref _isSuperviseSectionLastMember, value);
        }

        /// <summary>
        /// A direct set holds only until ContactTelephone is next assigned, since that setter
        /// rewrites this field.
        /// </summary>
        public bool HasContactTelephone
        {
            get => _hasContactTelephone;
            set => SetProperty(ref _hasContactTelephone, value);
        }
      
        public string LocationName
        {
            get => _locationName;
            set => SetProperty(ref _locationName, value);
        }

        #region Private Fields
        private int _personId = -1;
        private bool _isCurrentUser;
        private bool _currentUserCanMessageMember;
        private bool _isAssigned;
        private bool _inCharge;
        private bool _isBankDuty;
        private bool _isOnCall;
        private bool _isSupervised;
        private bool _isCollaborativeBankDuty;
        private bool _isFinalised;
        private bool _isSubmitted;
        private bool _hasImage;
        private bool _isRequest;
        private bool _isDetached;
        private bool _isUnlocked;
        private bool _isCancelled;
        private bool _isGradeVisible;
        private string _imageUrl;
        private string _grade;
        private string _fullName;
        private string _resourceName;
        private string _resourceUnit;
        private string _activityName;
        private string _activityFullName;
        private string _startTime;
        private string _endTime;
        private string _startDate;
        private string _mandatory;
        private bool _optional;
        private bool _isPrimary;
        private string _emailAddress;
        private string _contactTelephone;
        private string _fullNameForAvatar;
        private bool _hasSupervisor;
        private bool _isSupervisor;
        private bool _isSupervisorOrSupervised;
        private bool _isSupervising;
        private bool _isSuperviseSectionMember;
        private bool _isSuperviseSectionLastMember;
        private bool _hasContactTelephone;
        private string _locationName;
        #endregion
    
    }
}
