/*
 * Describes one activity at a location as a JSON object: a nested Dutys object plus identifying
 * and classifying names, all held as strings. Newtonsoft.Json fills it through the parameterless
 * constructor and matches members by their JsonProperty names. The nine-argument constructor lets
 * code build one directly, and any argument left out becomes null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationActivity
    {
        public SolveZoLocationActivity() { }

        public SolveZoLocationActivity(Dutys dutys = null, string activityID = null, string owningOrgUnitShortName = null, string activityName = null, string activityTypeName = null, string activityBenchmarkName = null, string activityCategoryName = null, string vacantStatus = null, string timePeriod = null)
        {
            this.Dutys = dutys;
            this.ActivityID = activityID;
            this.OwningOrgUnitShortName = owningOrgUnitShortName;
            this.ActivityName = activityName;
            this.ActivityTypeName = activityTypeName;
            this.ActivityBenchmarkName = activityBenchmarkName;
            this.ActivityCategoryName = activityCategoryName;
            this.VacantStatus = vacantStatus;
            this.TimePeriod = timePeriod;
        }

        /// <summary>
        /// Bound to the member spelled "dutys", so a payload that uses any other spelling leaves
        /// this property null.
        /// </summary>
        [JsonProperty(PropertyName = "dutys")]
        public Dutys Dutys {get;set;}


        /// <summary>
        /// The ID is text, so leading zeros or non-numeric IDs pass through a round trip unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "activityID")]
        public string ActivityID {get;set;}


        [JsonProperty(PropertyName = "owningOrgUnitShortName")]
        public string OwningOrgUnitShortName {get;set;}


        [JsonProperty(PropertyName = "activityName")]
        public string ActivityName {get;set;}


        [JsonProperty(PropertyName = "activityTypeName")]
        public string ActivityTypeName {get;set;}


        [JsonProperty(PropertyName = "activityBenchmarkName")]
        public string ActivityBenchmarkName {get;set;}


        [JsonProperty(PropertyName = "activityCategoryName")]
        public string ActivityCategoryName {get;set;}


        /// <summary>
        /// Vacant status and time period are free text, and no set of allowed values is enforced.
        /// </summary>
        [JsonProperty(PropertyName = "vacantStatus")]
        public string VacantStatus {get;set;}


        [JsonProperty(PropertyName = "timePeriod")]
        public string TimePeriod {get;set;}
    }
}
