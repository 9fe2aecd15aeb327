using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Essential duty data: summary, times and icon keys, each optional.
    /// </summary>
    public class DutyEssentials
    {
        /// <summary>
        /// Parameterless constructor for deserialization; missing parts remain null.
        /// </summary>
        public DutyEssentials()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyEssentials" /> class.
        /// </summary>
        /// <param name="dutySummary">
        ///     dutySummary (optional)
        /// </param>
        /// <param name="dutyTimes">
        ///     dutyTimes (optional)
        /// </param>
        /// <param name="dutyIconKeys">
        ///     dutyIconKeys (optional)
        /// </param>
        public DutyEssentials(DutySummary dutySummary = default, DutyTimes dutyTimes = default, DutyIconKeys dutyIconKeys = default)
        {
            // All three are stored without checks, so consumers must handle a null summary, times
            // or icon keys.
            DutySummary = dutySummary;
            DutyTimes = dutyTimes;
            DutyIconKeys = dutyIconKeys;
        }

        /// <summary>
        ///     Gets or Sets DutySummary
        /// </summary>
        [JsonProperty(PropertyName = "dutySummary")]
        public DutySummary DutySummary { get; set; }

        /// <summary>
        ///     Gets or Sets DutyTimes
        /// </summary>
        [JsonProperty(PropertyName = "dutyTimes")]
        public DutyTimes DutyTimes { get; set; }

        /// <summary>
        ///     Gets or Sets DutyIconKeys
        /// </summary>
        [JsonProperty(PropertyName = "dutyIconKeys")]
        public DutyIconKeys DutyIconKeys { get; set; }
    }
}
