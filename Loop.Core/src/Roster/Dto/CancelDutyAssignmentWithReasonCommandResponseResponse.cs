namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// The cancellation outcome; Ok may be null, so check Errors too.
    /// </summary>
    public class CancelDutyAssignmentWithReasonCommandResponseResponse
    {
        public CancelDutyAssignmentWithReasonCommandResponseResponse()
        {
        }


        public CancelDutyAssignmentWithReasonCommandResponseResponse(CommandResponse responseObject = null)
        {
            ResponseObject = responseObject;
        }



        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
