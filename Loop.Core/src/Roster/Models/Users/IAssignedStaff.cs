using System;

namespace Loop.Core.Roster.Models.Users
{
    /// <summary>
    /// Describes a worker who is associated with a <see cref="Duties.DutyModel"/> as being assigned to it
    /// </summary>
    public interface IAssignedStaff
    {
        /// <summary>
        /// HealthRosterPersonID
        /// </summary>
        int PersonId { get; set; }

        /// <summary>
        /// Boolean to describe whether this staff member is the current user
        /// </summary>
        bool IsCurrentUser { get; set; }

        /// <summary>
        /// Current user has permissions to message another staff member
        /// </summary>
        bool CurrentUserCanMessageMember { get; set; }

        /// <summary>
        /// Boolean to describe whether this staff member is assigned to the duty
        /// </summary>
        bool IsAssigned { get; set; }

        /// <summary>
        /// Boolean to describe whether this staff member is "in charge" of the duty
        /// </summary>
        bool InCharge { get; set; }

        /// <summary>
        /// Identifies this worker as being Bank Duty
        /// </summary>
        bool IsBankDuty { get; set; }

        /// <summary>
        /// Identifies this worker as being on call
        /// </summary>
        bool IsOnCall { get; set; }

        /// <summary>
        /// Identifies this worker as supervised by the manager
        /// </summary>
        bool IsSupervised { get; set; }

        /// <summary>
        /// Describe whether this staff member is assigned to the collaborative bank duty
        /// </summary>
        bool IsCollaborativeBankDuty { get; set; }

        /// <summary>
        /// Identifies this worker as being a request, i.e. shown with less opacity and italic font
        /// </summary>
        bool IsRequest { get; set; }

        /// <summary>
        /// Status flags are independent settable booleans, and this contract enforces no
        /// combination between them.
        /// </summary>
        bool IsFinalised { get; set; }

        bool IsSubmitted { get; set; }

        bool IsUnlocked { get; set; }

        bool IsCancelled { get; set; }

        bool IsDetached { get; set; }

        bool IsPrimary { get; set; }

        bool IsGradeVisible { get; set; }

        /// <summary>
        /// HasImage is stored apart from ImageUrl. Nothing here ties the two together, so set both.
        /// </summary>
        bool HasImage { get; set; }
        string ImageUrl { get; set; }

        /// <summary>
        /// ResourceName
        /// </summary>
        string ResourceName { get; set; }

        /// <summary>
        /// ResourceUnit
        /// </summary>
        string ResourceUnit { get; set; }

        /// <summary>
        /// ActivityName
        /// </summary>
        string ActivityName { get; set; }

        /// <summary>
        /// Stored next to ActivityName as a separate value, not derived from it.
        /// </summary>
        string ActivityFullName { get; set; }

        /// <summary>
        /// StartTime
        /// </summary>
        string StartTime { get; set; }

        /// <summary>
        /// EndTime
        /// </summary>
        string EndTime { get; set; }

        /// <summary>
        /// Mandatory
        /// </summary>
        string Mandatory { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        bool Optional { get; set; }

        /// <summary>
        /// Gets or sets full name of the person.
        /// </summary>
        string FullName { get; set; }

        /// <summary>
        /// Separate from FullName, so the two can differ.
        /// </summary>
        string FullNameForAvatar { get; set; }

        /// <summary>
        /// Gets or sets grade of the person.
        /// </summary>
        string Grade { get; set; }

        /// <summary>
        /// ShiftId
        /// </summary>
        string ShiftId { get; set; }

        /// <summary>
        /// UnitId
        /// </summary>
        string UnitId { get; set; }

        /// <summary>
        /// External Identity
        /// </summary>
        string ExternalIdentity { get; set; }

        /// <summary>
        /// Indicates whether duty has a supervisor or not.
        /// </summary>
        bool HasSupervisor { get; set; }

        /// <summary>
        /// Indicates whether person is a supervisor or not
        /// </summary>
        bool IsSupervisor { get; set; }

        /// <summary>
        /// Supervised/Supervisor has value
        /// </summary>
        bool IsSupervisorOrSupervised { get; set; }

        /// <summary>
        /// Indicates whether person is supervising
        /// </summary>
        bool IsSupervising { get; set; }

        /// <summary>
        /// Is Person member of the supervisor section
        /// </summary>
        bool IsSuperviseSectionMember { get; set; }

        /// <summary>
        /// Indicates whether person is last member of the supervisor section
        /// </summary>
        bool IsSuperviseSectionLastMember { get; set; }

        /// <summary>
        /// Whether user has contact number
        /// </summary>
        bool HasContactTelephone { get; set; }

        /// <summary>
        /// mobile number
        /// </summary>
        string ContactTelephone { get; set; }

        /// <summary>
        /// Plain string. Nothing here shows it being null-checked or derived.
        /// </summary>
        string LocationName { get; set; }
    }
}
