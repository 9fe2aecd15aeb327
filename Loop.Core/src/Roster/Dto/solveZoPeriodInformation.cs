namespace Loop.Core.Roster.Dto
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Counts for the current pay period; each value is nullable, so a missing key yields null
    /// rather than zero.
    /// </summary>
    public class SolveZoPeriodInformation
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoPeriodInformation class.
        /// </summary>
        public SolveZoPeriodInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoPeriodInformation class.
        /// </summary>
        public SolveZoPeriodInformation(int? hoursLeftInPeriod = default(int?), int? assignedTime = default(int?), int? requestCount = default(int?))
        {
            HoursLeftInPeriod = hoursLeftInPeriod;
            AssignedTime = assignedTime;
            RequestCount = requestCount;
        }

        /// <summary>
        /// Whole hours only, since this is an int; a fractional value in the payload would not fit
        /// this member.
        /// </summary>
        [JsonProperty(PropertyName = "hoursLeftInPeriod")]
        public int? HoursLeftInPeriod { get; set; }

        [JsonProperty(PropertyName = "assignedTime")]
        public int? AssignedTime { get; set; }

        [JsonProperty(PropertyName = "requestCount")]
        public int? RequestCount { get; set; }

    }
}
