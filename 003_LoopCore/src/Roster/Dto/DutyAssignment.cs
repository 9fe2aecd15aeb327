using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyAssignment
    {
        public DutyAssignment()
        {
            
        }

        /// <summary>
        /// A no-argument call binds the empty constructor; Id stays null.
        /// </summary>
        public DutyAssignment(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
