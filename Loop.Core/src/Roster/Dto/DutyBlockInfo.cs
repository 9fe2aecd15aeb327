using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Block details with the times as raw strings, so any text is accepted and no parsing is done
    /// here.
    /// </summary>
    public class DutyBlockInfo
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyBlockInfo()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyBlockInfo" /> class.
        /// </summary>
        /// <param name="dutyBlockStart">
        ///     dutyBlockStart (optional)
        /// </param>
        /// <param name="dutyBlockEnd">
        ///     dutyBlockEnd (optional)
        /// </param>
        /// <param name="dutyBlockReferenceNumber">
        ///     dutyBlockReferenceNumber (optional)
        /// </param>
        public DutyBlockInfo(string dutyBlockStart = default, string dutyBlockEnd = default,
            string dutyBlockReferenceNumber = default)
        {
            // Start and end are stored unparsed; callers must handle null, empty or malformed
            // values.
            DutyBlockStart = dutyBlockStart;
            DutyBlockEnd = dutyBlockEnd;
            DutyBlockReferenceNumber = dutyBlockReferenceNumber;
        }

        /// <summary>
        ///     Gets or Sets DutyBlockStart
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockStart")]
        public string DutyBlockStart { get; set; }

        /// <summary>
        ///     Gets or Sets DutyBlockEnd
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockEnd")]
        public string DutyBlockEnd { get; set; }

        /// <summary>
        ///     Gets or Sets DutyBlockReferenceNumber
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockReferenceNumber")]
        public string DutyBlockReferenceNumber { get; set; }
    }
}
