#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    public partial class SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1
    {
        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1 class.
        /// </summary>
        public SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1()
        {
            // Fields stay null unless set or present in the JSON.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1 class.
        /// </summary>
        public SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1(string id = default(string), System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string type = default(string), string title = default(string), string comments = default(string), bool? canBeRemoved = default(bool?))
        {
            // This is identical in fields and JSON names to SolveZoAvailabilitiesOData; a change to
            // one does not carry over to the other.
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
        /// The nullable times mean an entry can lack either bound; there is no Start-before-End
        /// check.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        /// <summary>
        /// Type is free text; no set of allowed values is enforced here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Null means the flag was absent from the JSON, which is distinct from false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved { get; set; }
    }
}
#pragma warning restore 618,612
