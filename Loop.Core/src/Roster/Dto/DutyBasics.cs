using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Groups the core parts of one duty: essentials, settings, cancellation, costing, block and
    /// timesheet. Each part is optional and may be null when the server omits it.
    /// </summary>
    public class DutyBasics
    {
        /// <summary>
        /// Parameterless constructor for deserialization; any section not sent stays null.
        /// </summary>
        public DutyBasics()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyBasics" /> class.
        /// </summary>
        /// <param name="dutyEssentials">
        ///     dutyEssentials (optional)
        /// </param>
        /// <param name="dutyConfigurations">
        ///     dutyConfigurations (optional)
        /// </param>
        /// <param name="dutyCancelInfo">
        ///     dutyCancelInfo (optional)
        /// </param>
        /// <param name="dutyCosting">
        ///     dutyCosting (optional)
        /// </param>
        /// <param name="dutyBlockInfo">
        ///     dutyBlockInfo (optional)
        /// </param>
        /// <param name="dutyTimesheet">
        ///     dutyTimesheet (optional)
        /// </param>
        public DutyBasics(DutyEssentials dutyEssentials = default, DutyConfigurations dutyConfigurations = default,
            CancelledDutyDetails dutyCancelInfo = default, DutyCosting dutyCosting = default, DutyBlockDetails dutyBlockInfo = default,
            DutyTimesheet dutyTimesheet = default)
        {
            DutyEssentials = dutyEssentials;
            DutyConfigurations = dutyConfigurations;
            // The property is named DutyCancelInfo but holds a CancelledDutyDetails, not the
            // DutyCancelInfo type used by DutyBasicsLeavesV1.
            DutyCancelInfo = dutyCancelInfo;
            DutyCosting = dutyCosting;
            // Holds DutyBlockDetails, whose block times are DateTime?, unlike DutyBlockInfo, which
            // keeps them as strings.
            DutyBlockInfo = dutyBlockInfo;
            DutyTimesheet = dutyTimesheet;
        }

        /// <summary>
        ///     Gets or Sets DutyEssentials
        /// </summary>
        [JsonProperty(PropertyName = "dutyEssentials")]
        public DutyEssentials DutyEssentials { get; set; }

        /// <summary>
        ///     Gets or Sets DutyConfigurations
        /// </summary>
        [JsonProperty(PropertyName = "dutyConfigurations")]
        public DutyConfigurations DutyConfigurations { get; set; }

        /// <summary>
        ///     Gets or Sets DutyCancelInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyCancelInfo")]
        public CancelledDutyDetails DutyCancelInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyCosting
        /// </summary>
        [JsonProperty(PropertyName = "dutyCosting")]
        public DutyCosting DutyCosting { get; set; }

        /// <summary>
        ///     Gets or Sets DutyBlockInfo
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockInfo")]
        public DutyBlockDetails DutyBlockInfo { get; set; }

        /// <summary>
        ///     Gets or Sets DutyTimesheet
        /// </summary>
        [JsonProperty(PropertyName = "dutyTimesheet")]
        public DutyTimesheet DutyTimesheet { get; set; }
    }
}
