/*
 * Defines Duty, the shape of one rostering duty as read from or sent to the service as JSON
 * through Newtonsoft's Json.NET. The class has no logic: one constructor lets Json.NET create an
 * empty Duty and then set each property from its mapped JSON key, and the other lets code build a
 * Duty directly by naming only the fields it needs. Nested parts such as the posting, shift, notes
 * and pay data are their own types, held by reference. Times, costs, rates and minute counts
 * mostly stay as strings and flags as nullable booleans, so a caller must parse values and treat
 * null as "not sent" before using them.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One shift duty as exchanged with the rostering service; every property maps to a camelCase
    /// JSON field through its JsonProperty attribute, so renaming a C# property is safe but
    /// changing a PropertyName string breaks the wire contract.
    /// </summary>
    public class Duty
    {
        /// <summary>
        /// Parameterless constructor for Json.NET, which creates the object this way and then fills
        /// properties by name; fields absent from the payload stay null.
        /// </summary>
        public Duty()
        {
        }

        /// <summary>
        /// Every parameter defaults to null, so callers can name only the fields they need, e.g.
        /// new Duty(isBankDuty: true, start: s). Adding a parameter anywhere but the end shifts
        /// positional calls, so new ones go last.
        /// </summary>
        public Duty(HoursAssignment hoursAssignment = default, DutyAssignment dutyAssignment = default, Posting posting = default, OwningUnit owningUnit = default, Shift shift = default, OvertimeEntrys overtimeEntrys = default, EntityReference grade = default, string shiftTypeFilter = default, string gradeTypeIDFilter = default, string fulfillmentTypeFilter = default, string validDate = default, string activityName = default, string activityFullName = default, DateTime? start = default, DateTime? end = default, string workTime = default, string restTime = default, bool? hasNotes = default, bool? isBankDuty = default, bool? isAgencyDuty = default, bool? isNHSpDuty = default, bool? isCollaborativeBankDuty = default, bool? isSwappable = default, bool? plannedTimesDiffer = default, bool? hasOvertime = default, bool? isDetached = default, bool? isRequest = default, bool? inCharge = default, bool? timeClocksConfigured = default, bool? hasChangedPostRosterApproval = default, bool? rosterWardDifferentFromHomeWard = default, string payrollState = default, string plannedStartTime = default, string plannedEndTime = default, string bankBookingReference = default, bool? canBeRemoved = default, bool? isEmployeeAddedWebTimesheet = default, bool? isSupervised = default, bool? isOnCall = default, bool? affectedSincePayPeriodConfirmation = default, bool? hasGradeOverride = default, bool? gradeOverrideOnDifferentEnterpriseWorkContractToPosting = default, bool? isCancelled = default, bool? isCancelledWithTimesheetEntryBreakdowns = default, bool? isStandby = default, string dutyCancelReasonName = default, bool? isPartOfABlock = default, string dutyBlockStart = default, string dutyBlockEnd = default, string dutyRate = default, bool? hasDutyRate = default, bool? wasEOLSwapped = default, string fulfillmentType = default, bool? isCallOut = default, string callOutType = default, bool? isFinalised = default, bool? isSubmitted = default, bool? isUnlocked = default, bool? isRelocked = default, bool? createdFromDeclinedAlternateDutyRequest = default, bool? addTimesheetEnabled = default, bool? timesheetAdded = default, bool? timesheetHasEditedTimes = default, string plannedRestTime = default, bool? isFinalized = default, string lockVersion = default, string plannedStart = default, string plannedEnd = default, string cancelledOn = default, bool? canBeCancelled = default, string cancelledBy = default, bool? isAcknowledged = default, string unitBankNote = default, bool? canBeAcknowledged = default, string totalDutyCost = default, EntityReference location = default, DutyActivity dutyActivity = default, PayFlagData payFlagData = default, string locationTypeIDFilter = default, string locationIDFilter = default, string activityCategoryIDFilter = default, string activityBenchmarkIDFilter = default, string activityTypeIDFilter = default, string contactTelephone = default, string contactPerson = default, string address = default, DutyNotes dutyNotes = default, AllowanceEntrys allowanceEntrys = default, PayOverrideGradeWorkContract payOverrideGradeWorkContract = default, string dutyType = default, string shiftType = default, IList<string> dutyIcons = default, string workTimeInMinutes = default, string restTimeInMinutes = default)
        {
            // Constructor does no validation or copying; nested objects and the DutyIcons list are
            // stored as the caller's own references.
            this.HoursAssignment = hoursAssignment;
            // Each line copies one parameter into its matching property. Any parameter the caller
            // leaves out stays null, so new Duty(start: s) gives the same state as deserialising a
            // payload that carries only "start".
            this.DutyAssignment = dutyAssignment;
            this.Posting = posting;
            this.OwningUnit = owningUnit;
            this.Shift = shift;
            this.OvertimeEntrys = overtimeEntrys;
            this.Grade = grade;
            ShiftTypeFilter = shiftTypeFilter;
            GradeTypeIDFilter = gradeTypeIDFilter;
            FulfillmentTypeFilter = fulfillmentTypeFilter;
            ValidDate = validDate;
            ActivityName = activityName;
            ActivityFullName = activityFullName;
            Start = start;
            End = end;
            WorkTime = workTime;
            RestTime = restTime;
            HasNotes = hasNotes;
            IsBankDuty = isBankDuty;
            IsAgencyDuty = isAgencyDuty;
            IsNHSpDuty = isNHSpDuty;
            IsCollaborativeBankDuty = isCollaborativeBankDuty;
            IsSwappable = isSwappable;
            PlannedTimesDiffer = plannedTimesDiffer;
            HasOvertime = hasOvertime;
            IsDetached = isDetached;
            IsRequest = isRequest;
            InCharge = inCharge;
            TimeClocksConfigured = timeClocksConfigured;
            HasChangedPostRosterApproval = hasChangedPostRosterApproval;
            RosterWardDifferentFromHomeWard = rosterWardDifferentFromHomeWard;
            PayrollState = payrollState;
            PlannedStartTime = plannedStartTime;
            PlannedEndTime = plannedEndTime;
            BankBookingReference = bankBookingReference;
            CanBeRemoved = canBeRemoved;
            IsEmployeeAddedWebTimesheet = isEmployeeAddedWebTimesheet;
            IsSupervised = isSupervised;
            IsOnCall = isOnCall;
            AffectedSincePayPeriodConfirmation = affectedSincePayPeriodConfirmation;
            HasGradeOverride = hasGradeOverride;
            GradeOverrideOnDifferentEnterpriseWorkContractToPosting = gradeOverrideOnDifferentEnterpriseWorkContractToPosting;
            IsCancelled = isCancelled;
            IsCancelledWithTimesheetEntryBreakdowns = isCancelledWithTimesheetEntryBreakdowns;
            IsStandby = isStandby;
            DutyCancelReasonName = dutyCancelReasonName;
            IsPartOfABlock = isPartOfABlock;
            DutyBlockStart = dutyBlockStart;
            DutyBlockEnd = dutyBlockEnd;
            DutyRate = dutyRate;
            HasDutyRate = hasDutyRate;
            WasEOLSwapped = wasEOLSwapped;
            FulfillmentType = fulfillmentType;
            IsCallOut = isCallOut;
            CallOutType = callOutType;
            IsFinalised = isFinalised;
            IsSubmitted = isSubmitted;
            IsUnlocked = isUnlocked;
            IsRelocked = isRelocked;
            CreatedFromDeclinedAlternateDutyRequest = createdFromDeclinedAlternateDutyRequest;
            AddTimesheetEnabled = addTimesheetEnabled;
            TimesheetAdded = timesheetAdded;
            TimesheetHasEditedTimes = timesheetHasEditedTimes;
            PlannedRestTime = plannedRestTime;
            IsFinalized = isFinalized;
            LockVersion = lockVersion;
            PlannedStart = plannedStart;
            PlannedEnd = plannedEnd;
            CancelledOn = cancelledOn;
            CanBeCancelled = canBeCancelled;
            CancelledBy = cancelledBy;
            IsAcknowledged = isAcknowledged;
            UnitBankNote = unitBankNote;
            CanBeAcknowledged = canBeAcknowledged;
            TotalDutyCost = totalDutyCost;
            this.Location = location;
            this.DutyActivity = dutyActivity;
            this.PayFlagData = payFlagData;
            LocationTypeIDFilter = locationTypeIDFilter;
            LocationIDFilter = locationIDFilter;
            ActivityCategoryIDFilter = activityCategoryIDFilter;
            ActivityBenchmarkIDFilter = activityBenchmarkIDFilter;
            ActivityTypeIDFilter = activityTypeIDFilter;
            ContactTelephone = contactTelephone;
            ContactPerson = contactPerson;
            Address = address;
            this.DutyNotes = dutyNotes;
            this.AllowanceEntrys = allowanceEntrys;
            this.PayOverrideGradeWorkContract = payOverrideGradeWorkContract;
            DutyType = dutyType;
            ShiftType = shiftType;
            DutyIcons = dutyIcons;
            WorkTimeInMinutes = workTimeInMinutes;
            RestTimeInMinutes = restTimeInMinutes;
        }

        /// <summary>
        /// Nested objects are null when their key is absent from the payload. Code that reaches
        /// into them, for example HoursAssignment or Posting, has to check for null first, because
        /// Json.NET does not create an empty instance for them.
        /// </summary>
        [JsonProperty(PropertyName = "hoursAssignment")]
        public HoursAssignment HoursAssignment { get; set; }

        [JsonProperty(PropertyName = "dutyAssignment")]
        public DutyAssignment DutyAssignment { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public Posting Posting { get; set; }

        [JsonProperty(PropertyName = "owningUnit")]
        public OwningUnit OwningUnit { get; set; }

        /// <summary>
        /// Shift is a nested object and is separate from the ShiftType and ShiftTypeFilter strings
        /// further down. Setting one does not fill in the others, so code that filters by shift has
        /// to choose which of the three it reads.
        /// </summary>
        [JsonProperty(PropertyName = "shift")]
        public Shift Shift { get; set; }

        [JsonProperty(PropertyName = "overtimeEntrys")]
        public OvertimeEntrys OvertimeEntrys { get; set; }

        /// <summary>
        /// Grade and Location (below) both use EntityReference, so they deserialise from the same
        /// JSON shape. The lowercase "id" key that DutyRequest uses for its Id is the same key as
        /// in that shape.
        /// </summary>
        [JsonProperty(PropertyName = "grade")]
        public EntityReference Grade { get; set; }

        /// <summary>
        /// This filter key and the other "...Filter" keys have the same names and string type as
        /// the properties of DutyFiltersIdsDutyFiltersIdsV1. A value read from a Duty can therefore
        /// be passed there as it is, with no conversion.
        /// </summary>
        [JsonProperty(PropertyName = "shiftTypeFilter")]
        public string ShiftTypeFilter { get; set; }

        [JsonProperty(PropertyName = "gradeTypeIDFilter")]
        public string GradeTypeIDFilter { get; set; }

        [JsonProperty(PropertyName = "fulfillmentTypeFilter")]
        public string FulfillmentTypeFilter { get; set; }

        /// <summary>
        /// ValidDate is declared as a string, not a DateTime, so Json.NET keeps whatever text the
        /// server sends. Comparing dates with it needs an explicit parse that uses the server's
        /// format.
        /// </summary>
        [JsonProperty(PropertyName = "validDate")]
        public string ValidDate { get; set; }

        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        /// <summary>
        /// Start and End are the only Duty times parsed as DateTime; a missing or null field leaves
        /// them null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }

        /// <summary>
        /// Nothing here checks that End is after Start. A duration is only defined when both have
        /// values, for example Start 08:00 and End 16:00 give 8 hours. If either is null, the
        /// subtraction on DateTime? gives null rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }

        /// <summary>
        /// Work and rest times stay as the server's strings; any arithmetic on them must parse
        /// first and allow for null.
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public string WorkTime { get; set; }

        /// <summary>
        /// This string differs from ConfirmTimesheetRequest.RestTime, which is an int of minutes,
        /// and from DutyRequestDetails.RestTime, which is an int?. Moving a rest time between these
        /// types always needs a parse and a null check.
        /// </summary>
        [JsonProperty(PropertyName = "restTime")]
        public string RestTime { get; set; }

        /// <summary>
        /// All flags are bool? so an absent field reads as null, distinct from an explicit false;
        /// treat null as unknown, not as false.
        /// </summary>
        [JsonProperty(PropertyName = "hasNotes")]
        public bool? HasNotes { get; set; }

        /// <summary>
        /// The bank, agency, NHSp and collaborative bank flags are separate properties. Nothing in
        /// this class makes them mutually exclusive, so a payload may set more than one of them, or
        /// none.
        /// </summary>
        [JsonProperty(PropertyName = "isBankDuty")]
        public bool? IsBankDuty { get; set; }

        [JsonProperty(PropertyName = "isAgencyDuty")]
        public bool? IsAgencyDuty { get; set; }

        [JsonProperty(PropertyName = "isNHSpDuty")]
        public bool? IsNHSpDuty { get; set; }

        [JsonProperty(PropertyName = "isCollaborativeBankDuty")]
        public bool? IsCollaborativeBankDuty { get; set; }

        [JsonProperty(PropertyName = "isSwappable")]
        public bool? IsSwappable { get; set; }

        /// <summary>
        /// PlannedTimesDiffer holds whatever the server sent. Changing PlannedStart, PlannedEnd,
        /// Start or End on this object does not recompute it.
        /// </summary>
        [JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        /// <summary>
        /// HasOvertime and the OvertimeEntrys object are independent, so true here with null
        /// OvertimeEntrys is possible. Check the object itself before iterating over entries.
        /// </summary>
        [JsonProperty(PropertyName = "hasOvertime")]
        public bool? HasOvertime { get; set; }

        [JsonProperty(PropertyName = "isDetached")]
        public bool? IsDetached { get; set; }

        [JsonProperty(PropertyName = "isRequest")]
        public bool? IsRequest { get; set; }

        [JsonProperty(PropertyName = "inCharge")]
        public bool? InCharge { get; set; }

        [JsonProperty(PropertyName = "timeClocksConfigured")]
        public bool? TimeClocksConfigured { get; set; }

        [JsonProperty(PropertyName = "hasChangedPostRosterApproval")]
        public bool? HasChangedPostRosterApproval { get; set; }

        [JsonProperty(PropertyName = "rosterWardDifferentFromHomeWard")]
        public bool? RosterWardDifferentFromHomeWard { get; set; }

        /// <summary>
        /// PayrollState is a string rather than an enum, so a state value not seen before still
        /// deserialises without error. Comparisons against known states are plain string
        /// comparisons and are case-sensitive with ==.
        /// </summary>
        [JsonProperty(PropertyName = "payrollState")]
        public string PayrollState { get; set; }

        /// <summary>
        /// Planned times here are strings, unlike Start and End; they are not parsed on
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "plannedStartTime")]
        public string PlannedStartTime { get; set; }

        /// <summary>
        /// PlannedStartTime and PlannedEndTime map to keys that differ from "plannedStart" and
        /// "plannedEnd" further down. Each property binds only its own key, so a payload may fill
        /// one pair and leave the other null.
        /// </summary>
        [JsonProperty(PropertyName = "plannedEndTime")]
        public string PlannedEndTime { get; set; }

        /// <summary>
        /// Kept as a string so any reference format the server sends round-trips unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "bankBookingReference")]
        public string BankBookingReference { get; set; }

        [JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved { get; set; }

        [JsonProperty(PropertyName = "isEmployeeAddedWebTimesheet")]
        public bool? IsEmployeeAddedWebTimesheet { get; set; }

        [JsonProperty(PropertyName = "isSupervised")]
        public bool? IsSupervised { get; set; }

        [JsonProperty(PropertyName = "isOnCall")]
        public bool? IsOnCall { get; set; }

        [JsonProperty(PropertyName = "affectedSincePayPeriodConfirmation")]
        public bool? AffectedSincePayPeriodConfirmation { get; set; }

        [JsonProperty(PropertyName = "hasGradeOverride")]
        public bool? HasGradeOverride { get; set; }

        [JsonProperty(PropertyName = "gradeOverrideOnDifferentEnterpriseWorkContractToPosting")]
        public bool? GradeOverrideOnDifferentEnterpriseWorkContractToPosting { get; set; }

        /// <summary>
        /// The cancellation details (DutyCancelReasonName, CancelledOn, CancelledBy and
        /// CanBeCancelled) are independent of this flag. A true IsCancelled does not guarantee that
        /// any of them is set.
        /// </summary>
        [JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }

        [JsonProperty(PropertyName = "isCancelledWithTimesheetEntryBreakdowns")]
        public bool? IsCancelledWithTimesheetEntryBreakdowns { get; set; }

        [JsonProperty(PropertyName = "isStandby")]
        public bool? IsStandby { get; set; }

        [JsonProperty(PropertyName = "dutyCancelReasonName")]
        public string DutyCancelReasonName { get; set; }

        [JsonProperty(PropertyName = "isPartOfABlock")]
        public bool? IsPartOfABlock { get; set; }

        /// <summary>
        /// Block bounds are strings and are only meaningful to read when IsPartOfABlock is true; no
        /// check here ties them together.
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockStart")]
        public string DutyBlockStart { get; set; }

        [JsonProperty(PropertyName = "dutyBlockEnd")]
        public string DutyBlockEnd { get; set; }

        /// <summary>
        /// Rate and cost values arrive as strings, so no numeric rounding happens in this class;
        /// parse with a fixed culture before summing.
        /// </summary>
        [JsonProperty(PropertyName = "dutyRate")]
        public string DutyRate { get; set; }

        /// <summary>
        /// HasDutyRate is not derived from DutyRate. Both come as sent, so HasDutyRate can be true
        /// while DutyRate is null or empty.
        /// </summary>
        [JsonProperty(PropertyName = "hasDutyRate")]
        public bool? HasDutyRate { get; set; }

        [JsonProperty(PropertyName = "wasEOLSwapped")]
        public bool? WasEOLSwapped { get; set; }

        [JsonProperty(PropertyName = "fulfillmentType")]
        public string FulfillmentType { get; set; }

        [JsonProperty(PropertyName = "isCallOut")]
        public bool? IsCallOut { get; set; }

        /// <summary>
        /// CallOutType is a free string, unrelated to IsCallOut in this class. Read it only after
        /// checking the flag, and allow it to be null even when the flag is true.
        /// </summary>
        [JsonProperty(PropertyName = "callOutType")]
        public string CallOutType { get; set; }

        /// <summary>
        /// IsFinalised and IsFinalized map to two distinct JSON fields; both must stay, since each
        /// binds only its own spelling.
        /// </summary>
        [JsonProperty(PropertyName = "isFinalised")]
        public bool? IsFinalised { get; set; }

        [JsonProperty(PropertyName = "isSubmitted")]
        public bool? IsSubmitted { get; set; }

        [JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked { get; set; }

        [JsonProperty(PropertyName = "isRelocked")]
        public bool? IsRelocked { get; set; }

        [JsonProperty(PropertyName = "createdFromDeclinedAlternateDutyRequest")]
        public bool? CreatedFromDeclinedAlternateDutyRequest { get; set; }

        [JsonProperty(PropertyName = "addTimesheetEnabled")]
        public bool? AddTimesheetEnabled { get; set; }

        [JsonProperty(PropertyName = "timesheetAdded")]
        public bool? TimesheetAdded { get; set; }

        [JsonProperty(PropertyName = "timesheetHasEditedTimes")]
        public bool? TimesheetHasEditedTimes { get; set; }

        [JsonProperty(PropertyName = "plannedRestTime")]
        public string PlannedRestTime { get; set; }

        /// <summary>
        /// IsFinalized is the second spelling of the finalised flag. A test for "finalised in
        /// either form" has to read both, for example IsFinalised == true || IsFinalized == true,
        /// because each one binds only its own key.
        /// </summary>
        [JsonProperty(PropertyName = "isFinalized")]
        public bool? IsFinalized { get; set; }

        /// <summary>
        /// Carried as an opaque string and sent back as received; this class never reads or changes
        /// it.
        /// </summary>
        [JsonProperty(PropertyName = "lockVersion")]
        public string LockVersion { get; set; }

        [JsonProperty(PropertyName = "plannedStart")]
        public string PlannedStart { get; set; }

        [JsonProperty(PropertyName = "plannedEnd")]
        public string PlannedEnd { get; set; }

        /// <summary>
        /// CancelledOn is a string, like the other planned and cancellation times, so no date
        /// parsing or time-zone conversion happens on deserialisation.
        /// </summary>
        [JsonProperty(PropertyName = "cancelledOn")]
        public string CancelledOn { get; set; }

        [JsonProperty(PropertyName = "canBeCancelled")]
        public bool? CanBeCancelled { get; set; }

        [JsonProperty(PropertyName = "cancelledBy")]
        public string CancelledBy { get; set; }

        [JsonProperty(PropertyName = "isAcknowledged")]
        public bool? IsAcknowledged { get; set; }

        [JsonProperty(PropertyName = "unitBankNote")]
        public string UnitBankNote { get; set; }

        [JsonProperty(PropertyName = "canBeAcknowledged")]
        public bool? CanBeAcknowledged { get; set; }

        /// <summary>
        /// TotalDutyCost is a string. Summing the costs of several duties means parsing each one
        /// with a fixed culture and skipping nulls; otherwise "12.50" may parse differently, or
        /// throw, under a culture that uses a comma as the decimal separator.
        /// </summary>
        [JsonProperty(PropertyName = "totalDutyCost")]
        public string TotalDutyCost { get; set; }

        [JsonProperty(PropertyName = "location")]
        public EntityReference Location { get; set; }

        [JsonProperty(PropertyName = "dutyActivity")]
        public DutyActivity DutyActivity { get; set; }

        /// <summary>
        /// PayFlagData, like the other nested parts, is held by reference. Two Duty objects built
        /// from the same instance share it, so a change made through one is seen by the other.
        /// </summary>
        [JsonProperty(PropertyName = "payFlagData")]
        public PayFlagData PayFlagData { get; set; }

        /// <summary>
        /// The filter fields are plain strings with no defaults; null means the field was absent.
        /// </summary>
        [JsonProperty(PropertyName = "locationTypeIDFilter")]
        public string LocationTypeIDFilter { get; set; }

        [JsonProperty(PropertyName = "locationIDFilter")]
        public string LocationIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityCategoryIDFilter")]
        public string ActivityCategoryIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityBenchmarkIDFilter")]
        public string ActivityBenchmarkIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityTypeIDFilter")]
        public string ActivityTypeIDFilter { get; set; }

        [JsonProperty(PropertyName = "contactTelephone")]
        public string ContactTelephone { get; set; }

        [JsonProperty(PropertyName = "contactPerson")]
        public string ContactPerson { get; set; }

        /// <summary>
        /// Address is a single string. It does not split into lines, town or post code the way
        /// DutyLocation does, and no conversion between the two forms exists here.
        /// </summary>
        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "dutyNotes")]
        public DutyNotes DutyNotes { get; set; }

        [JsonProperty(PropertyName = "allowanceEntrys")]
        public AllowanceEntrys AllowanceEntrys { get; set; }

        /// <summary>
        /// PayOverrideGradeWorkContract is independent of HasGradeOverride. A grade override flag
        /// of true does not mean this object was sent, so check it for null before use.
        /// </summary>
        [JsonProperty(PropertyName = "payOverrideGradeWorkContract")]
        public PayOverrideGradeWorkContract PayOverrideGradeWorkContract { get; set; }

        [JsonProperty(PropertyName = "dutyType")]
        public string DutyType { get; set; }

        /// <summary>
        /// ShiftType uses the same "shiftType" key as DutyFiltersIdsDutyFiltersIdsV1.ShiftType,
        /// while ShiftTypeFilter is a separate key in both classes.
        /// </summary>
        [JsonProperty(PropertyName = "shiftType")]
        public string ShiftType { get; set; }

        /// <summary>
        /// Null when the field is absent, never an empty list by default; check for null before
        /// iterating.
        /// </summary>
        [JsonProperty(PropertyName = "dutyIcons")]
        public IList<string> DutyIcons { get; set; }

        /// <summary>
        /// Minute counts are strings, e.g. "450" for seven and a half hours; parse before
        /// comparing, since string order puts "90" after "450".
        /// </summary>
        [JsonProperty(PropertyName = "workTimeInMinutes")]
        public string WorkTimeInMinutes { get; set; }

        /// <summary>
        /// RestTimeInMinutes holds a count as text, for example "30". int.TryParse with the
        /// invariant culture turns it into 30, the whole-minute int that
        /// ConfirmTimesheetRequest.RestTime takes. TryParse is used rather than int.Parse because
        /// the field may be null.
        /// </summary>
        [JsonProperty(PropertyName = "restTimeInMinutes")]
        public string RestTimeInMinutes { get; set; }
    }
}
