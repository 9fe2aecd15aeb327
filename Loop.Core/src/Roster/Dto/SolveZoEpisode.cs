/*
 * Holds one absence episode that Newtonsoft.Json reads from or writes to JSON, with each property
 * bound to a camelCase member name through JsonProperty. Two nested objects carry the period and
 * the reason. Every other value (dates, day counts, work time and status flags) is kept as a
 * string and is never parsed or checked here. Callers either fill it through the optional-argument
 * constructor or let the serializer set the properties one at a time.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoEpisode
    {
        /// <summary>
        /// The serializer uses this parameterless constructor and then sets each property it finds
        /// in the JSON, so members absent from the payload stay null.
        /// </summary>
        public SolveZoEpisode() { }

        /// <summary>
        /// Every parameter defaults to null, so callers can pass only the named arguments they
        /// know. For example, new SolveZoEpisode(reasonName: r) leaves the other eighteen
        /// properties null. Values are stored exactly as given, with no trimming or validation.
        /// </summary>
        public SolveZoEpisode(PersonNonEffectivePeriod personNonEffectivePeriod = null, NonEffectiveReason nonEffectiveReason = null, string nonEffectiveState = null, string startDateInPeriod = null, string endDateInPeriod = null, string numberOfDaysInPeriod = null, string reasonName = null, string reasonFullName = null, string workTimeHours = null, string workTimeDays = null, string workTimeMinutes = null, string isFullyUnfinalised = null, string isFullyFinalised = null, string isPartFinalised = null, string isPartFinalisedPartSubmitted = null, string isFullyFinalisedPartSubmitted = null, string isFullySubmitted = null, string isUnlocked = null, string isPartialDay = null)
        {
            this.PersonNonEffectivePeriod = personNonEffectivePeriod;
            this.NonEffectiveReason = nonEffectiveReason;
            this.NonEffectiveState = nonEffectiveState;
            this.StartDateInPeriod = startDateInPeriod;
            this.EndDateInPeriod = endDateInPeriod;
            this.NumberOfDaysInPeriod = numberOfDaysInPeriod;
            this.ReasonName = reasonName;
            this.ReasonFullName = reasonFullName;
            this.WorkTimeHours = workTimeHours;
            this.WorkTimeDays = workTimeDays;
            this.WorkTimeMinutes = workTimeMinutes;
            this.IsFullyUnfinalised = isFullyUnfinalised;
            this.IsFullyFinalised = isFullyFinalised;
            this.IsPartFinalised = isPartFinalised;
            this.IsPartFinalisedPartSubmitted = isPartFinalisedPartSubmitted;
            this.IsFullyFinalisedPartSubmitted = isFullyFinalisedPartSubmitted;
            this.IsFullySubmitted = isFullySubmitted;
            this.IsUnlocked = isUnlocked;
            this.IsPartialDay = isPartialDay;
        }

        /// <summary>
        /// Null when the payload omits this member or sends null, so check it before reading nested
        /// values.
        /// </summary>
        [JsonProperty(PropertyName = "personNonEffectivePeriod")]
        public PersonNonEffectivePeriod PersonNonEffectivePeriod {get;set;}


        [JsonProperty(PropertyName = "nonEffectiveReason")]
        public NonEffectiveReason NonEffectiveReason {get;set;}


        [JsonProperty(PropertyName = "nonEffectiveState")]
        public string NonEffectiveState {get;set;}


        /// <summary>
        /// Dates stay as text in whatever format the payload used. Parse them before comparing or
        /// sorting, because string order matches date order only for some formats.
        /// </summary>
        [JsonProperty(PropertyName = "startDateInPeriod")]
        public string StartDateInPeriod {get;set;}


        [JsonProperty(PropertyName = "endDateInPeriod")]
        public string EndDateInPeriod {get;set;}


        /// <summary>
        /// A count held as text, such as "3", which is written back out as a JSON string rather
        /// than a number.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfDaysInPeriod")]
        public string NumberOfDaysInPeriod {get;set;}


        [JsonProperty(PropertyName = "reasonName")]
        public string ReasonName {get;set;}


        [JsonProperty(PropertyName = "reasonFullName")]
        public string ReasonFullName {get;set;}


        /// <summary>
        /// Hours, days and minutes are three independent strings. Nothing here keeps them
        /// consistent with one another or with the period dates.
        /// </summary>
        [JsonProperty(PropertyName = "workTimeHours")]
        public string WorkTimeHours {get;set;}


        [JsonProperty(PropertyName = "workTimeDays")]
        public string WorkTimeDays {get;set;}


        [JsonProperty(PropertyName = "workTimeMinutes")]
        public string WorkTimeMinutes {get;set;}


        /// <summary>
        /// These flags are strings rather than bools, so a test such as IsFullyFinalised == "true"
        /// depends on the exact text and casing the source sends.
        /// </summary>
        [JsonProperty(PropertyName = "isFullyUnfinalised")]
        public string IsFullyUnfinalised {get;set;}


        [JsonProperty(PropertyName = "isFullyFinalised")]
        public string IsFullyFinalised {get;set;}


        [JsonProperty(PropertyName = "isPartFinalised")]
        public string IsPartFinalised {get;set;}


        [JsonProperty(PropertyName = "isPartFinalisedPartSubmitted")]
        public string IsPartFinalisedPartSubmitted {get;set;}


        [JsonProperty(PropertyName = "isFullyFinalisedPartSubmitted")]
        public string IsFullyFinalisedPartSubmitted {get;set;}


        [JsonProperty(PropertyName = "isFullySubmitted")]
        public string IsFullySubmitted {get;set;}


        [JsonProperty(PropertyName = "isUnlocked")]
        public string IsUnlocked {get;set;}


        /// <summary>
        /// A string here, while SolveZoNonEffectiveDetails types the same JSON name as bool?, so the
        /// two classes are not interchangeable for one payload.
        /// </summary>
        [JsonProperty(PropertyName = "isPartialDay")]
        public string IsPartialDay {get;set;}
    }
}
