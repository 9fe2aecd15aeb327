#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    public partial class SolveZoAvailabilitiesOData
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAvailabilitiesOData class.
        /// </summary>
        public SolveZoAvailabilitiesOData()
        {
            // The parameterless constructor is what the serializer uses; fields absent from the
            // JSON stay null.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAvailabilitiesOData class.
        /// </summary>
        public SolveZoAvailabilitiesOData(string id = default(string), System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string type = default(string), string title = default(string), string comments = default(string), bool? canBeRemoved = default(bool?))
        {
            // This has the same shape and JSON names as
            // SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1, so the same payload can fill either
            // type.
            Id = id;
            Start = start;
            End = end;
            Type = type;
            Title = title;
            Comments = comments;
            CanBeRemoved = canBeRemoved;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Id is an opaque string with no format check here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Start and End are both nullable, and their order is not checked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Null here means the service did not say, which is different from false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved { get; set; }
    }
}
#pragma warning restore 618,612
