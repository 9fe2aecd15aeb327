namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class SolveZoTimesheetEntrys
    {
        public SolveZoTimesheetEntrys()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoTimesheetEntrys"/> class.
        /// </summary>
        /// <param name="solveZoTimesheetEntry">solveZoTimesheetEntry</param>
        public SolveZoTimesheetEntrys(SolveZoTimesheetEntry solveZoTimesheetEntry = default(SolveZoTimesheetEntry))
        {
            SolveZoTimesheetEntry = solveZoTimesheetEntry;
        }

        /// <summary>
        /// Holds one entry, not a list. A JSON array under "solveZoTimesheetEntry" fails to
        /// deserialize into this property.
        /// </summary>
        [JsonProperty(PropertyName = "solveZoTimesheetEntry")]
        public SolveZoTimesheetEntry SolveZoTimesheetEntry { get; set; }
    }
}
