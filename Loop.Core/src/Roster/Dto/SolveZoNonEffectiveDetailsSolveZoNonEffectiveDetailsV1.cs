/*
 * Maps a V1 absence-details JSON object onto typed properties: strings for the ID, hours, reason
 * and status, DateTime? for the period bounds, bool? for the flags, and nested V1 objects for
 * timesheet entries and notes. Members missing from the payload leave their properties null. A
 * value that cannot be converted to its bool or DateTime type makes deserialization throw. The
 * class holds values and has no behaviour of its own.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
    /// <summary>
    /// V1 absence details. It adds NonEffectiveID and notes to the fields of
    /// SolveZoNonEffectiveDetails and uses the V1 timesheet type.
    /// </summary>
    public class SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1
    {
        /// <summary>
        /// Used by the serializer, and properties with no matching JSON member keep their null
        /// value.
        /// </summary>
        public SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1() { }

        /// <summary>
        /// nonEffectiveID is the second parameter here, so a positional call copied from
        /// SolveZoNonEffectiveDetails does not line up. Its second value, the contracted hours,
        /// would land in NonEffectiveID, and named arguments keep each value in its right place.
        /// </summary>
        public SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1(SolveZoTimesheetEntrysSolveZoTimesheetEntrysV1 solveZoTimesheetEntrys = null, string nonEffectiveID = null, string contractedHours = null, bool? canBeRemoved = null, string reason = null, string reasonFullName = null, DateTime? startDateTime = null, DateTime? endDateTime = null, bool? isPartialDay = null, string status = null, bool? affectedSincePayPeriodConfirmation = null, bool? isFullyUnfinalised = null, bool? isPartFinalised = null, bool? isFullyFinalised = null, bool? isPartFinalisedPartSubmitted = null, bool? isFullyFinalisedPartSubmitted = null, bool? isFullySubmitted = null, bool? isUnlocked = null, NonEffectiveNotesV1 nonEffectiveNotes = null)
        {
            this.SolveZoTimesheetEntrys = solveZoTimesheetEntrys;
            this.NonEffectiveID = nonEffectiveID;
            this.ContractedHours = contractedHours;
            this.CanBeRemoved = canBeRemoved;
            this.Reason = reason;
            this.ReasonFullName = reasonFullName;
            this.StartDateTime = startDateTime;
            this.EndDateTime = endDateTime;
            this.IsPartialDay = isPartialDay;
            this.Status = status;
            this.AffectedSincePayPeriodConfirmation = affectedSincePayPeriodConfirmation;
            this.IsFullyUnfinalised = isFullyUnfinalised;
            this.IsPartFinalised = isPartFinalised;
            this.IsFullyFinalised = isFullyFinalised;
            this.IsPartFinalisedPartSubmitted = isPartFinalisedPartSubmitted;
            this.IsFullyFinalisedPartSubmitted = isFullyFinalisedPartSubmitted;
            this.IsFullySubmitted = isFullySubmitted;
            this.IsUnlocked = isUnlocked;
            this.NonEffectiveNotes = nonEffectiveNotes;
        }

        [JsonProperty(PropertyName = "solveZoTimesheetEntrys")]
        public SolveZoTimesheetEntrysSolveZoTimesheetEntrysV1 SolveZoTimesheetEntrys {get;set;}


        /// <summary>
        /// The ID is held as text and is not checked for presence or format.
        /// </summary>
        [JsonProperty(PropertyName = "nonEffectiveID")]
        public string NonEffectiveID {get;set;}


        [JsonProperty(PropertyName = "contractedHours")]
        public string ContractedHours {get;set;}


        [JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved {get;set;}


        [JsonProperty(PropertyName = "reason")]
        public string Reason {get;set;}


        [JsonProperty(PropertyName = "reasonFullName")]
        public string ReasonFullName {get;set;}


        /// <summary>
        /// Null when the payload has no date, so test HasValue rather than comparing against
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "startDateTime")]
        public DateTime? StartDateTime {get;set;}


        [JsonProperty(PropertyName = "endDateTime")]
        public DateTime? EndDateTime {get;set;}


        [JsonProperty(PropertyName = "isPartialDay")]
        public bool? IsPartialDay {get;set;}


        [JsonProperty(PropertyName = "status")]
        public string Status {get;set;}


        /// <summary>
        /// A nullable flag with three states: true, false, and null for a value that was not sent.
        /// </summary>
        [JsonProperty(PropertyName = "affectedSincePayPeriodConfirmation")]
        public bool? AffectedSincePayPeriodConfirmation {get;set;}


        [JsonProperty(PropertyName = "isFullyUnfinalised")]
        public bool? IsFullyUnfinalised {get;set;}


        [JsonProperty(PropertyName = "isPartFinalised")]
        public bool? IsPartFinalised {get;set;}


        [JsonProperty(PropertyName = "isFullyFinalised")]
        public bool? IsFullyFinalised {get;set;}


        [JsonProperty(PropertyName = "isPartFinalisedPartSubmitted")]
        public bool? IsPartFinalisedPartSubmitted {get;set;}


        [JsonProperty(PropertyName = "isFullyFinalisedPartSubmitted")]
        public bool? IsFullyFinalisedPartSubmitted {get;set;}


        [JsonProperty(PropertyName = "isFullySubmitted")]
        public bool? IsFullySubmitted {get;set;}


        [JsonProperty(PropertyName = "isUnlocked")]
        public bool? IsUnlocked {get;set;}


        /// <summary>
        /// Null when the payload omits the notes member; otherwise it holds a nested
        /// NonEffectiveNotesV1 object.
        /// </summary>
        [JsonProperty(PropertyName = "nonEffectiveNotes")]
        public NonEffectiveNotesV1 NonEffectiveNotes {get;set;}
    }
}
