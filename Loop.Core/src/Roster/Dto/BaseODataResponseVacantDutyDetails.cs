/*
 * Holds a VacantDutyDetails result and its metadata, which Newtonsoft.Json maps to "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseVacantDutyDetails
    {
        public BaseODataResponseVacantDutyDetails()
        {
        }


        public BaseODataResponseVacantDutyDetails(object metadata = null, VacantDutyDetails result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// Null when the key is absent, so readers should check it first.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public VacantDutyDetails Result { get; set; }
    }
}
