using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 wrapper. Its elements are AlsoAssignedPersonAlsoAssignedPersonV1, so it only takes V1
    /// persons.
    /// </summary>
    public class AlsoAssignedPersonsAlsoAssignedPersonsV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedPersonsAlsoAssignedPersonsV1 class.
        /// </summary>
        public AlsoAssignedPersonsAlsoAssignedPersonsV1()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AlsoAssignedPersonsAlsoAssignedPersonsV1 class.
        /// </summary>
        /// <param name="alsoAssignedPerson">The list of also assigned
        /// people.</param>

        public AlsoAssignedPersonsAlsoAssignedPersonsV1(IList<AlsoAssignedPersonAlsoAssignedPersonV1> alsoAssignedPerson = default(IList<AlsoAssignedPersonAlsoAssignedPersonV1>))
        {
            // The list is stored as given and is null by default.
            AlsoAssignedPerson = alsoAssignedPerson;
        }

        /// <summary>
        /// The list of also assigned people.
        /// </summary>
        [JsonProperty(PropertyName = "alsoAssignedPerson")]
        public IList<AlsoAssignedPersonAlsoAssignedPersonV1>
            AlsoAssignedPerson { get; set; }

    }
}
