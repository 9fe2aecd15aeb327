namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class SolveZoRelevantReason
    {
        /// <summary>
        /// Json.NET builds instances through this constructor and then fills properties by key. A
        /// call with no arguments also binds here.
        /// </summary>
        public SolveZoRelevantReason()
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SolveZoRelevantReason"/> class.
        /// </summary>
        /// <param name="id">relevant reason identifier</param>
        /// <param name="name">relevant reason name</param>
        public SolveZoRelevantReason(string id = default(string), string name = default(string))
        {
            Id = id;
            Name = name;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
