/*
 * Carries an id and a duty cancel reason, both as strings, under "id" and "dutyCancelReason".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CancelDutyAssignmentWithReasonCommandDto
    {
        public CancelDutyAssignmentWithReasonCommandDto()
        {
        }


        /// <summary>
        /// Omitted arguments stay null, and by default they are still serialized as JSON null.
        /// </summary>
        public CancelDutyAssignmentWithReasonCommandDto(string id = null, string dutyCancelReason = null)
        {
            Id = id;
            DutyCancelReason = dutyCancelReason;
        }



        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }


        [JsonProperty(PropertyName = "dutyCancelReason")]
        public string DutyCancelReason { get; set; }
    }
}
