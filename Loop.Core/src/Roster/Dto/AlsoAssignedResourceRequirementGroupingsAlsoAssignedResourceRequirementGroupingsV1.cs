using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 list of groupings. Its elements must be the V1 grouping type for the V1 tree to
    /// deserialize.
    /// </summary>
    public class
        AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequire
        /// mentGroupingsV1 class.
        /// </summary>
        public
            AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequire
        /// mentGroupingsV1 class.
        /// </summary>
        /// <param name="alsoAssignedResourceRequirementGrouping">The list of
        /// also assigned people to a resource requirement group.</param>

        public AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1(IList<AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1> alsoAssignedResourceRequirementGrouping = default(IList<AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1>))
        {
            // The list is stored by reference and is null when absent. An empty list means the key
            // was sent with no groupings.
            AlsoAssignedResourceRequirementGrouping = alsoAssignedResourceRequirementGrouping;
        }

        /// <summary>
        /// The list of also assigned people to a resource requirement group.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedResourceRequirementGrouping")]
        public IList<AlsoAssignedResourceRequirementGroupingAlsoAssignedResourceRequirementGroupingV1>
            AlsoAssignedResourceRequirementGrouping { get; set; }

    }
}
