/*
 * One activity within a roster location, carrying its duties under "dutys" plus the names of its
 * owning unit, type, benchmark and category. LocationViewRosterLocation holds a list of these, and
 * each entry's Dutys holds LocationViewDuty items.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewActivity
        {
                public LocationViewActivity()
                {
                }
                /// <summary>
                /// Every parameter defaults to null, so new LocationViewActivity() and this
                /// constructor called with no arguments give the same empty object.
                /// </summary>
                public LocationViewActivity(IList<LocationViewDuty> dutys = default(IList<LocationViewDuty>), int? activityID = default(int?), string owningOrgUnitShortName = default(string), string activityName = default(string), string activityTypeName = default(string), string activityBenchmarkName = default(string), string activityCategoryName = default(string), string vacantStatus = default(string), string timePeriod = default(string))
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
                /// The key is "dutys" as spelled; a reply whose key differs in its letters, and not
                /// just in case, leaves this list null.
                /// </summary>
                [JsonProperty(PropertyName = "dutys")]
                public IList<LocationViewDuty> Dutys {get;set;}
                /// <summary>
                /// Nullable, so an absent or null "activityID" reads as null instead of failing or
                /// becoming 0.
                /// </summary>
                [JsonProperty(PropertyName = "activityID")]
                public int? ActivityID {get;set;}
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
                /// VacantStatus and TimePeriod are kept as raw strings, and nothing here parses or
                /// checks their values.
                /// </summary>
                [JsonProperty(PropertyName = "vacantStatus")]
                public string VacantStatus {get;set;}
                [JsonProperty(PropertyName = "timePeriod")]
                public string TimePeriod {get;set;}
        }
}
