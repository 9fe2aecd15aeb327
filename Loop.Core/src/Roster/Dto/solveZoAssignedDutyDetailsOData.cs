#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Object containing information for a given duty/shift/etc.
    /// </summary>
    public partial class SolveZoAssignedDutyDetailsOData
    {
        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoAssignedDutyDetailsOData class.
        /// </summary>
        public SolveZoAssignedDutyDetailsOData()
        {
            // Json.NET builds this type through this public parameterless constructor. CustomInit
            // therefore runs while every property is still null. Any default it sets is replaced
            // by a value present in the payload, and kept when that field is absent.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoAssignedDutyDetailsOData class.
        /// </summary>
        /// <param name="restTimeInMinutes">This is an ISO-8601-format
        /// representation of the rest time in minutes</param>
        public SolveZoAssignedDutyDetailsOData(RosterLocationDetails rosterLocationDetails = default(RosterLocationDetails), PayFlags payFlags = default(PayFlags), ResourcesForDuty resourcesForDuty = default(ResourcesForDuty), PersonalRestPeriodsRestPeriods restPeriods = default(PersonalRestPeriodsRestPeriods), string dutyId = default(string), string solveZoDutyType = default(string), string solveZoShiftType = default(string), string lockVersion = default(string), IList<string> dutyIcons = default(IList<string>), System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), System.DateTime? plannedStartTime = default(System.DateTime?), System.DateTime? plannedEndTime = default(System.DateTime?), string activityName = default(string), string activityFullName = default(string), string shiftName = default(string), string shiftShortName = default(string), bool? hasActivityReference = default(bool?), string site = default(string), bool? isStandby = default(bool?), bool? hasNotes = default(bool?), bool? isCollaborativeBankDuty = default(bool?), bool? isBankDuty = default(bool?), bool? isAgencyDuty = default(bool?), bool? isRequest = default(bool?), bool? isOnCall = default(bool?), bool? isCallOut = default(bool?), bool? inCharge = default(bool?), bool? isSupervised = default(bool?), bool? rosterWardDifferentFromHomeWard = default(bool?), bool? hasChangedPostRosterApproval = default(bool?), bool? wasSwapped = default(bool?), bool? hasAllowances = default(bool?), bool? isPartOfBlock = default(bool?), bool? timesheetAdded = default(bool?), bool? isFinalised = default(bool?), bool? isSubmitted = default(bool?), bool? isUnlocked = default(bool?), bool? createdFromDeclinedAlternateDutyRequest = default(bool?), bool? isCancelled = default(bool?), bool? isAcknowledged = default(bool?), string workTime = default(string), bool? hasWorkTime = default(bool?), string restTime = default(string), string owningUnitShortName = default(string), string owningUnitLongName = default(string), string unitBankNote = default(string), string alternateDutyReason = default(string), string callOutType = default(string), string bankBookingReference = default(string), string unitSite = default(string), string blockDutyId = default(string), string dutyRate = default(string), bool? isCancelledWithTimesheetEntryBreakdowns = default(bool?), bool? hasOvertime = default(bool?), bool? hasPayFlags = default(bool?), bool? addTimesheetEnabled = default(bool?), bool? timesheetHasEditedTimes = default(bool?), string plannedRestTime = default(string), string restTimeInMinutes = default(string), bool? hasGradeOverride = default(bool?), string payGradeOverride = default(string), string assignmentNo = default(string), string assignmentUnit = default(string), bool? cancelDutyEnabled = default(bool?), string cancelledBy = default(string), string cancelReason = default(string), bool? acknowledgeEnabled = default(bool?), string contactPerson = default(string), string contactTelephone = default(string), string address = default(string), bool? cancelledByTrustOrWorker = default(bool?), string cancelledOn = default(string), string cancelledLeadTime = default(string), string totalDutyCost = default(string), bool? hasDutyRate = default(bool?), bool? isOnPublicHoliday = default(bool?), bool? plannedTimesDiffer = default(bool?), bool? hasRestTime = default(bool?), bool? affectedSincePayPeriodConfirmation = default(bool?), DutyNotesText dutyNotesText = default(DutyNotesText), Allowances allowances = default(Allowances), Overtimes overtime = default(Overtimes))
        {
            // Each argument is assigned to its property in declaration order, with no null checks.
            // Every parameter defaults to null, so callers using named arguments set only what
            // they need. Callers passing arguments by position depend on the exact order of all 83
            // parameters, and inserting or reordering one shifts every later value.
            RosterLocationDetails = rosterLocationDetails;
            PayFlags = payFlags;
            ResourcesForDuty = resourcesForDuty;
            RestPeriods = restPeriods;
            DutyId = dutyId;
            SolveZoDutyType = solveZoDutyType;
            SolveZoShiftType = solveZoShiftType;
            LockVersion = lockVersion;
            // The caller's list is stored by reference. Later changes made to that list through
            // another reference show up in DutyIcons.
            DutyIcons = dutyIcons;
            // Actual and planned start and end times are stored side by side with no comparison.
            // Nothing here requires a start to precede its end, or either value to be present.
            StartTime = startTime;
            EndTime = endTime;
            PlannedStartTime = plannedStartTime;
            PlannedEndTime = plannedEndTime;
            ActivityName = activityName;
            ActivityFullName = activityFullName;
            ShiftName = shiftName;
            ShiftShortName = shiftShortName;
            HasActivityReference = hasActivityReference;
            Site = site;
            IsStandby = isStandby;
            HasNotes = hasNotes;
            IsCollaborativeBankDuty = isCollaborativeBankDuty;
            IsBankDuty = isBankDuty;
            IsAgencyDuty = isAgencyDuty;
            IsRequest = isRequest;
            IsOnCall = isOnCall;
            IsCallOut = isCallOut;
            InCharge = inCharge;
            IsSupervised = isSupervised;
            RosterWardDifferentFromHomeWard = rosterWardDifferentFromHomeWard;
            HasChangedPostRosterApproval = hasChangedPostRosterApproval;
            WasSwapped = wasSwapped;
            HasAllowances = hasAllowances;
            IsPartOfBlock = isPartOfBlock;
            TimesheetAdded = timesheetAdded;
            IsFinalised = isFinalised;
            IsSubmitted = isSubmitted;
            IsUnlocked = isUnlocked;
            CreatedFromDeclinedAlternateDutyRequest = createdFromDeclinedAlternateDutyRequest;
            IsCancelled = isCancelled;
            IsAcknowledged = isAcknowledged;
            WorkTime = workTime;
            HasWorkTime = hasWorkTime;
            RestTime = restTime;
            OwningUnitShortName = owningUnitShortName;
            OwningUnitLongName = owningUnitLongName;
            UnitBankNote = unitBankNote;
            AlternateDutyReason = alternateDutyReason;
            CallOutType = callOutType;
            BankBookingReference = bankBookingReference;
            UnitSite = unitSite;
            BlockDutyId = blockDutyId;
            DutyRate = dutyRate;
            IsCancelledWithTimesheetEntryBreakdowns = isCancelledWithTimesheetEntryBreakdowns;
            HasOvertime = hasOvertime;
            HasPayFlags = hasPayFlags;
            AddTimesheetEnabled = addTimesheetEnabled;
            TimesheetHasEditedTimes = timesheetHasEditedTimes;
            PlannedRestTime = plannedRestTime;
            RestTimeInMinutes = restTimeInMinutes;
            HasGradeOverride = hasGradeOverride;
            PayGradeOverride = payGradeOverride;
            AssignmentNo = assignmentNo;
            AssignmentUnit = assignmentUnit;
            CancelDutyEnabled = cancelDutyEnabled;
            CancelledBy = cancelledBy;
            CancelReason = cancelReason;
            AcknowledgeEnabled = acknowledgeEnabled;
            ContactPerson = contactPerson;
            ContactTelephone = contactTelephone;
            Address = address;
            CancelledByTrustOrWorker = cancelledByTrustOrWorker;
            CancelledOn = cancelledOn;
            CancelledLeadTime = cancelledLeadTime;
            TotalDutyCost = totalDutyCost;
            HasDutyRate = hasDutyRate;
            IsOnPublicHoliday = isOnPublicHoliday;
            // PlannedTimesDiffer is taken as given and is not derived from the four start and end
            // times. It can therefore disagree with them.
            PlannedTimesDiffer = plannedTimesDiffer;
            HasRestTime = hasRestTime;
            AffectedSincePayPeriodConfirmation = affectedSincePayPeriodConfirmation;
            DutyNotesText = dutyNotesText;
            Allowances = allowances;
            Overtime = overtime;
            // CustomInit is called last so that a CustomInit body sees the constructor arguments
            // and can adjust them. If no body is declared for the partial method, the call is
            // removed and the constructor only assigns.
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Nested objects like this one are deserialized by Json.NET into their own types. A
        /// missing or null field leaves the property null, so readers must check it before reaching
        /// into its members.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "rosterLocationDetails")]
        public RosterLocationDetails RosterLocationDetails { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "payFlags")]
        public PayFlags PayFlags { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "resourcesForDuty")]
        public ResourcesForDuty ResourcesForDuty { get; set; }

        /// <summary>
        /// The wire name restPeriods maps to a property of type PersonalRestPeriodsRestPeriods.
        /// Only the JSON name, not the C# type or property name, has to match the payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "restPeriods")]
        public PersonalRestPeriodsRestPeriods RestPeriods { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyId")]
        public string DutyId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoDutyType")]
        public string SolveZoDutyType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "solveZoShiftType")]
        public string SolveZoShiftType { get; set; }

        /// <summary>
        /// LockVersion is kept as an opaque string. This class never compares, increments or checks
        /// it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lockVersion")]
        public string LockVersion { get; set; }

        /// <summary>
        /// Json.NET creates a new list when the payload has a dutyIcons array and the property is
        /// null. With default settings, if the list is already non-null, the payload items are
        /// added to it rather than replacing it. A list set by CustomInit would therefore keep its
        /// own entries as well.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyIcons")]
        public IList<string> DutyIcons { get; set; }

        /// <summary>
        /// DateTime? values come from Json.NET's date handling. How an offset or time zone in the
        /// text maps to DateTimeKind depends on the serializer settings in use, not on this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "startTime")]
        public System.DateTime? StartTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "endTime")]
        public System.DateTime? EndTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedStartTime")]
        public System.DateTime? PlannedStartTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedEndTime")]
        public System.DateTime? PlannedEndTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName { get; set; }

        /// <summary>
        /// Every flag is bool?, so three states survive a round trip: true, false, and null when
        /// the field was missing or null in the payload. Code that wants null to mean false must
        /// make that choice itself.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasActivityReference")]
        public bool? HasActivityReference { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "site")]
        public string Site { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isStandby")]
        public bool? IsStandby { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasNotes")]
        public bool? HasNotes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isCollaborativeBankDuty")]
        public bool? IsCollaborativeBankDuty { get; set; }

        /// <summary>
        /// IsBankDuty, IsCollaborativeBankDuty and IsAgencyDuty are separate flags. No rule here
        /// makes them mutually exclusive, so any combination is stored as received.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isBankDuty")]
        public bool? IsBankDuty { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isAgencyDuty")]
        public bool? IsAgencyDuty { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isRequest")]
        public bool? IsRequest { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isOnCall")]
        public bool? IsOnCall { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isCallOut")]
        public bool? IsCallOut { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "inCharge")]
        public bool? InCharge { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isSupervised")]
        public bool? IsSupervised { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "rosterWardDifferentFromHomeWard")]
        public bool? RosterWardDifferentFromHomeWard { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasChangedPostRosterApproval")]
        public bool? HasChangedPostRosterApproval { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "wasSwapped")]
        public bool? WasSwapped { get; set; }

        /// <summary>
        /// HasAllowances is stored apart from Allowances, and nothing keeps the two in step. The
        /// same holds for HasOvertime with Overtime, HasPayFlags with PayFlags, and HasNotes with
        /// DutyNotesText.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasAllowances")]
        public bool? HasAllowances { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isPartOfBlock")]
        public bool? IsPartOfBlock { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "timesheetAdded")]
        public bool? TimesheetAdded { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isFinalised")]
        public bool? IsFinalised { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isSubmitted")]
        public bool? IsSubmitted { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "createdFromDeclinedAlternateDutyRequest")]
        public bool? CreatedFromDeclinedAlternateDutyRequest { get; set; }

        /// <summary>
        /// IsCancelled does not depend on CancelledBy, CancelReason, CancelledOn, CancelledLeadTime
        /// or CancelledByTrustOrWorker. Those stay null unless the payload or caller fills them,
        /// whatever this flag holds.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isAcknowledged")]
        public bool? IsAcknowledged { get; set; }

        /// <summary>
        /// WorkTime is free text paired with HasWorkTime. A true flag with a null string, or the
        /// reverse, is accepted without complaint.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "workTime")]
        public string WorkTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasWorkTime")]
        public bool? HasWorkTime { get; set; }

        /// <summary>
        /// RestTime, PlannedRestTime and RestTimeInMinutes are three separate strings with no
        /// conversion between them. HasRestTime is likewise not derived from any of them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "restTime")]
        public string RestTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "owningUnitLongName")]
        public string OwningUnitLongName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "unitBankNote")]
        public string UnitBankNote { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "alternateDutyReason")]
        public string AlternateDutyReason { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "callOutType")]
        public string CallOutType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "bankBookingReference")]
        public string BankBookingReference { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "unitSite")]
        public string UnitSite { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "blockDutyId")]
        public string BlockDutyId { get; set; }

        /// <summary>
        /// DutyRate and TotalDutyCost are strings, so any arithmetic on them needs parsing by the
        /// caller. Their format is whatever the payload supplies. HasDutyRate is set independently
        /// of DutyRate.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyRate")]
        public string DutyRate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isCancelledWithTimesheetEntryBreakdowns")]
        public bool? IsCancelledWithTimesheetEntryBreakdowns { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasOvertime")]
        public bool? HasOvertime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasPayFlags")]
        public bool? HasPayFlags { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "addTimesheetEnabled")]
        public bool? AddTimesheetEnabled { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "timesheetHasEditedTimes")]
        public bool? TimesheetHasEditedTimes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedRestTime")]
        public string PlannedRestTime { get; set; }

        /// <summary>
        /// This is an ISO-8601-format representation of the rest time in
        /// minutes
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "restTimeInMinutes")]
        public string RestTimeInMinutes { get; set; }

        /// <summary>
        /// HasGradeOverride and PayGradeOverride are assigned independently. The override text is
        /// kept even when the flag is false or null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasGradeOverride")]
        public bool? HasGradeOverride { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "payGradeOverride")]
        public string PayGradeOverride { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "assignmentNo")]
        public string AssignmentNo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "assignmentUnit")]
        public string AssignmentUnit { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelDutyEnabled")]
        public bool? CancelDutyEnabled { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelledBy")]
        public string CancelledBy { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelReason")]
        public string CancelReason { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "acknowledgeEnabled")]
        public bool? AcknowledgeEnabled { get; set; }

        /// <summary>
        /// The contact name, telephone and address are plain strings stored as received, with no
        /// format checks.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "contactPerson")]
        public string ContactPerson { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "contactTelephone")]
        public string ContactTelephone { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelledByTrustOrWorker")]
        public bool? CancelledByTrustOrWorker { get; set; }

        /// <summary>
        /// CancelledOn and CancelledLeadTime are strings rather than DateTime? or TimeSpan? values.
        /// This class neither parses them nor orders them against StartTime.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelledOn")]
        public string CancelledOn { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cancelledLeadTime")]
        public string CancelledLeadTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "totalDutyCost")]
        public string TotalDutyCost { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasDutyRate")]
        public bool? HasDutyRate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isOnPublicHoliday")]
        public bool? IsOnPublicHoliday { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasRestTime")]
        public bool? HasRestTime { get; set; }

        /// <summary>
        /// AffectedSincePayPeriodConfirmation is a flag carried through unchanged. Nothing here
        /// compares duty times with any pay period.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "affectedSincePayPeriodConfirmation")]
        public bool? AffectedSincePayPeriodConfirmation { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dutyNotesText")]
        public DutyNotesText DutyNotesText { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowances")]
        public Allowances Allowances { get; set; }

        /// <summary>
        /// The property is named Overtime while its type is Overtimes. The wire name overtime is
        /// what must match the payload. With default serializer settings, a null value here is
        /// written out as null rather than left out.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "overtime")]
        public Overtimes Overtime { get; set; }
    }
}
#pragma warning restore 618,612
