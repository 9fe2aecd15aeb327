/*
 * Mirrors the unversioned non-effective entry as a plain JSON-bound record: each property maps to
 * a camelCase key through JsonProperty and carries no logic. Newtonsoft.Json builds it through the
 * parameterless constructor and sets the properties one by one. Code can instead use the
 * all-optional constructor with named arguments to fill only what it needs. Every value-type
 * member is nullable, so missing or null keys come through as null. A maintainer must check for
 * null before reading any date or flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Same members and JSON names as SolveZoNonEffectivesOData, differing only in the note type; a
    /// field added to one likely belongs in both.
    /// </summary>
    public class SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1
    {
        /// <summary>
        /// The entry's identifier, kept as text. The constructor and the serializer store it
        /// exactly as given, with no trimming or format check.
        /// </summary>
        [JsonProperty(PropertyName = "nonEffectiveId")]
        public string NonEffectiveId { get; set; }

        /// <summary>
        /// Start and End are DateTime? and are parsed by Newtonsoft.Json from the payload's date
        /// text, whereas StartTime and EndTime hold unparsed strings. This class keeps no link
        /// between the two pairs, so they can disagree.
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        [JsonProperty(PropertyName = "startTime")]
        public string StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public string EndTime { get; set; }

        [JsonProperty(PropertyName = "solveZoDutyType")]
        public string SolveZoDutyType { get; set; }

        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName { get; set; }

        [JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        /// <summary>
        /// A nullable flag keeps three states: true, false, and absent from the payload, which
        /// arrives as null.
        /// </summary>
        [JsonProperty(PropertyName = "plannedTimesDiffer")]
        public bool? PlannedTimesDiffer { get; set; }

        /// <summary>
        /// A missing key gives null rather than an empty list, so loops over the icons need a null
        /// guard.
        /// </summary>
        [JsonProperty(PropertyName = "nonEffectiveIcons")]
        public IList<string> NonEffectiveIcons { get; set; }

        /// <summary>
        /// Duration, like the rest and work times below, is plain text, so totals or comparisons
        /// need the caller to parse it.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        [JsonProperty(PropertyName = "isStateWideUnavailability")]
        public bool? IsStateWideUnavailability { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveState")]
        public string NonEffectiveState { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveGroup")]
        public string NonEffectiveGroup { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveReasonFullName")]
        public string NonEffectiveReasonFullName { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveReasonShortName")]
        public string NonEffectiveReasonShortName { get; set; }

        [JsonProperty(PropertyName = "isPartialDay")]
        public bool? IsPartialDay { get; set; }

        [JsonProperty(PropertyName = "isMultiDay")]
        public bool? IsMultiDay { get; set; }

        [JsonProperty(PropertyName = "attendanceState")]
        public string AttendanceState { get; set; }

        /// <summary>
        /// Planned times are strings while the actual Start and End are DateTime?, so any
        /// planned-versus-actual check must parse these first.
        /// </summary>
        [JsonProperty(PropertyName = "plannedStart")]
        public string PlannedStart { get; set; }

        [JsonProperty(PropertyName = "plannedEnd")]
        public string PlannedEnd { get; set; }

        [JsonProperty(PropertyName = "plannedRestTime")]
        public string PlannedRestTime { get; set; }

        [JsonProperty(PropertyName = "restTime")]
        public string RestTime { get; set; }

        [JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }

        [JsonProperty(PropertyName = "owningUnitLongName")]
        public string OwningUnitLongName { get; set; }

        [JsonProperty(PropertyName = "nonEffectiveShiftType")]
        public string NonEffectiveShiftType { get; set; }

        [JsonProperty(PropertyName = "workTime")]
        public string WorkTime { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// This flag and the finalisation and submission flags that follow are independent nullable
        /// booleans. The class does not stop several from being true at once or all from being
        /// null, so code that maps them to one status needs a rule for those cases.
        /// </summary>
        [JsonProperty(PropertyName = "affectedSincePayPeriodConfirmation")]
        public bool? AffectedSincePayPeriodConfirmation { get; set; }

        [JsonProperty(PropertyName = "isFullyUnfinalised")]
        public bool? IsFullyUnfinalised { get; set; }

        [JsonProperty(PropertyName = "isPartFinalised")]
        public bool? IsPartFinalised { get; set; }

        [JsonProperty(PropertyName = "isFullyFinalised")]
        public bool? IsFullyFinalised { get; set; }

        [JsonProperty(PropertyName = "isPartFinalisedPartSubmitted")]
        public bool? IsPartFinalisedPartSubmitted { get; set; }

        [JsonProperty(PropertyName = "isFullyFinalisedPartSubmitted")]
        public bool? IsFullyFinalisedPartSubmitted { get; set; }

        [JsonProperty(PropertyName = "isFullySubmitted")]
        public bool? IsFullySubmitted { get; set; }

        /// <summary>
        /// Null when the key was not sent, which is distinct from false.
        /// </summary>
        [JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked { get; set; }

        /// <summary>
        /// The JSON key is the same as in the unversioned entry, but the value binds to
        /// SolveZoNonEffectiveNoteV1.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoNonEffectiveNote")]
        public SolveZoNonEffectiveNoteV1 SolveZoNonEffectiveNote { get; set; }

        /// <summary>
        /// Newtonsoft.Json creates instances through this public parameterless constructor before
        /// setting properties. An explicit new call with no arguments also binds here, because C#
        /// prefers the overload that needs no default arguments over the all-optional one.
        /// </summary>
        public SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1()
        {
        }

        /// <summary>
        /// All 37 parameters are optional and follow property order. Naming just the ones needed,
        /// such as nonEffectiveId and isUnlocked, leaves the other 35 members null. The body only
        /// assigns, with no checks.
        /// </summary>
        public SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1(string nonEffectiveId = default(string), System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string startTime = default(string), string endTime = default(string), string solveZoDutyType = default(string), string activityName = default(string), string activityFullName = default(string), bool? plannedTimesDiffer = default(bool?), IList<string> nonEffectiveIcons = default(IList<string>), string duration = default(string), bool? isStateWideUnavailability = default(bool?), string nonEffectiveState = default(string), string nonEffectiveGroup = default(string), string nonEffectiveReasonFullName = default(string), string nonEffectiveReasonShortName = default(string), bool? isPartialDay = default(bool?), bool? isMultiDay = default(bool?), string attendanceState = default(string), string plannedStart = default(string), string plannedEnd = default(string), string plannedRestTime = default(string), string restTime = default(string), string owningUnitShortName = default(string), string owningUnitLongName = default(string), string nonEffectiveShiftType = default(string), string workTime = default(string), string description = default(string), bool? affectedSincePayPeriodConfirmation = default(bool?), bool? isFullyUnfinalised = default(bool?), bool? isPartFinalised = default(bool?), bool? isFullyFinalised = default(bool?), bool? isPartFinalisedPartSubmitted = default(bool?), bool? isFullyFinalisedPartSubmitted = default(bool?), bool? isFullySubmitted = default(bool?), bool? isUnlocked = default(bool?), SolveZoNonEffectiveNoteV1 solveZoNonEffectiveNote = default(SolveZoNonEffectiveNoteV1))
        {
            this.NonEffectiveId = nonEffectiveId;
            this.Start = start;
            this.End = end;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.SolveZoDutyType = solveZoDutyType;
            this.ActivityName = activityName;
            this.ActivityFullName = activityFullName;
            this.PlannedTimesDiffer = plannedTimesDiffer;
            // Keeps the reference passed in, so the caller and this object share one list.
            this.NonEffectiveIcons = nonEffectiveIcons;
            this.Duration = duration;
            this.IsStateWideUnavailability = isStateWideUnavailability;
            this.NonEffectiveState = nonEffectiveState;
            this.NonEffectiveGroup = nonEffectiveGroup;
            this.NonEffectiveReasonFullName = nonEffectiveReasonFullName;
            this.NonEffectiveReasonShortName = nonEffectiveReasonShortName;
            this.IsPartialDay = isPartialDay;
            this.IsMultiDay = isMultiDay;
            this.AttendanceState = attendanceState;
            this.PlannedStart = plannedStart;
            this.PlannedEnd = plannedEnd;
            this.PlannedRestTime = plannedRestTime;
            this.RestTime = restTime;
            this.OwningUnitShortName = owningUnitShortName;
            this.OwningUnitLongName = owningUnitLongName;
            this.NonEffectiveShiftType = nonEffectiveShiftType;
            this.WorkTime = workTime;
            this.Description = description;
            this.AffectedSincePayPeriodConfirmation = affectedSincePayPeriodConfirmation;
            this.IsFullyUnfinalised = isFullyUnfinalised;
            this.IsPartFinalised = isPartFinalised;
            this.IsFullyFinalised = isFullyFinalised;
            this.IsPartFinalisedPartSubmitted = isPartFinalisedPartSubmitted;
            this.IsFullyFinalisedPartSubmitted = isFullyFinalisedPartSubmitted;
            this.IsFullySubmitted = isFullySubmitted;
            this.IsUnlocked = isUnlocked;
            // The note object is stored by reference, so edits through either holder affect the
            // same instance.
            this.SolveZoNonEffectiveNote = solveZoNonEffectiveNote;
        }
    }
}
