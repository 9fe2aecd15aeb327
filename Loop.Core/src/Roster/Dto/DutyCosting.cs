using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Costing figures kept as strings, so no numeric parsing, rounding or currency handling
    /// happens here.
    /// </summary>
    public class DutyCosting
    {
        /// <summary>
        /// Parameterless constructor for deserialization; absent costs stay null.
        /// </summary>
        public DutyCosting()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyCosting" /> class.
        /// </summary>
        /// <param name="dutyRate">
        ///     dutyRate (optional)
        /// </param>
        /// <param name="totalDutyCost">
        ///     totalDutyCost (optional)
        /// </param>
        public DutyCosting(string dutyRate = default, string totalDutyCost = default)
        {
            // The rate and the total are stored independently; nothing ties the total to the rate.
            DutyRate = dutyRate;
            TotalDutyCost = totalDutyCost;
        }

        /// <summary>
        ///     Gets or Sets DutyRate
        /// </summary>
        [JsonProperty(PropertyName = "dutyRate")]
        public string DutyRate { get; set; }

        /// <summary>
        ///     Gets or Sets TotalDutyCost
        /// </summary>
        [JsonProperty(PropertyName = "totalDutyCost")]
        public string TotalDutyCost { get; set; }
    }
}
