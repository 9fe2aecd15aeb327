using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Leaves V1 variant of DutyBasics. It reads different JSON keys ("dutyConfigurationsLeavesV1",
    /// "dutyCostingLeavesV1", "dutyTimesheetLeavesV1"), so a DutyBasics payload does not fill those
    /// properties.
    /// </summary>
    public class DutyBasicsLeavesV1
    {
        /// <summary>
        /// Used by the deserializer; missing sections remain null.
        /// </summary>
        public DutyBasicsLeavesV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyBasicsLeavesV1" /> class.
        /// </summary>
        /// <param name="dutyEssentials">
        ///     dutyEssentials (optional)
        /// </param>
        /// <param name="dutyConfigurationsLeavesV1">
        ///     dutyConfigurationsLeavesV1 (optional)
        /// </param>
        /// <param name="dutyCancelInfo">
        ///     dutyCancelInfo (optional)
        /// </param>
        /// <param name="dutyCostingLeavesV1">
        ///     dutyCostingLeavesV1 (optional)
        /// </param>
        /// <param name="dutyBlockInfo">
        ///     dutyBlockInfo (optional)
        /// </param>
        /// <param name="dutyTimesheetLeavesV1">
        ///     dutyTimesheetLeavesV1 (optional)
        /// </param>
        public DutyBasicsLeavesV1(DutyEssentials dutyEssentials = default,
            DutyConfigurationsLeavesV1 dutyConfigurationsLeavesV1 = default,
            DutyCancelInfo dutyCancelInfo = default, DutyCostingLeavesV1 dutyCostingLeavesV1 = default,
            DutyBlockInfo dutyBlockInfo = default, DutyTimesheetLeavesV1 dutyTimesheetLeavesV1 = default)
        {
            DutyEssentials = dutyEssentials;
            // DutyConfigurationsLeavesV1 carries every flag as a string, unlike the bool? fields
            // of DutyConfigurations.
            DutyConfigurationsLeavesV1 = dutyConfigurationsLeavesV1;
            // Uses the DutyCancelInfo type, whereas DutyBasics uses CancelledDutyDetails for its
            // property of the same name.
            DutyCancelInfo = dutyCancelInfo;
            DutyCostingLeavesV1 = dutyCostingLeavesV1;
            // Uses DutyBlockInfo, whose block times are strings, not DutyBlockDetails.
            DutyBlockInfo = dutyBlockInfo;
            DutyTimesheetLeavesV1 = dutyTimesheetLeavesV1;
        }

        /// <summary>
        ///     Gets or Sets DutyEssentials
        /// </summary>
        [JsonProperty(PropertyName = "dutyEssentials")]
        public DutyEssentials DutyEssentials { get; set; }

        /// <summary>
        ///     Gets or Sets DutyConfigurationsLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "dutyConfigurationsLeavesV1")]
        public DutyConfigurationsLeavesV1 DutyConfigurationsLeavesV1 { get; set; }

        /// <summary>
        ///     Gets or Sets DutyCancelInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyCancelInfo")]
        public DutyCancelInfo DutyCancelInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyCostingLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "dutyCostingLeavesV1")]
        public DutyCostingLeavesV1 DutyCostingLeavesV1 { get; set; }

        /// <summary>
        ///     Gets or Sets DutyBlockInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockInfo")]
        public DutyBlockInfo DutyBlockInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyTimesheetLeavesV1
        /// </summary>
        [JsonProperty(PropertyName = "dutyTimesheetLeavesV1")]
        public DutyTimesheetLeavesV1 DutyTimesheetLeavesV1 { get; set; }
    }
}
