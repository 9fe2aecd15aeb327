/*
 * Holds the details of one absence for JSON exchange: timesheet entries, contracted hours, reason,
 * a start and end as DateTime?, a status and a set of nullable flags. Unlike SolveZoEpisode, the
 * dates and flags are typed, so Newtonsoft.Json converts them while reading and throws on values
 * it cannot convert. The nullable types keep "absent" distinct from false or a default date. The
 * class has no behaviour, and callers fill it through the constructor or let the serializer set
 * its properties.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoNonEffectiveDetails
    {
        public SolveZoNonEffectiveDetails() { }

        /// <summary>
        /// All seventeen arguments default to null, so named arguments are enough. For example, new
        /// SolveZoNonEffectiveDetails(reason: r, isPartialDay: true) leaves the other fifteen null.
        /// </summary>
        public SolveZoNonEffectiveDetails(SolveZoTimesheetEntrys solveZoTimesheetEntrys = null, string contractedHours = null, bool? canBeRemoved = null, string reason = null, string reasonFullName = null, DateTime? startDateTime = null, DateTime? endDateTime = null, bool? isPartialDay = null, string status = null, bool? affectedSincePayPeriodConfirmation = null, bool? isFullyUnfinalised = null, bool? isPartFinalised = null, bool? isFullyFinalised = null, bool? isPartFinalisedPartSubmitted = null, bool? isFullyFinalisedPartSubmitted = null, bool? isFullySubmitted = null, bool? isUnlocked = null)
        {
            this.SolveZoTimesheetEntrys = solveZoTimesheetEntrys;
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
        }

        [JsonProperty(PropertyName = "solveZoTimesheetEntrys")]
        public SolveZoTimesheetEntrys SolveZoTimesheetEntrys {get;set;}


        /// <summary>
        /// Contracted hours stay a string even though the dates and flags in this class are typed.
        /// </summary>
        [JsonProperty(PropertyName = "contractedHours")]
        public string ContractedHours {get;set;}


        /// <summary>
        /// Null means the member was absent or null in the payload, so treat it separately from
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved {get;set;}


        [JsonProperty(PropertyName = "reason")]
        public string Reason {get;set;}


        [JsonProperty(PropertyName = "reasonFullName")]
        public string ReasonFullName {get;set;}


        /// <summary>
        /// The DateTime Kind and any offset handling come from the serializer's date settings, not
        /// from this class. Nothing here checks that EndDateTime falls after StartDateTime.
        /// </summary>
        [JsonProperty(PropertyName = "startDateTime")]
        public DateTime? StartDateTime {get;set;}


        [JsonProperty(PropertyName = "endDateTime")]
        public DateTime? EndDateTime {get;set;}


        [JsonProperty(PropertyName = "isPartialDay")]
        public bool? IsPartialDay {get;set;}


        /// <summary>
        /// Status is free text, and the flags below are not derived from it.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status {get;set;}


        [JsonProperty(PropertyName = "affectedSincePayPeriodConfirmation")]
        public bool? AffectedSincePayPeriodConfirmation {get;set;}


        /// <summary>
        /// Like the flags in SolveZoEpisode, these are not checked against each other, so several
        /// can be true at once.
        /// </summary>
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
    }
}
