/*
 * Wraps a CommandResponse under the JSON key "responseObject".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BookBlockBankDutyCommandResponseResponse
    {
        public BookBlockBankDutyCommandResponseResponse()
        {
        }


        public BookBlockBankDutyCommandResponseResponse(CommandResponse responseObject = null)
        {
            ResponseObject = responseObject;
        }



        /// <summary>
        /// Null when the key is missing; success and errors are read from the CommandResponse it
        /// holds.
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
