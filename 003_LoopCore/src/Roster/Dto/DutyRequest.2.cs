using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyRequest
    {
        public DutyRequest() { }
        public DutyRequest(string id = null)
        {
            Id = id;
        }

        /// <summary>
        /// Serialised as lowercase "id", the same key DutyReference uses.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
