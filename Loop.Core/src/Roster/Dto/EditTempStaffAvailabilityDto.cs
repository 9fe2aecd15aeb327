using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Class to store EditTempStaffAvailabilityDto
    /// </summary>
    public class EditTempStaffAvailabilityDto
    {
        /// <summary>
        /// parameterless constructor for EditTempStaffAvailabilityDto class
        /// </summary>
        public EditTempStaffAvailabilityDto()
        {
        }

        /// <summary>
        /// constructor for EditTempStaffAvailabilityDto class
        /// </summary>
        /// <param name="start"> DateTime Start </param>
        /// <param name="end"> DateTime End </param>
        /// <param name="tempStaffDefaultAvailabilityID"> Id of the default availability </param>
        /// <param name="id">Id of the editted availability</param>
        /// <param name="personID">Id of the person</param>
        /// <param name="comments">Comments regard editted availibility</param>
        public EditTempStaffAvailabilityDto(DateTime? start = null, DateTime? end = null, string tempStaffDefaultAvailabilityID = null, string id = null, string personID = null, string comments = null)
        {
            // Start and End are both optional, and this type never checks that End follows Start;
            // any ordering rule is left to the caller or the service.
            this.Start = start;
            this.End = end;
            // The default availability id and the edited availability id are passed separately, so
            // an edit can point at its default entry and at its own record at the same time.
            this.TempStaffDefaultAvailabilityID = tempStaffDefaultAvailabilityID;
            this.Id = id;
            // Identifiers are strings, so their format is passed through unchecked and null means
            // the field was not supplied.
            this.PersonID = personID;
            this.Comments = comments;
        }

        /// <summary>
        /// Json wrapper for Start
        /// </summary>
        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }

        /// <summary>
        /// Json wrapper for End
        /// </summary>
        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }

        /// <summary>
        /// Json wrapper for TempStaffDefaultAvailabilityId
        /// </summary>
        [JsonProperty(PropertyName = "tempStaffDefaultAvailabilityID")]
        public string TempStaffDefaultAvailabilityID { get; set; }

        /// <summary>
        /// Json wrapper for Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Json wrapper for PersonID
        /// </summary>
        [JsonProperty(PropertyName = "personID")]
        public string PersonID { get; set; }

        /// <summary>
        /// Json wrapper for Comments
        /// </summary>
        [JsonProperty(PropertyName = "comments")]
        public string Comments { get; set; }
    }
}
