/*
 * Carries one timesheet entry as three JSON string fields. SolveZoTimesheetEntrys holds a single
 * instance of this type, and SolveZoTimesheetEntrySolveZoTimesheetEntryV1 uses the same keys.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class SolveZoTimesheetEntry
    {
        public SolveZoTimesheetEntry()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTimesheetEntry"/> class.
        /// </summary>
        /// <param name="postingID">position identifier</param>
        /// <param name="validDate">valid on</param>
        /// <param name="contractedHours">contractedHours</param>
        public SolveZoTimesheetEntry(string postingID = default(string), string validDate = default(string), string contractedHours = default(string))
        {
            PostingID = postingID;
            ValidDate = validDate;
            ContractedHours = contractedHours;
        }

        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }
        /// <summary>
        /// Every field is typed as a string, including the date and the hours, so nothing here
        /// parses, converts or range-checks these values.
        /// </summary>
        [JsonProperty(PropertyName = "validDate")]
        public string ValidDate { get; set; }
        [JsonProperty(PropertyName = "contractedHours")]
        public string ContractedHours { get; set; }
    }
}
