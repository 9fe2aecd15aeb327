using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper for the "alsoAssignedPerson" list inside one resource requirement grouping.
    /// </summary>
    public class AlsoAssignedPersons
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPersons class.
        /// </summary>
        public AlsoAssignedPersons()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPersons class.
        /// </summary>
        /// <param name="alsoAssignedPerson">The list of also assigned people
        /// to a resource requirement group.</param>

        public AlsoAssignedPersons(IList<AlsoAssignedPerson> alsoAssignedPerson = default(IList<AlsoAssignedPerson>))
        {
            // Keeps the given list reference. It is null when nothing is passed.
            AlsoAssignedPerson = alsoAssignedPerson;
        }

        /// <summary>
        /// The list of also assigned people to a resource requirement group.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedPerson")]
        public IList<AlsoAssignedPerson> AlsoAssignedPerson { get; set; }

    }
}
