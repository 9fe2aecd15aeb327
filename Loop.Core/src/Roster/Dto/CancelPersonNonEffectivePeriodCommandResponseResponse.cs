/*
 * Wraps a CommandResponse under the JSON key "responseObject" for a non-effective period
 * cancellation.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CancelPersonNonEffectivePeriodCommandResponseResponse
    {
        public CancelPersonNonEffectivePeriodCommandResponseResponse()
        {
        }


        /// <summary>
        /// Keeps the reference it is given, so a null argument leaves ResponseObject null.
        /// </summary>
        public CancelPersonNonEffectivePeriodCommandResponseResponse(CommandResponse responseObject = null)
        {
            ResponseObject = responseObject;
        }



        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
