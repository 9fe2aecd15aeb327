namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Same three keys and string types as SolveZoTimesheetEntry, so a payload for one deserializes
    /// into the other unchanged.
    /// </summary>
    public class SolveZoTimesheetEntrySolveZoTimesheetEntryV1
    {
        public SolveZoTimesheetEntrySolveZoTimesheetEntryV1()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTimesheetEntrySolveZoTimesheetEntryV1"/> class.
        /// </summary>
        /// <param name="postingID">position identifier</param>
        /// <param name="validDate">valid on</param>
        /// <param name="contractedHours">contractedHours</param>
        public SolveZoTimesheetEntrySolveZoTimesheetEntryV1(string postingID = default(string), string validDate = default(string), string contractedHours = default(string))
        {
            PostingID = postingID;
            ValidDate = validDate;
            ContractedHours = contractedHours;
        }

        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }
        [JsonProperty(PropertyName = "validDate")]
        public string ValidDate { get; set; }
        /// <summary>
        /// Contracted hours arrive as text, so parse them before adding or comparing.
        /// </summary>
        [JsonProperty(PropertyName = "contractedHours")]
        public string ContractedHours { get; set; }
    }
}
