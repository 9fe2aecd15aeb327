using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 form of AlsoAssigned. Every level below this uses the V1 types, so V1 and non-V1 trees
    /// cannot be mixed.
    /// </summary>
    public class AlsoAssignedAlsoAssignedV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssignedAlsoAssignedV1
        /// class.
        /// </summary>
        public AlsoAssignedAlsoAssignedV1()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssignedAlsoAssignedV1
        /// class.
        /// </summary>
        /// <param name="alsoAssignedResourceRequirementGroupings">list of
        /// other people assigned to the duty with
        /// resourceRequirementSummary.</param>

        public AlsoAssignedAlsoAssignedV1(AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1 alsoAssignedResourceRequirementGroupings = default(AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1))
        {
            // Stores the V1 groupings object as is. It is null when absent.
            AlsoAssignedResourceRequirementGroupings = alsoAssignedResourceRequirementGroupings;
        }

        /// <summary>
        /// List of other people assigned to the duty with
        /// resourceRequirementSummary list.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedResourceRequirementGroupings")]
        public AlsoAssignedResourceRequirementGroupingsAlsoAssignedResourceRequirementGroupingsV1
            AlsoAssignedResourceRequirementGroupings { get; set; }

    }
}
