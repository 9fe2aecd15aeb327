using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// A colleague assigned to the same duty. Every field is optional, and the times are that
    /// person's own, not the duty's.
    /// </summary>
    public class AlsoAssignedPerson
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPerson class.
        /// </summary>
        public AlsoAssignedPerson()
        {}

        /// <summary>
        /// Initializes a new instance of the AlsoAssignedPerson class.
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

        public AlsoAssignedPerson(string personId = default(string), string surname = default(string), string forename = default(string), string status = default(string), string grade = default(string), System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), string externalIdentity = default(string))
        {
            // PersonId is a string. ExternalIdentity is a separate identifier from another system
            // and should not be used in its place.
            PersonId = personId;
            Surname = surname;
            // Surname and forename are separate fields with no combined display name. Either can
            // be null.
            Forename = forename;
            // Status and grade are free strings. Nothing here checks them against a list of
            // allowed values.
            Status = status;
            Grade = grade;
            // StartTime and EndTime are nullable. Nothing here checks their order or that they
            // fall within the duty.
            StartTime = startTime;
            EndTime = endTime;
            // ExternalIdentity maps another system's person ID back to a staff ID. It may be null
            // when there is no mapping.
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
