/*
 * Holds a temp-staff availability result with its metadata, mapped to the JSON keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseLoopTempStaffAvailabilities
    {
        /// <summary>
        /// A call of new with no arguments binds here, not to the overload below, because C#
        /// prefers the overload that fills in no defaults.
        /// </summary>
        public BaseODataResponseLoopTempStaffAvailabilities()
        {
        }


        public BaseODataResponseLoopTempStaffAvailabilities(object metadata = null, LoopTempStaffAvailabilities result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public LoopTempStaffAvailabilities Result { get; set; }
    }
}
