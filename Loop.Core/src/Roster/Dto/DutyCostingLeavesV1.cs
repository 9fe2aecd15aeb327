using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Leaves V1 costing record with the same string fields and JSON names as DutyCosting.
    /// </summary>
    public class DutyCostingLeavesV1
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyCostingLeavesV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyCostingLeavesV1" /> class.
        /// </summary>
        /// <param name="dutyRate">
        ///     dutyRate (optional)
        /// </param>
        /// <param name="totalDutyCost">
        ///     totalDutyCost (optional)
        /// </param>
        public DutyCostingLeavesV1(string dutyRate = default, string totalDutyCost = default)
        {
            // Values are stored as raw text; null or empty are not rejected.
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
