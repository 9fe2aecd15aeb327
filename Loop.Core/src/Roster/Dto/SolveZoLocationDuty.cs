/*
 * Models one duty at a location for JSON exchange: when it runs, which shift and grade it needs,
 * and how it is filled. Three nested objects hold its rest periods, assignments and notices. Every
 * scalar, including the times and work time, is a string that this class neither parses nor
 * checks. Newtonsoft.Json creates it through the empty constructor and sets properties by their
 * JsonProperty names, while code can build one through the constructor, whose thirteen arguments
 * all default to null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationDuty
    {
        public SolveZoLocationDuty() { }

        /// <summary>
        /// Notices comes last even though it is a nested object like the first two parameters.
        /// Positional callers must therefore supply all twelve earlier arguments, while naming it
        /// (notices: n) avoids that.
        /// </summary>
        public SolveZoLocationDuty(RestPeriods restPeriods = null, Assignments assignments = null, string resourcingOrgUnitShortName = null, string gradeSpecificationName = null, string shiftShortName = null, string startTime = null, string endTime = null, string workTime = null, string fulfillmentTypeName = null, string fulfillmentStatusName = null, string fulfillmentCategoryName = null, string requirementTypeName = null, Notices notices = null)
        {
            this.RestPeriods = restPeriods;
            this.Assignments = assignments;
            this.ResourcingOrgUnitShortName = resourcingOrgUnitShortName;
            this.GradeSpecificationName = gradeSpecificationName;
            this.ShiftShortName = shiftShortName;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.WorkTime = workTime;
            this.FulfillmentTypeName = fulfillmentTypeName;
            this.FulfillmentStatusName = fulfillmentStatusName;
            this.FulfillmentCategoryName = fulfillmentCategoryName;
            this.RequirementTypeName = requirementTypeName;
            this.Notices = notices;
        }

        [JsonProperty(PropertyName = "restPeriods")]
        public RestPeriods RestPeriods {get;set;}


        [JsonProperty(PropertyName = "assignments")]
        public Assignments Assignments {get;set;}


        [JsonProperty(PropertyName = "resourcingOrgUnitShortName")]
        public string ResourcingOrgUnitShortName {get;set;}


        [JsonProperty(PropertyName = "gradeSpecificationName")]
        public string GradeSpecificationName {get;set;}


        [JsonProperty(PropertyName = "shiftShortName")]
        public string ShiftShortName {get;set;}


        /// <summary>
        /// Start and end are separate strings. Nothing checks that the end follows the start or
        /// that WorkTime matches the gap between them, so "09:00" to "17:00" with WorkTime "7:30"
        /// is accepted as is.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public string StartTime {get;set;}


        [JsonProperty(PropertyName = "endTime")]
        public string EndTime {get;set;}


        [JsonProperty(PropertyName = "workTime")]
        public string WorkTime {get;set;}


        /// <summary>
        /// The three fulfillment names and the requirement type are free text, with no enumeration
        /// behind them here.
        /// </summary>
        [JsonProperty(PropertyName = "fulfillmentTypeName")]
        public string FulfillmentTypeName {get;set;}


        [JsonProperty(PropertyName = "fulfillmentStatusName")]
        public string FulfillmentStatusName {get;set;}


        [JsonProperty(PropertyName = "fulfillmentCategoryName")]
        public string FulfillmentCategoryName {get;set;}


        [JsonProperty(PropertyName = "requirementTypeName")]
        public string RequirementTypeName {get;set;}


        [JsonProperty(PropertyName = "notices")]
        public Notices Notices {get;set;}
    }
}
