/*
 * Holds one roster item's data as a bindable object. Most properties keep a private backing field
 * and store new values through the inherited SetProperty, while the identifiers, dates, enums and
 * context references are plain auto-properties that bypass it. A few setters also derive companion
 * flags when they store a value: IsCancelled, BlockDutyId, PersonSupervisor,
 * RosterLocationDetails, ResourcesForDuty, AssignedStaff, RestPeriods, DutyIcons and
 * DenialComments. Those derived flags are recomputed only when that setter runs, not when a
 * collection's contents or a referenced object change later. The other Has* flags have no link to
 * their values, so whoever fills the model must set them. GetShortTitle and GetLongTitle pick a
 * display title from reason, shift and activity names in fixed fallback orders.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Duties
{
    /// <summary>
    /// This is the model for all duty details that will be returned from the web service
    /// </summary>
    public class DutyModel : ObservableObject, IDutyModel, IRosterItem, IExpandableRosterItem, IRosterItemLocationDetails
    {
        #region Fields

        /// <summary>
        /// Written by its own property and also by the IsCancelled setter, which ORs the cancelled
        /// value into it.
        /// </summary>
        private bool _isCancelledOrDenied;
        private bool _canRequestBeRemoved;
        private bool _isCancelledByUser;
        private bool _isSelected;
        private bool _isMultiDay;
        private string _instruction;
        private bool _isCancelled;
        private bool _hasWorkTime;
        private string _workTime;
        private string _activityName;
        private string _activityFullName;
        private string _shiftName;
        private string _shiftShortName;
        private bool _hasActivityReference;
        private bool _isStandBy;
        private bool _isCollaborativeBankDuty;
        private bool _isBankDuty;
        private bool _isAgencyDuty;
        private bool _isRequest;
        private bool _isOnCall;
        private bool _isCallOut;
        private bool _inCharge;
        private bool _isSupervised;
        private bool _rosterWardDifferentFromHomeWard;
        private bool _hasChangedPostRosterApproval;
        private bool _wasSwapped;
        private bool _isPartOfBlock;
        private bool _timesheetAdded;
        private bool _isFinalised;
        private bool _isSubmitted;
        private bool _isUnlocked;
        private bool _isDetached;
        private bool _createdFromDeclinedAlternateDutyRequest;
        private bool _isAcknowledged;
        private string _restTime;
        private string _paValue;
        private bool _hasRestTime;
        private string _callOutTypeName;
        private int? _callOutTypeID;
        private bool _hasActivityTimes;
        private string _activityTimes;
        private string _activityStartTime;
        private string _activityEndTime;
        private string _activityDurationTime;
        private string _owningUnitShortName;
        private string _owningUnitLongName;
        private string _resourcingUnit;
        private string _unitNameForDutyCard;
        private string _unitBankNote;
        private string _alternateDutyReason;
        private string _callOutType;
        private bool _hasBankBookingReference;
        private string _bankBookingReference;
        private string _unitSite;
        private string _site;
        /// <summary>
        /// Assigning BlockDutyId through its property may switch _isBlockDuty on, but a change to
        /// _isBlockDuty never affects this field.
        /// </summary>
        private string _blockDutyId;
        private string _dutyRate;
        private bool _isCancelledWithTimesheetEntryBreakdowns;
        private bool _addTimesheetEnabled;
        private bool _timesheetHasEditedTimes;
        private string _plannedRestTime;
        /// <summary>
        /// Kept apart from _restTime and _plannedRestTime; nothing in this class converts between
        /// the minute count and the text values.
        /// </summary>
        private int _restTimeInMinutes;
        private bool _hasGradeOverride;
        private string _payGradeOverride;
        private string _assignmentNo;
        private bool _hasAssignmentNo;
        private string _assignmentUnit;
        private bool _cancelDutyEnabled;
        private bool _canCancelBooking;
        private string _cancelledBy;
        private string _cancelReason;
        private bool _cancelledByTrustOrWorker;
        private string _cancelledOn;
        private string _cancelledLeadTime;
        private bool _acknowledgeEnabled;
        private string _contactPerson;
        private string _contactTelephone;
        private string _address;
        private bool _hasTotalDutyCost;
        private string _totalDutyCost;
        private bool _hasDutyCost;
        private string _dutyCost;
        private bool _hasDutyRate;
        private bool _isOnPublicHoliday;
        private bool _plannedTimesDiffer;
        private bool _affectedSincePayPeriodConfirmation;
        private bool _hasAdjustedTimes;
        private string _refNumber;
        private string _payrollState;
        private PayFlagIconText _payFlagIconText;
        private bool _canViewFullLocationDetails;
        private bool _hasLocation;
        private bool _canViewAddressLines;
        private bool _canViewFullAddress;
        private string _personName;
        private string _gradeShortName;
        /// <summary>
        /// May be null; the PersonSupervisor setter treats a null supervisor and one with a blank
        /// name the same way when it derives _hasSupervisor.
        /// </summary>
        private Supervisor _personSupervisor;
        private bool _hasSupervisor;
        /// <summary>
        /// May stay null; the property getter hides that by returning a fresh object, but the
        /// getter never stores anything in this field.
        /// </summary>
        private LocationDetails _rosterLocationDetails;
        private bool _hasNotes;
        private ObservableCollection<DutyNote> _notes;
        private bool _hasActivityNotes;
        private ObservableCollection<DutyNote> _activityNotes;
        private bool _hasAllowances;
        private ObservableCollection<AllowanceModel> _allowances;
        private bool _hasPayFlags;
        private ObservableCollection<PayFlag> _payFlags;
        /// <summary>
        /// Together with _assignedStaff this decides _hasAssignedStaff; the setter of each
        /// collection reads both fields.
        /// </summary>
        private ObservableCollection<DutyResourceModel> _resourcesForDuty;
        private ObservableCollection<DutyResourceModel> _supervisingResources;
        private string _firstRestPeriodStartEndTime;
        private string _firstRestPeriodStartTime;
        private string _firstRestPeriodEndTime;
        /// <summary>
        /// A non-empty collection assigned here feeds the three _firstRestPeriod* text fields
        /// above.
        /// </summary>
        private ObservableCollection<RestPeriod> _restPeriods;
        private bool _hasDutyIcons;
        private ObservableCollection<IconKey> _dutyIcons;
        private bool _hasAssignedStaff;
        private ObservableCollection<DutyResourceModel> _assignedStaff;
        private bool _hasOvertime;
        private ObservableCollection<OvertimeModel> _overtime;
        private bool _detailsLoaded;
        private bool _isExpanded;
        private bool _isHeaderVisible;
        private string _addTimesheetBtnText;
        private bool _isGroupedHeaderVisible;
        private bool _isRequestDuty;
        private bool _isAssignmentUnitVisible;
        private bool _isPAValueVisible;
        private bool _hasDenialComments;
        private string _denialComments;
        private bool _isSwapped;
        private bool _canAddTimesheet;
        private bool _canViewAdditionalInformation;
        private bool _isActivityNameVisible;
        /// <summary>
        /// Set true as a side effect of BlockDutyId, and otherwise only through IsBlockDuty; no
        /// code here resets it to false.
        /// </summary>
        private bool _isBlockDuty;
        private string _timesheetBtnAutomationName;
        private bool _hasRestPeriods;
        private bool _isEmployeeAddedWebTimesheet;
        private int _lockVersion;
        private bool _isTimesheet;
        private bool _hasRestTimeAndIsTimesheet;
        private bool _hasRestTimeAndIsNotTimesheet;
        private bool _isOvertimeVisible;
        private bool _isOvertimeAndAllowancesReasonVisible;
        /// <summary>
        /// Backs both CanEditDeleteTimesheet and CanEditDeleteCallOut, so the two properties always
        /// read the same value.
        /// </summary>
        private bool _canEditDeleteTimesheet;
        private bool _canDeleteTimesheetDuty;
        private bool _canEditTimesheetDuty;
        private bool _canDeleteTimesheetNonEffective;
        private bool _canEditTimesheetNonEffective;
        private bool _isSwapEligible;
        private bool _hasActiveSwapRequest;

        #endregion

        #region Not Underlying Properties

        /// <summary>
        /// Id, PostingId and PersonId are plain auto-properties, so they do not go through
        /// SetProperty like the field-backed members do.
        /// </summary>
        public string Id { get; set; } //Local Data Only
        public int PostingId { get; set; }
        public string PersonId { get; set; } //Local Only

        /// <summary>
        /// Compares only the date part of Date with the local machine's today, so a Date of today
        /// at 23:59 counts as today. StartDate and EndDate play no part. The value is computed on
        /// every read and never cached.
        /// </summary>
        public bool IsForToday => Date.Date == DateTime.Today.Date;

        /// <summary>
        /// Built on every read from the two display strings with no formatting of its own.
        /// StartTime "07:30" and EndTime "15:30" give "07:30 - 15:30", and a null StartTime leaves
        /// that side empty, as in " - 15:30".
        /// </summary>
        public string StartEndTime => $"{StartTime} - {EndTime}";

        #endregion

        #region Common Service Response Properties

        /// <summary>
        /// The DateTime values in this group are plain auto-properties. IsForToday reads Date, and
        /// none of them is tied to the StartTime and EndTime strings, which are filled separately.
        /// </summary>
        public DateTime Date { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime PlannedStartTime { get; set; }

        public DateTime PlannedEndTime { get; set; }

        /// <summary>
        /// Display text kept apart from PlannedStartTime; StartEndTime joins this value and EndTime
        /// exactly as they are stored.
        /// </summary>
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        /// <summary>
        /// The enum-typed properties here store whatever the caller supplies, with no validation
        /// and no derived flags.
        /// </summary>
        public RosterItemType RosterItemType { get; set; }

        public DutyType DutyType { get; set; }

        public ShiftType ShiftType { get; set; }

        public short? ShiftColourOverrideStylistSuffix { get; set; }

        public NonEffectiveStatus NonEffectiveStatus { get; set; }

        public NonEffectiveReasonGroup NonEffectiveReasonGroup { get; set; }

        public ResourceRequirementType ResourceRequirementType { get; set; }

        public FulfillmentType FulfillmentType { get; set; }

        public AssignmentConfirmationState AssignmentConfirmationState { get; set; }
        
        /// <summary>
        /// Can be written directly, but the IsCancelled setter overwrites it with 1 on every
        /// assignment. A value set before IsCancelled is lost, so set it afterwards if it must
        /// differ.
        /// </summary>
        public int OrderPriority { get; set; }

        public bool IsActivity { get; set; }
        
        public string ActivityId { get; set; }

        public string ActivityStatusName { get; set; }
        
        public string ContactEmailAddress { get; set; }
        
        public string NumberOfDays { get; set; }

        public string PatternCategoryName { get; set; }
        
        public bool IsPriority { get; set; }

        /// <summary>
        /// The IsCancelled setter also writes this flag, but only by OR-ing, so through that path
        /// it can be turned on but never off.
        /// </summary>
        public bool IsCancelledOrDenied
        {
            get => _isCancelledOrDenied;
            set => SetProperty(ref _isCancelledOrDenied, value);
        }

        public bool CanRequestBeRemoved
        {
            get => _canRequestBeRemoved;
            set => SetProperty(ref _canRequestBeRemoved, value);
        }
        
        public bool IsCancelledByUser
        {
            get => _isCancelledByUser;
            set => SetProperty(ref _isCancelledByUser, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Not computed from StartDate and EndDate; it holds whatever the caller sets.
        /// </summary>
        public bool IsMultiDay
        {
            get => _isMultiDay;
            set => SetProperty(ref _isMultiDay, value);
        }

        public string Instruction
        {
            get => _instruction;
            set => SetProperty(ref _instruction, value);
        }
        
        public bool IsCancelled
        {
            get => _isCancelled;
            set
            {
                SetProperty(ref _isCancelled, value);
                // Uses the value just stored, so cancelling sets the combined flag, but
                // un-cancelling never clears it. If IsCancelledOrDenied is already true, assigning
                // IsCancelled = false leaves it true.
                IsCancelledOrDenied = _isCancelledOrDenied || _isCancelled;
                // Runs for both true and false, so every assignment of IsCancelled resets the
                // ordering value to 1.
                OrderPriority = 1;
            }
        }

        /// <summary>
        /// Not derived from WorkTime. The code filling the model must keep this flag and the text
        /// consistent, as with the other Has* flags whose setters do no derivation.
        /// </summary>
        public bool HasWorkTime
        {
            get => _hasWorkTime;
            set => SetProperty(ref _hasWorkTime, value);
        }
        
        public string WorkTime
        {
            get => _workTime;
            set => SetProperty(ref _workTime, value);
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

        public string ShiftName
        {
            get => _shiftName;
            set => SetProperty(ref _shiftName, value);
        }

        public string ShiftShortName
        {
            get => _shiftShortName;
            set => SetProperty(ref _shiftShortName, value);
        }

        public bool HasActivityReference
        {
            get => _hasActivityReference;
            set => SetProperty(ref _hasActivityReference, value);
        }
        
        public bool IsStandBy
        {
            get => _isStandBy;
            set => SetProperty(ref _isStandBy, value);
        }

        public bool IsCollaborativeBankDuty
        {
            get => _isCollaborativeBankDuty;
            set => SetProperty(ref _isCollaborativeBankDuty, value);
        }

        public bool IsBankDuty
        {
            get => _isBankDuty;
            set => SetProperty(ref _isBankDuty, value);
        }

        public bool IsAgencyDuty
        {
            get => _isAgencyDuty;
            set => SetProperty(ref _isAgencyDuty, value);
        }

        /// <summary>
        /// IsRequest, IsRequestDuty and DutyRequestStatus are three separate stores; setting one
        /// never updates the others.
        /// </summary>
        public bool IsRequest
        {
            get => _isRequest;
            set => SetProperty(ref _isRequest, value);
        }

        /// <summary>
        /// Defaults to None. As an auto-property it bypasses SetProperty, unlike the field-backed
        /// flags around it.
        /// </summary>
        public DutyRequestStatus DutyRequestStatus { get; set; } = DutyRequestStatus.None;

        public bool IsOnCall
        {
            get => _isOnCall;
            set => SetProperty(ref _isOnCall, value);
        }

        public bool IsCallOut
        {
            get => _isCallOut;
            set => SetProperty(ref _isCallOut, value);
        }

        public bool InCharge
        {
            get => _inCharge;
            set => SetProperty(ref _inCharge, value);
        }

        public bool IsSupervised
        {
            get => _isSupervised;
            set => SetProperty(ref _isSupervised, value);
        }
        
        public bool RosterWardDifferentFromHomeWard
        {
            get => _rosterWardDifferentFromHomeWard;
            set => SetProperty(ref _rosterWardDifferentFromHomeWard, value);
        }

        public bool HasChangedPostRosterApproval
        {
            get => _hasChangedPostRosterApproval;
            set => SetProperty(ref _hasChangedPostRosterApproval, value);
        }

        /// <summary>
        /// WasSwapped and IsSwapped are separate fields with no link between them.
        /// </summary>
        public bool WasSwapped
        {
            get => _wasSwapped;
            set => SetProperty(ref _wasSwapped, value);
        }

        public bool IsPartOfBlock
        {
            get => _isPartOfBlock;
            set => SetProperty(ref _isPartOfBlock, value);
        }

        public bool TimesheetAdded
        {
            get => _timesheetAdded;
            set => SetProperty(ref _timesheetAdded, value);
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

        public bool IsDetached
        {
            get => _isDetached;
            set => SetProperty(ref _isDetached, value);
        }

        /// <summary>
        /// Only applicable to duties, this is set when a suitable alternate duty was identified during a roster change before a resource has accepted or declined it.
        /// </summary>
        public bool CreatedFromDeclinedAlternateDutyRequest
        {
            get => _createdFromDeclinedAlternateDutyRequest;
            set => SetProperty(ref _createdFromDeclinedAlternateDutyRequest, value);
        }

        public bool IsAcknowledged
        {
            get => _isAcknowledged;
            set => SetProperty(ref _isAcknowledged, value);
        }
        
        /// <summary>
        /// Starts at Unknown and bypasses SetProperty. Nothing in this class keeps it in step with
        /// the string PayrollState.
        /// </summary>
        public TimesheetPayrollState TimeshetPayrollState { get; set; } = TimesheetPayrollState.Unknown;
        
        public string RestTime
        {
            get => _restTime;
            set => SetProperty(ref _restTime, value);
        }

        public string PAValue
        {
            get => _paValue;
            set => SetProperty(ref _paValue, value);
        }

        /// <summary>
        /// Set independently of RestTime and RestTimeInMinutes. HasRestTimeAndIsTimesheet and
        /// HasRestTimeAndIsNotTimesheet are not recomputed from this flag or from IsTimesheet.
        /// </summary>
        public bool HasRestTime
        {
            get => _hasRestTime;
            set => SetProperty(ref _hasRestTime, value);
        }

        /// <summary>
        /// CallOutTypeName, CallOutTypeID and CallOutType are stored separately; the class does not
        /// look up a name from the id.
        /// </summary>
        public string CallOutTypeName
        {
            get => _callOutTypeName;
            set => SetProperty(ref _callOutTypeName, value);
        }
        
        public int? CallOutTypeID
        {
            get => _callOutTypeID;
            set => SetProperty(ref _callOutTypeID, value);
        }

        /// <summary>
        /// Shares its value with CanEditDeleteTimesheet.
        /// </summary>
        public bool CanEditDeleteCallOut
        {
            get => _canEditDeleteTimesheet;
            // Writes the shared field, so assigning false here also turns off
            // CanEditDeleteTimesheet. Whichever of the two properties is written last decides
            // both.
            set => SetProperty(ref _canEditDeleteTimesheet, value);
        }
        
        /// <summary>
        /// Not derived from ActivityTimes. ActivityTimes, ActivityStartTime, ActivityEndTime and
        /// ActivityDurationTime are separate strings, and none is built from the others here.
        /// </summary>
        public bool HasActivityTimes
        {
            get => _hasActivityTimes;
            set => SetProperty(ref _hasActivityTimes, value);
        }
        
        public string ActivityTimes
        {
            get => _activityTimes;
            set => SetProperty(ref _activityTimes, value);
        }

        public string ActivityStartTime
        {
            get => _activityStartTime;
            set => SetProperty(ref _activityStartTime, value);
        }

        public string ActivityEndTime
        {
            get => _activityEndTime;
            set => SetProperty(ref _activityEndTime, value);
        }
        
        public string ActivityDurationTime
        {
            get => _activityDurationTime;
            set => SetProperty(ref _activityDurationTime, value);
        }

        public string OwningUnitShortName
        {
            get => _owningUnitShortName;
            set => SetProperty(ref _owningUnitShortName, value);
        }

        public string OwningUnitLongName
        {
            get => _owningUnitLongName;
            set => SetProperty(ref _owningUnitLongName, value);
        }

        public string ResourcingUnit
        {
            get => _resourcingUnit;
            set => SetProperty(ref _resourcingUnit, value);
        }

        public string UnitNameForDutyCard
        {
            get => _unitNameForDutyCard;
            set => SetProperty(ref _unitNameForDutyCard, value);
        }

        public string UnitBankNote
        {
            get => _unitBankNote;
            set => SetProperty(ref _unitBankNote, value);
        }

        public string AlternateDutyReason
        {
            get => _alternateDutyReason;
            set => SetProperty(ref _alternateDutyReason, value);
        }

        public string CallOutType
        {
            get => _callOutType;
            set => SetProperty(ref _callOutType, value);
        }

        public bool HasBankBookingReference
        {
            get => _hasBankBookingReference;
            set => SetProperty(ref _hasBankBookingReference, value);
        }

        public string BankBookingReference
        {
            get => _bankBookingReference;
            set => SetProperty(ref _bankBookingReference, value);
        }

        /// <summary>
        /// Kept apart from Site and from RosterLocationDetails.Site; HasLocation reads only the
        /// latter.
        /// </summary>
        public string UnitSite
        {
            get => _unitSite;
            set => SetProperty(ref _unitSite, value);
        }

        public string Site
        {
            get => _site;
            set => SetProperty(ref _site, value);
        }
        
        public string BlockDutyId
        {
            get => _blockDutyId;
            set
            {
                SetProperty(ref _blockDutyId, value);
                // Marks a block duty only when the id has text and is not exactly "-". For
                // example, "B12" sets IsBlockDuty true, while null, "" or "-" leave it unchanged.
                // There is no else branch, so replacing a real id with "-" does not clear
                // IsBlockDuty.
                if (!string.IsNullOrEmpty(value) && value != "-")
                {
                    IsBlockDuty = true;
                }
            }
        }

        /// <summary>
        /// This property is only populated when the logged in user ONLY needs to see his rate rule amount for this duty.
        /// The user does not have permissions (TimesheetViewBank or TimesheetViewIndividual) to see pay guide rule information.
        /// This property is replaced by "Cost" when the user has permissions to see pay guide rule information.
        /// </summary>
        public string DutyRate
        {
            get => _dutyRate;
            set => SetProperty(ref _dutyRate, value);
        }

        public bool IsCancelledWithTimesheetEntryBreakdowns
        {
            get => _isCancelledWithTimesheetEntryBreakdowns;
            set => SetProperty(ref _isCancelledWithTimesheetEntryBreakdowns, value);
        }

        public bool AddTimesheetEnabled
        {
            get => _addTimesheetEnabled;
            set => SetProperty(ref _addTimesheetEnabled, value);
        }

        public bool TimesheetHasEditedTimes
        {
            get => _timesheetHasEditedTimes;
            set => SetProperty(ref _timesheetHasEditedTimes, value);
        }

        public string PlannedRestTime
        {
            get => _plannedRestTime;
            set => SetProperty(ref _plannedRestTime, value);
        }

        public int RestTimeInMinutes
        {
            get => _restTimeInMinutes;
            set => SetProperty(ref _restTimeInMinutes, value);
        }

        public bool HasGradeOverride
        {
            get => _hasGradeOverride;
            set => SetProperty(ref _hasGradeOverride, value);
        }

        public string PayGradeOverride
        {
            get => _payGradeOverride;
            set => SetProperty(ref _payGradeOverride, value);
        }

        /// <summary>
        /// HasAssignmentNo is not derived from this value, and IsAssignmentUnitVisible is likewise
        /// a separate flag from AssignmentUnit.
        /// </summary>
        public string AssignmentNo
        {
            get => _assignmentNo;
            set => SetProperty(ref _assignmentNo, value);
        }

        public bool HasAssignmentNo
        {
            get => _hasAssignmentNo;
            set => SetProperty(ref _hasAssignmentNo, value);
        }

        public string AssignmentUnit
        {
            get => _assignmentUnit;
            set => SetProperty(ref _assignmentUnit, value);
        }

        public bool CancelDutyEnabled
        {
            get => _cancelDutyEnabled;
            set => SetProperty(ref _cancelDutyEnabled, value);
        }

        public bool CanCancelBooking
        {
            get => _canCancelBooking;
            set => SetProperty(ref _canCancelBooking, value);
        }

        public string CancelledBy
        {
            get => _cancelledBy;
            set => SetProperty(ref _cancelledBy, value);
        }

        public string CancelReason
        {
            get => _cancelReason;
            set => SetProperty(ref _cancelReason, value);
        }

        public bool CancelledByTrustOrWorker
        {
            get => _cancelledByTrustOrWorker;
            set => SetProperty(ref _cancelledByTrustOrWorker, value);
        }

        public string CancelledOn
        {
            get => _cancelledOn;
            set => SetProperty(ref _cancelledOn, value);
        }

        public string CancelledLeadTime
        {
            get => _cancelledLeadTime;
            set => SetProperty(ref _cancelledLeadTime, value);
        }

        public bool AcknowledgeEnabled
        {
            get => _acknowledgeEnabled;
            set => SetProperty(ref _acknowledgeEnabled, value);
        }

        public string ContactPerson
        {
            get => _contactPerson;
            set => SetProperty(ref _contactPerson, value);
        }

        public string ContactTelephone
        {
            get => _contactTelephone;
            set => SetProperty(ref _contactTelephone, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        /// <summary>
        /// HasTotalDutyCost, HasDutyCost and HasDutyRate are independent flags; none is computed
        /// from TotalDutyCost, DutyCost or DutyRate.
        /// </summary>
        public bool HasTotalDutyCost
        {
            get => _hasTotalDutyCost;
            set => SetProperty(ref _hasTotalDutyCost, value);
        }

        public string TotalDutyCost
        {
            get => _totalDutyCost;
            set => SetProperty(ref _totalDutyCost, value);
        }

        public bool HasDutyCost
        {
            get => _hasDutyCost;
            set => SetProperty(ref _hasDutyCost, value);
        }
        
        public string DutyCost
        {
            get => _dutyCost;
            set => SetProperty(ref _dutyCost, value);
        }

        public bool HasDutyRate
        {
            get => _hasDutyRate;
            set => SetProperty(ref _hasDutyRate, value);
        }

        public bool IsOnPublicHoliday
        {
            get => _isOnPublicHoliday;
            set => SetProperty(ref _isOnPublicHoliday, value);
        }

        public bool PlannedTimesDiffer
        {
            get => _plannedTimesDiffer;
            set => SetProperty(ref _plannedTimesDiffer, value);
        }

        public bool AffectedSincePayPeriodConfirmation
        {
            get => _affectedSincePayPeriodConfirmation;
            set => SetProperty(ref _affectedSincePayPeriodConfirmation, value);
        }
        
        public bool HasAdjustedTimes
        {
            get => _hasAdjustedTimes;
            set => SetProperty(ref _hasAdjustedTimes, value);
        }

        /// <summary>
        /// This is a unique number that is associated with any activity duty time that is added/imported by PrismTime.
        /// Should be used for display purposes only.
        /// </summary>
        public string RefNumber
        {
            get => _refNumber;
            set => SetProperty(ref _refNumber, value);
        }

        /// <summary>
        /// A value which indicates the payroll state of the duty.
        /// Possible values are Created, Locked, Sent, etc.
        /// </summary>
        public string PayrollState
        {
            get => _payrollState;
            set => SetProperty(ref _payrollState, value);
        }

        /// <summary>
        /// Contains a FA icon and name for the pay flag which can be used for view or display purposes.
        /// </summary>
        public PayFlagIconText PayFlagIconText
        {
            get => _payFlagIconText;
            set => SetProperty(ref _payFlagIconText, value);
        }

        /// <summary>
        /// The RosterLocationDetails setter does not touch this flag, unlike HasLocation,
        /// CanViewAddressLines and CanViewFullAddress, so it stays whatever the caller assigns.
        /// </summary>
        public bool CanViewFullLocationDetails
        {
            get => _canViewFullLocationDetails;
            set => SetProperty(ref _canViewFullLocationDetails, value);
        }

        /// <summary>
        /// Normally derived when RosterLocationDetails is assigned. Its setter is public, though,
        /// so a direct assignment overrides it until RosterLocationDetails is set again.
        /// </summary>
        public bool HasLocation
        {
            get => _hasLocation;
            set => SetProperty(ref _hasLocation, value);
        }

        public bool CanViewAddressLines
        {
            get => _canViewAddressLines;
            set => SetProperty(ref _canViewAddressLines, value);
        }

        public bool CanViewFullAddress
        {
            get => _canViewFullAddress;
            set => SetProperty(ref _canViewFullAddress, value);
        }

        public string PersonName
        {
            get => _personName;
            set => SetProperty(ref _personName, value);
        }

        public string GradeShortName
        {
            get => _gradeShortName;
            set => SetProperty(ref _gradeShortName, value);
        }

        public Supervisor PersonSupervisor
        {
            get => _personSupervisor;
            set
            {
                SetProperty(ref _personSupervisor, value);
                // A null supervisor and one whose Name is empty or whitespace both give false.
                // Changing Name on the same Supervisor object later does not update HasSupervisor,
                // because only this setter recomputes it.
                HasSupervisor = !string.IsNullOrWhiteSpace(_personSupervisor?.Name);
            }
        }

        public bool HasSupervisor
        {
            get => _hasSupervisor;
            set => SetProperty(ref _hasSupervisor, value);
        }

        public LocationDetails RosterLocationDetails
        {
            // Never returns null. With nothing assigned it returns a new empty LocationDetails on
            // each read, and that object is not stored, so edits made to it are lost and two reads
            // give different objects.
            get => _rosterLocationDetails ?? new LocationDetails();
            set
            {
                SetProperty(ref _rosterLocationDetails, value);
                // True when either LocationName or Site has text, so a Site alone is enough;
                // address fields do not count here.
                HasLocation = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.LocationName)
                              || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.Site);
                // Looks at AddressLine1 only; TownCity and PostCode do not make address lines
                // visible.
                CanViewAddressLines = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1);
                // Accepts any of AddressLine1, TownCity or PostCode. Details holding only a
                // PostCode give HasLocation false, CanViewAddressLines false and
                // CanViewFullAddress true, and assigning null sets all three flags to false.
                CanViewFullAddress = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1)
                                     || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.TownCity)
                                     || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.PostCode);
            }
        }

        /// <summary>
        /// Unlike DutyIcons, the Notes, ActivityNotes, Allowances, PayFlags and Overtime setters do
        /// not update their Has* flags; each flag must be assigned along with its collection.
        /// </summary>
        public bool HasNotes
        {
            get => _hasNotes;
            set => SetProperty(ref _hasNotes, value);
        }

        public ObservableCollection<DutyNote> Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }

        public bool HasActivityNotes
        {
            get => _hasActivityNotes;
            set => SetProperty(ref _hasActivityNotes, value);
        }

        public ObservableCollection<DutyNote> ActivityNotes
        {
            get => _activityNotes;
            set => SetProperty(ref _activityNotes, value);
        }
        
        public bool HasAllowances
        {
            get => _hasAllowances;
            set => SetProperty(ref _hasAllowances, value);
        }

        public ObservableCollection<AllowanceModel> Allowances
        {
            get => _allowances;
            set => SetProperty(ref _allowances, value);
        }

        public bool HasPayFlags
        {
            get => _hasPayFlags;
            set => SetProperty(ref _hasPayFlags, value);
        }

        public ObservableCollection<PayFlag> PayFlags
        {
            get => _payFlags;
            set => SetProperty(ref _payFlags, value);
        }
        
        public ObservableCollection<DutyResourceModel> ResourcesForDuty
        {
            get => _resourcesForDuty;
            set
            {
                SetProperty(ref _resourcesForDuty, value);
                // Reads both collections, so either one being non-empty keeps the flag true. For
                // example, assigning an empty ResourcesForDuty while AssignedStaff holds two
                // entries still gives true. The check runs only on assignment, so adding to or
                // clearing an existing collection later leaves HasAssignedStaff unchanged.
                HasAssignedStaff = _resourcesForDuty?.Any() == true || _assignedStaff?.Any() == true;
            }
        }

        /// <summary>
        /// Not counted in HasAssignedStaff; only ResourcesForDuty and AssignedStaff feed that flag.
        /// </summary>
        public ObservableCollection<DutyResourceModel> SupervisingResources
        {
            get => _supervisingResources;
            set => SetProperty(ref _supervisingResources, value);
        }
        
        public string FirstRestPeriodStartEndTime
        {
            get => _firstRestPeriodStartEndTime;
            set => SetProperty(ref _firstRestPeriodStartEndTime, value);
        }

        public string FirstRestPeriodStartTime
        {
            get => _firstRestPeriodStartTime;
            set => SetProperty(ref _firstRestPeriodStartTime, value);
        }

        public string FirstRestPeriodEndTime
        {
            get => _firstRestPeriodEndTime;
            set => SetProperty(ref _firstRestPeriodEndTime, value);
        }

        public ObservableCollection<RestPeriod> RestPeriods
        {
            get => _restPeriods;
            set
            {
                SetProperty(ref _restPeriods, value);
                // Filled only for a non-empty collection. Assigning null or an empty collection
                // keeps the previous first-rest-period strings, and HasRestPeriods is not touched
                // either way.
                if (_restPeriods?.Any() == true)
                {
                    // Only the first period is used, formatted with the "HH:mm" pattern. A first
                    // period from 13:05 to 13:35 gives "13:05", "13:35" and then "13:05 - 13:35".
                    // A null end time yields null, leaving the combined text as "13:05 - ".
                    FirstRestPeriodStartTime = _restPeriods?.FirstOrDefault()?.StartTime?.ToString("HH:mm");
                    FirstRestPeriodEndTime = _restPeriods?.FirstOrDefault()?.EndTime?.ToString("HH:mm");
                    // Built from the two properties just set, so it must come after them.
                    FirstRestPeriodStartEndTime = $"{FirstRestPeriodStartTime} - {FirstRestPeriodEndTime}";
                }
            }
        }

        public bool HasDutyIcons
        {
            get => _hasDutyIcons;
            set => SetProperty(ref _hasDutyIcons, value);
        }

        public ObservableCollection<IconKey> DutyIcons
        {
            get => _dutyIcons;
            set
            {
                SetProperty(ref _dutyIcons, value);
                // True only when the assigned collection is non-null and holds at least one icon.
                // Like HasAssignedStaff, it is not refreshed when icons are later added to or
                // removed from the same collection.
                HasDutyIcons = _dutyIcons?.Any() == true;
            }
        }

        /// <summary>
        /// Has one or more staff been assigned to this duty?
        /// If present, and the user has DutyAssignView access, this should be displayed via AssignedStaff.
        /// </summary>
        public bool HasAssignedStaff
        {
            get => _hasAssignedStaff;
            set => SetProperty(ref _hasAssignedStaff, value);
        }

        public ObservableCollection<DutyResourceModel> AssignedStaff
        {
            get => _assignedStaff;
            set
            {
                SetProperty(ref _assignedStaff, value);
                // Same combined check as in ResourcesForDuty, so whichever collection is assigned
                // last decides the flag from the current state of both.
                HasAssignedStaff = _resourcesForDuty?.Any() == true || _assignedStaff?.Any() == true;
            }
        }

        public bool HasOvertime
        {
            get => _hasOvertime;
            set => SetProperty(ref _hasOvertime, value);
        }

        /// <summary>
        /// A list of objects which will have details about overtime to display to the user.
        /// </summary>
        public ObservableCollection<OvertimeModel> Overtime
        {
            get => _overtime;
            set => SetProperty(ref _overtime, value);
        }

        /// <summary>
        /// DetailsLoaded and IsExpanded are plain flags; nothing in this class sets either one or
        /// ties one to the other.
        /// </summary>
        public bool DetailsLoaded
        {
            get => _detailsLoaded;
            set => SetProperty(ref _detailsLoaded, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool IsHeaderVisible
        {
            get => _isHeaderVisible;
            set => SetProperty(ref _isHeaderVisible, value);
        }

        public string AddTimesheetBtnText
        {
            get => _addTimesheetBtnText;
            set => SetProperty(ref _addTimesheetBtnText, value);
        }

        public bool IsGroupedHeaderVisible
        {
            get => _isGroupedHeaderVisible;
            set => SetProperty(ref _isGroupedHeaderVisible, value);
        }

        public bool IsRequestDuty
        {
            get => _isRequestDuty;
            set => SetProperty(ref _isRequestDuty, value);
        }

        public bool IsAssignmentUnitVisible
        {
            get => _isAssignmentUnitVisible;
            set => SetProperty(ref _isAssignmentUnitVisible, value);
        }

        public bool IsPAValueVisible
        {
            get => _isPAValueVisible;
            set => SetProperty(ref _isPAValueVisible, value);
        }

        public bool HasDenialComments
        {
            get => _hasDenialComments;
            set => SetProperty(ref _hasDenialComments, value);
        }

        public string DenialComments
        {
            get => _denialComments;
            set
            {
                SetProperty(ref _denialComments, value);
                // Whitespace-only comments count as none, so "  " gives HasDenialComments false,
                // while "Not enough cover" gives true.
                HasDenialComments = !string.IsNullOrWhiteSpace(_denialComments);
            }
        }

        public bool IsSwapped
        {
            get => _isSwapped;
            set => SetProperty(ref _isSwapped, value);
        }

        public bool CanAddTimesheet
        {
            get => _canAddTimesheet;
            set => SetProperty(ref _canAddTimesheet, value);
        }

        public bool CanViewAdditionalInformation
        {
            get => _canViewAdditionalInformation;
            set => SetProperty(ref _canViewAdditionalInformation, value);
        }

        public bool IsActivityNameVisible
        {
            get => _isActivityNameVisible;
            set => SetProperty(ref _isActivityNameVisible, value);
        }

        /// <summary>
        /// Also switched on by BlockDutyId. A direct assignment of false here stays in force until
        /// BlockDutyId is next given an id other than empty or "-".
        /// </summary>
        public bool IsBlockDuty
        {
            get => _isBlockDuty;
            set => SetProperty(ref _isBlockDuty, value);
        }

        public string TimesheetBtnAutomationName
        {
            get => _timesheetBtnAutomationName;
            set => SetProperty(ref _timesheetBtnAutomationName, value);
        }

        public bool HasRestPeriods
        {
            get => _hasRestPeriods;
            set => SetProperty(ref _hasRestPeriods, value);
        }

        public bool IsEmployeeAddedWebTimesheet
        {
            get => _isEmployeeAddedWebTimesheet;
            set => SetProperty(ref _isEmployeeAddedWebTimesheet, value);
        }

        public int LockVersion
        {
            get => _lockVersion;
            set => SetProperty(ref _lockVersion, value);
        }

        public bool IsTimesheet
        {
            get => _isTimesheet;
            set => SetProperty(ref _isTimesheet, value);
        }

        /// <summary>
        /// Stored, not computed: the caller decides this value, and the class does not relate it to
        /// HasRestTime, IsTimesheet or HasRestTimeAndIsNotTimesheet.
        /// </summary>
        public bool HasRestTimeAndIsTimesheet
        {
            get => _hasRestTimeAndIsTimesheet;
            set => SetProperty(ref _hasRestTimeAndIsTimesheet, value);
        }

        public bool HasRestTimeAndIsNotTimesheet
        {
            get => _hasRestTimeAndIsNotTimesheet;
            set => SetProperty(ref _hasRestTimeAndIsNotTimesheet, value);
        }

        public bool IsOvertimeVisible
        {
            get => _isOvertimeVisible;
            set => SetProperty(ref _isOvertimeVisible, value);
        }

        public bool IsOvertimeAndAllowancesReasonVisible
        {
            get => _isOvertimeAndAllowancesReasonVisible;
            set => SetProperty(ref _isOvertimeAndAllowancesReasonVisible, value);
        }

        /// <summary>
        /// Shares its field with CanEditDeleteCallOut. The CanDelete* and CanEdit* flags below have
        /// their own fields and are not derived from it.
        /// </summary>
        public bool CanEditDeleteTimesheet
        {
            get => _canEditDeleteTimesheet;
            set => SetProperty(ref _canEditDeleteTimesheet, value);
        }

        public bool CanDeleteTimesheetDuty
        {
            get => _canDeleteTimesheetDuty;
            set => SetProperty(ref _canDeleteTimesheetDuty, value);
        }

        public bool CanEditTimesheetDuty
        {
            get => _canEditTimesheetDuty;
            set => SetProperty(ref _canEditTimesheetDuty, value);
        }

        public bool CanDeleteTimesheetNonEffective
        {
            get => _canDeleteTimesheetNonEffective;
            set => SetProperty(ref _canDeleteTimesheetNonEffective, value);
        }

        public bool CanEditTimesheetNonEffective
        {
            get => _canEditTimesheetNonEffective;
            set => SetProperty(ref _canEditTimesheetNonEffective, value);
        }
        
        public bool IsSwapEligible
        {
            get => _isSwapEligible;
            set => SetProperty(ref _isSwapEligible, value);
        }

        public bool HasActiveSwapRequest
        {
            get => _hasActiveSwapRequest;
            set => SetProperty(ref _hasActiveSwapRequest, value);
        }

        #endregion

        #region Memberwise Clone Properties
        

        /// <summary>
        /// These four are plain object references with no setter logic; the model does not build,
        /// copy or check them.
        /// </summary>
        public AppFeatures AppFeatures { get; set; }

        public CalendarDay CalendarDay { get; set; }

        public TeamRosterMemberDutiesDay TeamRosterMemberDutiesDay { get; set; }

        public TeamDutyFilters TeamDutyFilters { get; set; }
        #endregion
        
        /// <summary>
        /// Returns the first non-blank value from this order: the non-effective reason short name,
        /// when this instance is a NonEffectiveForPerson; then ShiftShortName; then ActivityName;
        /// otherwise an empty string, never null. A duty with ShiftShortName "E" and ActivityName
        /// "Training" gets "E"; with ShiftShortName blank it gets "Training".
        /// </summary>
        public string GetShortTitle()
        {
            // The type test lets one method serve NonEffectiveForPerson instances. One with a
            // blank reason short name falls through to the shift and activity names.
            if (this is NonEffectiveForPerson nonEffectiveForPerson 
                && !string.IsNullOrWhiteSpace(nonEffectiveForPerson.NonEffectiveReasonShortName))
            {
                return nonEffectiveForPerson.NonEffectiveReasonShortName;
            }

            if (!string.IsNullOrWhiteSpace(ShiftShortName))
            {
                return ShiftShortName;
            }

            if (!string.IsNullOrWhiteSpace(ActivityName))
            {
                return ActivityName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses a different order from GetShortTitle, with activity before shift. With
        /// ShiftShortName "E", ShiftName "Early" and ActivityFullName "Training Course", the long
        /// title is "Training Course" while the short title is "E", so the two titles can name
        /// different things for the same item.
        /// </summary>
        public string GetLongTitle()
        {
            if (this is NonEffectiveForPerson nonEffectiveForPerson
                && !string.IsNullOrWhiteSpace(nonEffectiveForPerson.NonEffectiveReasonFullName))
            {
                return nonEffectiveForPerson.NonEffectiveReasonFullName;
            }

            if (!string.IsNullOrWhiteSpace(ActivityFullName))
            {
                return ActivityFullName;
            }

            if (!string.IsNullOrWhiteSpace(ShiftName))
            {
                return ShiftName;
            }

            // Blank values are treated like null throughout, so an item whose names are all
            // whitespace gets an empty title rather than the whitespace.
            return string.Empty;
        }
    }
}
