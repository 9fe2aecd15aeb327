/*
 * Holds one nullable flag for each of 32 duty markers, each mapped to its own camelCase JSON key,
 * so a single object reports which conditions hold for a duty. Each flag has three states: true,
 * false, or null when the key is missing or the caller left it unset. With default settings
 * Json.NET writes unset flags as explicit nulls when serialising, so the output lists every key.
 * The class has no logic, and consumers decide how a null flag counts.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyIconKeys
    {
        /// <summary>
        /// Json.NET uses this when deserialising. All flags start null, so a body of
        /// {"hasNotes":true} sets one flag and leaves the other 31 null.
        /// </summary>
        public DutyIconKeys() { }

        /// <summary>
        /// Parameters follow property order and are all bool?, so if a parameter were inserted or
        /// reordered, a caller passing values by position would silently set the wrong flag. Named
        /// arguments such as isCancelled: true avoid that. Adding a flag needs a parameter, an
        /// assignment and a property with its JsonProperty key.
        /// </summary>
        public DutyIconKeys(bool? hasNotes = null, bool? isBankDuty = null, bool? isAgencyDuty = null, bool? isNHSPDuty = null, bool? isCollaborativeBankDuty = null, bool? plannedTimesDiffer = null, bool? hasOvertime = null, bool? hasPayFlags = null, bool? isRequest = null, bool? isOnCall = null, bool? isCallOut = null, bool? inCharge = null, bool? isSupervised = null, bool? rosterWardDifferentFromHomeWard = null, bool? hasChangedPostRosterApproval = null, bool? isEmployeeAddedWebTimesheet = null, bool? wasEOLSwapped = null, bool? hasAllowance = null, bool? isPartOfABlock = null, bool? timesheetAdded = null, bool? isFinalised = null, bool? isSubmitted = null, bool? isUnlocked = null, bool? isRelocked = null, bool? timesheetHasEditedTimes = null, bool? createdFromDeclinedAlternateDutyRequest = null, bool? isCancelled = null, bool? hasGradeOverride = null, bool? isDetached = null, bool? hasDutyRate = null, bool? isCancelledWithTimesheetEntryBreakdowns = null, bool? hasActiveSwapRequest = null)
        {
            HasNotes = hasNotes;
            IsBankDuty = isBankDuty;
            IsAgencyDuty = isAgencyDuty;
            IsNHSPDuty = isNHSPDuty;
            IsCollaborativeBankDuty = isCollaborativeBankDuty;
            PlannedTimesDiffer = plannedTimesDiffer;
            HasOvertime = hasOvertime;
            HasPayFlags = hasPayFlags;
            IsRequest = isRequest;
            IsOnCall = isOnCall;
            IsCallOut = isCallOut;
            InCharge = inCharge;
            IsSupervised = isSupervised;
            RosterWardDifferentFromHomeWard = rosterWardDifferentFromHomeWard;
            HasChangedPostRosterApproval = hasChangedPostRosterApproval;
            IsEmployeeAddedWebTimesheet = isEmployeeAddedWebTimesheet;
            WasEOLSwapped = wasEOLSwapped;
            HasAllowance = hasAllowance;
            IsPartOfABlock = isPartOfABlock;
            TimesheetAdded = timesheetAdded;
            IsFinalised = isFinalised;
            IsSubmitted = isSubmitted;
            IsUnlocked = isUnlocked;
            IsRelocked = isRelocked;
            TimesheetHasEditedTimes = timesheetHasEditedTimes;
            CreatedFromDeclinedAlternateDutyRequest = createdFromDeclinedAlternateDutyRequest;
            IsCancelled = isCancelled;
            HasGradeOverride = hasGradeOverride;
            IsDetached = isDetached;
            HasDutyRate = hasDutyRate;
            IsCancelledWithTimesheetEntryBreakdowns = isCancelledWithTimesheetEntryBreakdowns;
            HasActiveSwapRequest = hasActiveSwapRequest;
        }

        /// <summary>
        /// Keys are written exactly as given in these attributes, independent of the C# property
        /// names.
        /// </summary>
        [JsonProperty(PropertyName = "hasNotes")]
        public bool? HasNotes { get; set; }

        /// <summary>
        /// Bank, agency, NHSP and collaborative bank are four separate flags, and nothing here
        /// stops more than one being true at once.
        /// </summary>
        [JsonProperty(PropertyName = "isBankDuty")]
        public bool? IsBankDuty { get; set; }

        [JsonProperty(PropertyName = "isAgencyDuty")]
        public bool? IsAgencyDuty { get; set; }

        [JsonProperty(PropertyName = "isNHSPDuty")]
        public bool? IsNHSPDuty { get; set; }

        [JsonProperty(PropertyName = "isCollaborativeBankDuty")]
        public bool? IsCollaborativeBankDuty { get; set; }

        [JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        [JsonProperty(PropertyName = "hasOvertime")]
        public bool? HasOvertime { get; set; }

        [JsonProperty(PropertyName = "hasPayFlags")]
        public bool? HasPayFlags { get; set; }

        [JsonProperty(PropertyName = "isRequest")]
        public bool? IsRequest { get; set; }

        [JsonProperty(PropertyName = "isOnCall")]
        public bool? IsOnCall { get; set; }

        [JsonProperty(PropertyName = "isCallOut")]
        public bool? IsCallOut { get; set; }

        [JsonProperty(PropertyName = "inCharge")]
        public bool? InCharge { get; set; }

        [JsonProperty(PropertyName = "isSupervised")]
        public bool? IsSupervised { get; set; }

        [JsonProperty(PropertyName = "rosterWardDifferentFromHomeWard")]
        public bool? RosterWardDifferentFromHomeWard { get; set; }

        [JsonProperty(PropertyName = "hasChangedPostRosterApproval")]
        public bool? HasChangedPostRosterApproval { get; set; }

        [JsonProperty(PropertyName = "isEmployeeAddedWebTimesheet")]
        public bool? IsEmployeeAddedWebTimesheet { get; set; }

        [JsonProperty(PropertyName = "wasEOLSwapped")]
        public bool? WasEOLSwapped { get; set; }

        [JsonProperty(PropertyName = "hasAllowance")]
        public bool? HasAllowance { get; set; }

        [JsonProperty(PropertyName = "isPartOfABlock")]
        public bool? IsPartOfABlock { get; set; }

        [JsonProperty(PropertyName = "timesheetAdded")]
        public bool? TimesheetAdded { get; set; }

        /// <summary>
        /// The timesheet-state flags (finalised, submitted, unlocked, relocked) are independent
        /// booleans; this class enforces no order or exclusivity between them.
        /// </summary>
        [JsonProperty(PropertyName = "isFinalised")]
        public bool? IsFinalised { get; set; }

        [JsonProperty(PropertyName = "isSubmitted")]
        public bool? IsSubmitted { get; set; }

        [JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked { get; set; }

        [JsonProperty(PropertyName = "isRelocked")]
        public bool? IsRelocked { get; set; }

        [JsonProperty(PropertyName = "timesheetHasEditedTimes")]
        public bool? TimesheetHasEditedTimes { get; set; }

        [JsonProperty(PropertyName = "createdFromDeclinedAlternateDutyRequest")]
        public bool? CreatedFromDeclinedAlternateDutyRequest { get; set; }

        [JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }

        [JsonProperty(PropertyName = "hasGradeOverride")]
        public bool? HasGradeOverride { get; set; }

        [JsonProperty(PropertyName = "isDetached")]
        public bool? IsDetached { get; set; }

        [JsonProperty(PropertyName = "hasDutyRate")]
        public bool? HasDutyRate { get; set; }

        /// <summary>
        /// This flag is separate from isCancelled, and the class does not require isCancelled to be
        /// true when this one is.
        /// </summary>
        [JsonProperty(PropertyName = "isCancelledWithTimesheetEntryBreakdowns")]
        public bool? IsCancelledWithTimesheetEntryBreakdowns { get; set; }

        /// <summary>
        /// Json.NET matches by key when reading, so a body listing the keys in any order fills the
        /// same flags.
        /// </summary>
        [JsonProperty(PropertyName = "hasActiveSwapRequest")]
        public bool? HasActiveSwapRequest { get; set; }
    }
}
