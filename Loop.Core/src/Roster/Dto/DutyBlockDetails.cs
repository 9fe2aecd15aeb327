using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Block details with typed times. A block start or end string that cannot be read as a date
    /// makes deserialization fail.
    /// </summary>
    public class DutyBlockDetails
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public DutyBlockDetails()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyBlockDetails" /> class.
        /// </summary>
        /// <param name="blockDutyID">
        ///     blockDutyID (optional)
        /// </param>
        /// <param name="dutyBlockStart">
        ///     dutyBlockStart (optional)
        /// </param>
        /// <param name="dutyBlockEnd">
        ///     dutyBlockEnd (optional)
        /// </param>
        /// <param name="dutyBlockReferenceNumber">
        ///     dutyBlockReferenceNumber (optional)
        /// </param>
        public DutyBlockDetails(string blockDutyID = default, DateTime? dutyBlockStart = default, DateTime? dutyBlockEnd = default,
            string dutyBlockReferenceNumber = default)
        {
            // Holds the key "blockDutyID", with a capital ID, so renaming the JSON name breaks the
            // mapping.
            BlockDutyID = blockDutyID;
            // No check keeps DutyBlockStart before DutyBlockEnd; either may be null.
            DutyBlockStart = dutyBlockStart;
            DutyBlockEnd = dutyBlockEnd;
            DutyBlockReferenceNumber = dutyBlockReferenceNumber;
        }

        /// <summary>
        ///     Gets or Sets BlockDutyID
        /// </summary>
        [JsonProperty(PropertyName = "blockDutyID")]
        public string BlockDutyID { get; set; }


        /// <summary>
        ///     Gets or Sets DutyBlockStart
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockStart")]
        public DateTime? DutyBlockStart { get; set; }


        /// <summary>
        ///     Gets or Sets DutyBlockEnd
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockEnd")]
        public DateTime? DutyBlockEnd { get; set; }

        /// <summary>
        ///     Gets or Sets DutyBlockReferenceNumber
        /// </summary>
        [JsonProperty(PropertyName = "dutyBlockReferenceNumber")]
        public string DutyBlockReferenceNumber { get; set; }
    }
}
