/*
 * Wraps a RosterPeriodInfo result with its metadata for the JSON keys "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Newtonsoft.Json builds the object through this public parameterless constructor, then sets
    /// each property whose key is present.
    /// </summary>
    public class BaseODataResponseRosterPeriodInfo
    {
        public BaseODataResponseRosterPeriodInfo()
        {
        }


        public BaseODataResponseRosterPeriodInfo(object metadata = null, RosterPeriodInfo result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public RosterPeriodInfo Result { get; set; }
    }
}
