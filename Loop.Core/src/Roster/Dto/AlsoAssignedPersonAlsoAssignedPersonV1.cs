using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 person with the same fields and JSON keys as AlsoAssignedPerson. It is kept as a separate
    /// type so that V1 lists stay typed.
    /// </summary>
    public class AlsoAssignedPersonAlsoAssignedPersonV1
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPersonAlsoAssignedPers
        /// onV1 class.
        /// </summary>
        public AlsoAssignedPersonAlsoAssignedPersonV1()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPersonAlsoAssignedPers
        /// onV1 class.
        /// </summary>
        /// <param name="personId">The person who is also assigned to the duty
        /// resource.</param>
        /// <param name="surname">The surname of the person who is also
        /// assigned to the duty resource.</param>
        /// <param name="forename">The forename the person who is also
        /// assigned to the duty resource.</param>
        /// <param name="status">The status of person who is also assigned to
        /// the duty resource.</param>
        /// <param name="grade">The the grade of person who is also assigned to
        /// the duty resource.</param>
        /// <param name="startTime">The start time of person who is also
        /// assigned to the duty.</param>
        /// <param name="endTime">The end time of person who is also assigned
        /// to the duty.</param>
        /// <param name="externalIdentity">Other system person Identifier.
        /// Specifically for mapping other system Identifiers back to Travel S
        /// Ys Staff Ids </param>

        public AlsoAssignedPersonAlsoAssignedPersonV1(string personId = default(string), string surname = default(string), string forename = default(string), string status = default(string), string grade = default(string), System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), string externalIdentity = default(string))
        {
            // Fields are copied one to one from the arguments, and nulls are allowed throughout.
            PersonId = personId;
            Surname = surname;
            Forename = forename;
            // Status and grade are plain strings and are not validated.
            Status = status;
            Grade = grade;
            // The start and end times are optional, and nothing here checks their order.
            StartTime = startTime;
            EndTime = endTime;
            // ExternalIdentity is another system's ID and is distinct from PersonId.
            ExternalIdentity = externalIdentity;
        }

        /// <summary>
        /// The person who is also assigned to the duty resource.
        /// </summary>
        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }

        /// <summary>
        /// The surname of the person who is also assigned to the duty resource.
        /// </summary>
        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        /// <summary>
        /// The forename the person who is also assigned to the duty resource.
        /// </summary>
        [JsonProperty(PropertyName = "forename")]
        public string Forename { get; set; }

        /// <summary>
        /// The status of person who is also assigned to the duty resource.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// The the grade of person who is also assigned to the duty resource.
        /// </summary>
        [JsonProperty(PropertyName = "grade")]
        public string Grade { get; set; }

        /// <summary>
        /// The start time of person who is also assigned to the duty.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public System.DateTime? StartTime { get; set; }

        /// <summary>
        /// The end time of person who is also assigned to the duty.
        /// </summary>
        [JsonProperty(PropertyName = "endTime")]
        public System.DateTime? EndTime { get; set; }

        /// <summary>
        /// Other system person Identifier. Specifically for mapping other
        /// system Identifiers back to Travel S Ys Staff Ids
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

    }
}
