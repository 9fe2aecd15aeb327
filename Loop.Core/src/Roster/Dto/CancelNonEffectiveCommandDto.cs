namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// Id of the person's non effective period to cancel; set after construction, as there is no
    /// other constructor.
    /// </summary>
    public class CancelNonEffectiveCommandDto
    {
        public CancelNonEffectiveCommandDto()
        {
        }


        /// <summary>
        /// This is the Id of the person non effective period to cancel
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
