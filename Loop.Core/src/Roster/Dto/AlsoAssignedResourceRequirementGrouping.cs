using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One resource requirement with the colleagues filling it. The summary text is for display
    /// only.
    /// </summary>
    public class AlsoAssignedResourceRequirementGrouping
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGrouping class.
        /// </summary>
        public AlsoAssignedResourceRequirementGrouping()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGrouping class.
        /// </summary>
        /// <param name="alsoAssignedPersons">The list of also assigned people
        /// to a resource requirement group.</param>
        /// <param name="resourceRequirementSummary">The human readable summary
        /// for this resource requirement.</param>

        public AlsoAssignedResourceRequirementGrouping(AlsoAssignedPersons alsoAssignedPersons = default(AlsoAssignedPersons), string resourceRequirementSummary = default(string))
        {
            // AlsoAssignedPersons is a wrapper object, so reaching the people means going one
            // level further, through AlsoAssignedPersons.AlsoAssignedPerson.
            AlsoAssignedPersons = alsoAssignedPersons;
            // The summary is free text and may be null. Nothing here builds it.
            ResourceRequirementSummary = resourceRequirementSummary;
        }

        /// <summary>
        /// The list of also assigned people to a resource requirement group.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedPersons")]
        public AlsoAssignedPersons AlsoAssignedPersons { get; set; }

        /// <summary>
        /// The human readable summary for this resource requirement.
        /// </summary>
        [JsonProperty(PropertyName = "resourceRequirementSummary")]
        public string ResourceRequirementSummary { get; set; }

    }
}
