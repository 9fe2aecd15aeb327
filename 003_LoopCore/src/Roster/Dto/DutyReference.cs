using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyReference
    {
        public DutyReference() { }
        /// <summary>
        /// A call with no arguments binds to the parameterless constructor instead; either leaves
        /// Id null.
        /// </summary>
        public DutyReference(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
