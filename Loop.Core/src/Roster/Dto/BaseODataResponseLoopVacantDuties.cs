/*
 * Pairs a LoopVacantDuties result with untyped metadata under the JSON keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseLoopVacantDuties
    {
        public BaseODataResponseLoopVacantDuties()
        {
        }


        /// <summary>
        /// Both arguments default to null, so passing only result leaves Metadata null.
        /// </summary>
        public BaseODataResponseLoopVacantDuties(object metadata = null, LoopVacantDuties result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public LoopVacantDuties Result { get; set; }
    }
}
