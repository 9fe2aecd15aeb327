using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Request body for adding temp staff availability occurrences. ValidDate, Start and End are
    /// kept as separate values, and NoOfOccurrences gives the repeat count.
    /// </summary>
    public class AddTempStaffAvailabilityOccurrencesDto
    {

        
        
        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffAvailabilityOccurrencesDto class.
        /// </summary>
        public AddTempStaffAvailabilityOccurrencesDto()
        {}

        /// <summary>
        /// Initializes a new instance of the
        /// AddTempStaffAvailabilityOccurrencesDto class.
        /// </summary>
        /// <param name="personID">The ID of the from whom the step is
        /// requested..</param>
        /// <param name="validDate">Temp Staff Avaliability Occurrences
        /// validDate</param>
        /// <param name="start">Temp Staff Avaliability Occurrences start
        /// Time</param>
        /// <param name="end">Temp Staff Avaliability Occurrences end
        /// Time</param>
        /// <param name="comments">Temp Staff Avaliability Occurrence
        /// comments</param>
        /// <param name="noOfOccurrences">Temp Staff Avaliability Occurrence
        /// comments</param>
        /// <param name="tempStaffDefaultAvailabilityID">Temp Staff
        /// Avaliability ID with effective dates</param>

        public AddTempStaffAvailabilityOccurrencesDto(string personID = default(string), System.DateTime? validDate = default(System.DateTime?), System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string comments = default(string), int? noOfOccurrences = default(int?), string tempStaffDefaultAvailabilityID = default(string))
        {
            // No argument is checked here. A null person ID or null times go out as JSON nulls
            // unless the serializer settings drop nulls.
            PersonID = personID;
            ValidDate = validDate;
            Start = start;
            // Nothing here enforces End after Start or ties either of them to ValidDate.
            End = end;
            Comments = comments;
            // NoOfOccurrences is nullable, and nothing here checks whether it is zero or negative.
            NoOfOccurrences = noOfOccurrences;
            // Links the occurrences to a default availability record by its string ID.
            TempStaffDefaultAvailabilityID = tempStaffDefaultAvailabilityID;
        }

        /// <summary>
        /// The ID of the from whom the step is requested.
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public string PersonID { get; set; }

        /// <summary>
        /// Temp Staff Avaliability Occurrences validDate
        /// </summary>
        [JsonProperty(PropertyName = "validDate")]
        public System.DateTime? ValidDate { get; set; }

        /// <summary>
        /// Temp Staff Avaliability Occurrences start Time
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        /// <summary>
        /// Temp Staff Avaliability Occurrences end Time
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        /// <summary>
        /// Temp Staff Avaliability Occurrence comments
        /// </summary>
        [JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Temp Staff Avaliability Occurrence comments
        /// </summary>
        [JsonProperty(PropertyName = "noOfOccurrences")]
        public int? NoOfOccurrences { get; set; }

        /// <summary>
        /// Temp Staff Avaliability ID with effective dates
        /// </summary>
        [JsonProperty(PropertyName = "tempStaffDefaultAvailabilityID")]
        public string TempStaffDefaultAvailabilityID { get; set; }

    }
}
