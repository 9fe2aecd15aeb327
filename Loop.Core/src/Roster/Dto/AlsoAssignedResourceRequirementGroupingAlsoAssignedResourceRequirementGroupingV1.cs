using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 grouping. It has the same keys as the non-V1 grouping but holds the V1 persons wrapper.
    /// </summary>
    public class
        AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequireme
        /// ntGroupingV1 class.
        /// </summary>
        public
            AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequireme
        /// ntGroupingV1 class.
        /// </summary>
        /// <param name="alsoAssignedPersons">The list of also assigned
        /// people.</param>
        /// <param name="resourceRequirementSummary">The human readable summary
        /// for this resource requirement.</param>

        public AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1(AlsoAssignedPersonsAlsoAssignedPersonsV1 alsoAssignedPersons = default(AlsoAssignedPersonsAlsoAssignedPersonsV1), string resourceRequirementSummary = default(string))
        {
            // Reaching V1 people needs the same two steps, through
            // AlsoAssignedPersons.AlsoAssignedPerson.
            AlsoAssignedPersons = alsoAssignedPersons;
            // The summary is human-readable text and may be null.
            ResourceRequirementSummary = resourceRequirementSummary;
        }

        /// <summary>
        /// The list of also assigned people.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedPersons")]
        public AlsoAssignedPersonsAlsoAssignedPersonsV1
            AlsoAssignedPersons { get; set; }

        /// <summary>
        /// The human readable summary for this resource requirement.
        /// </summary>
        [JsonProperty(PropertyName = "resourceRequirementSummary")]
        public string ResourceRequirementSummary { get; set; }

    }
}
