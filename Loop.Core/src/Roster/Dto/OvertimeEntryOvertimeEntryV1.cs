using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Overtime entry as sent to or read from the service. Every field, including rate, duration,
    /// start and end, is a plain string, so no number, time or date parsing or checking happens
    /// here. Whatever format the service uses passes through unchanged.
    /// </summary>
    public class OvertimeEntryOvertimeEntryV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntryOvertimeEntryV1" /> class.
        /// </summary>
        public OvertimeEntryOvertimeEntryV1() { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimeEntryOvertimeEntryV1" /> class.
        /// </summary>
        /// <param name="reasonId">reasonId.</param>
        /// <param name="rateId">rateId.</param>
        /// <param name="rate">rate.</param>
        /// <param name="description">description.</param>
        /// <param name="duration">duration.</param>
        /// <param name="start">start.</param>
        /// <param name="end">end.</param>
        public OvertimeEntryOvertimeEntryV1(string reasonId = default(string), string rateId = default(string), string rate = default(string), string description = default(string), string duration = default(string), string start = default(string), string end = default(string))
        {
                // Any argument left out stays null. The JSON attributes set no null handling, so
                // under default serializer settings a null is written as "key": null rather than
                // left out.
                this.ReasonId = reasonId;
            this.RateId = rateId;
            this.Rate = rate;
            this.Description = description;
            this.Duration = duration;
                this.Start = start;
                this.End = end;
        }

        /// <summary>
        /// Gets or Sets ReasonId
        /// </summary>
        [JsonProperty(PropertyName = "reasonId")]
        public string ReasonId { get; set; }

        /// <summary>
        /// Gets or Sets RateId
        /// </summary>
        [JsonProperty(PropertyName = "rateId")]
        public string RateId { get; set; }

        /// <summary>
        /// Gets or Sets Rate
        /// </summary>
        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets Duration
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public string Start { get; set; }

        /// <summary>
        /// Gets or Sets End
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public string End { get; set; }
    }
}
