using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// The list of resource requirement groupings for a duty, under the key
    /// "alsoAssignedResourceRequirementGrouping".
    /// </summary>
    public class AlsoAssignedResourceRequirementGroupings
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupings class.
        /// </summary>
        public AlsoAssignedResourceRequirementGroupings()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedResourceRequirementGroupings class.
        /// </summary>
        /// <param name="alsoAssignedResourceRequirementGrouping">The list of
        /// also assigned people to a resource requirement group.</param>

        public AlsoAssignedResourceRequirementGroupings(IList<AlsoAssignedResourceRequirementGrouping> alsoAssignedResourceRequirementGrouping = default(IList<AlsoAssignedResourceRequirementGrouping>))
        {
            // Keeps the caller's list. Null here means no groupings were sent, which is not the
            // same as an empty list.
            AlsoAssignedResourceRequirementGrouping = alsoAssignedResourceRequirementGrouping;
        }

        /// <summary>
        /// The list of also assigned people to a resource requirement group.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedResourceRequirementGrouping")]
        public IList<AlsoAssignedResourceRequirementGrouping>
            AlsoAssignedResourceRequirementGrouping { get; set; }

    }
}
