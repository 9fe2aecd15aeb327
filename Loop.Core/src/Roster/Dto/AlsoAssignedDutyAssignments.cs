using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// A flat list of the colleagues on a duty, keyed "alsoAssigned", with no grouping by resource
    /// requirement.
    /// </summary>
    public class AlsoAssignedDutyAssignments
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssignedDutyAssignments
        /// class.
        /// </summary>
        public AlsoAssignedDutyAssignments()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssignedDutyAssignments
        /// class.
        /// </summary>
        /// <param name="alsoAssigned">list of other people assigned to the
        /// duty.</param>

        public AlsoAssignedDutyAssignments(IList<AlsoAssignedPerson> alsoAssigned = default(IList<AlsoAssignedPerson>))
        {
            // The list is kept by reference. It is null when missing from the JSON.
            AlsoAssigned = alsoAssigned;
        }

        /// <summary>
        /// List of other people assigned to the duty.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssigned")]
        public IList<AlsoAssignedPerson> AlsoAssigned { get; set; }

    }
}
