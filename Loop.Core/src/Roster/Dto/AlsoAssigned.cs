using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Top of the "also assigned" tree. It holds groupings, each grouping holds persons, and each
    /// person is a colleague on the same duty.
    /// </summary>
    public class AlsoAssigned
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssigned class.
        /// </summary>
        public AlsoAssigned()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssigned class.
        /// </summary>
        /// <param name="alsoAssignedResourceRequirementGroupings">list of
        /// other people assigned to the duty with
        /// resourceRequirementSummary.</param>

        public AlsoAssigned(AlsoAssignedResourceRequirementGroupings alsoAssignedResourceRequirementGroupings = default(AlsoAssignedResourceRequirementGroupings))
        {
            // A single groupings object, not a list. Its inner list sits one level deeper.
            AlsoAssignedResourceRequirementGroupings = alsoAssignedResourceRequirementGroupings;
        }

        /// <summary>
        /// List of other people assigned to the duty with
        /// resourceRequirementSummary list.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedResourceRequirementGroupings")]
        public AlsoAssignedResourceRequirementGroupings
            AlsoAssignedResourceRequirementGroupings { get; set; }

    }
}
