using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Request body for unavailability occurrences. Unlike the availability request it has full
    /// start and end date-times, and no valid date or default ID.
    /// </summary>
    public class AddTempStaffUnavailabilityOccurrencesDto
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffUnavailabilityOccurrencesDto class.
        /// </summary>
        public AddTempStaffUnavailabilityOccurrencesDto()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffUnavailabilityOccurrencesDto class.
        /// </summary>
        /// <param name="personID">The ID of the from whom the step is
        /// requested..</param>
        /// <param name="startDateTime">Temp Staff Unavaliability Occurrences
        /// Start Date/Time</param>
        /// <param name="endDateTime">Temp Staff Unavaliability Occurrences End
        /// Date/Time</param>
        /// <param name="comments">Temp Staff Unavaliability Occurrence
        /// comments</param>
        /// <param name="noOfOccurrences">Temp Staff Unavaliability Occurrence
        /// comments</param>

        public AddTempStaffUnavailabilityOccurrencesDto(string personID = default(string), System.DateTime? startDateTime = default(System.DateTime?), System.DateTime? endDateTime = default(System.DateTime?), string comments = default(string), int? noOfOccurrences = default(int?))
        {
            // Every field is optional. Nothing here checks that EndDateTime is after
            // StartDateTime.
            PersonID = personID;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            Comments = comments;
            // The occurrence count is nullable and has no range check.
            NoOfOccurrences = noOfOccurrences;
        }

        /// <summary>
        /// The ID of the from whom the step is requested.
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public string PersonID { get; set; }

        /// <summary>
        /// Temp Staff Unavaliability Occurrences Start Date/Time
        /// </summary>
        [JsonProperty(PropertyName = "startDateTime")]
        public System.DateTime? StartDateTime { get; set; }

        /// <summary>
        /// Temp Staff Unavaliability Occurrences End Date/Time
        /// </summary>
        [JsonProperty(PropertyName = "endDateTime")]
        public System.DateTime? EndDateTime { get; set; }

        /// <summary>
        /// Temp Staff Unavaliability Occurrence comments
        /// </summary>
        [JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Temp Staff Unavaliability Occurrence comments
        /// </summary>
        [JsonProperty(PropertyName = "noOfOccurrences")]
        public int? NoOfOccurrences { get; set; }

    }
}
