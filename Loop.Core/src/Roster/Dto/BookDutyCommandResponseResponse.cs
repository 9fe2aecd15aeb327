/*
 * Wraps a CommandResponse under the JSON key "responseObject".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BookDutyCommandResponseResponse
    {
        public BookDutyCommandResponseResponse()
        {
        }


        /// <summary>
        /// Stores the reference it is given, so a null argument leaves ResponseObject null.
        /// </summary>
        public BookDutyCommandResponseResponse(CommandResponse responseObject = null)
        {
            ResponseObject = responseObject;
        }



        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
