using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Class to store EditTempStaffUnavailabilityDto
    /// </summary>
    public class EditTempStaffUnavailabilityDto
    {
        /// <summary>
        /// parameterless constructor for EditTempStaffUnavailabilityDto class
        /// </summary>
        public EditTempStaffUnavailabilityDto()
        {
        }

        /// <summary>
        /// constructor for EditTempStaffUnavailabilityDto class
        /// </summary>
        /// <param name="startDateTime"> DateTime Start </param>
        /// <param name="endDateTime"> DateTime End </param>
        /// <param name="id">Id of the editted availability</param>
        /// <param name="personID">Id of the person</param>
        /// <param name="comments">Comments regard editted availibility</param>
        public EditTempStaffUnavailabilityDto(DateTime? startDateTime = null, DateTime? endDateTime = null, string id = null, string personID = null, string comments = null)
        {
            // Unlike the availability edit, this uses "startDateTime" and "endDateTime" and has no
            // default-availability id, so the two edit shapes are not interchangeable on the wire.
            this.StartDateTime = startDateTime;
            this.EndDateTime = endDateTime;
            // Id, PersonID and Comments keep the same JSON names as in the availability edit, so
            // code reading those fields works on both types.
            this.Id = id;
            this.PersonID = personID;
            this.Comments = comments;
        }

        /// <summary>
        /// Json wrapper for StartDateTime
        /// </summary>
        [JsonProperty(PropertyName = "startDateTime")]
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        /// Json wrapper for EndDateTime
        /// </summary>
        [JsonProperty(PropertyName = "endDateTime")]
        public DateTime? EndDateTime { get; set; }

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
