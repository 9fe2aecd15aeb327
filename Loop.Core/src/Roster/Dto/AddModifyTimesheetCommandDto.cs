using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Request body for adding or changing a timesheet's confirmed times. Every field is nullable,
    /// so any of them may be left out of a partial request.
    /// </summary>
    public class AddModifyTimesheetCommandDto
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AddModifyTimesheetCommandDto
        /// class.
        /// </summary>
        public AddModifyTimesheetCommandDto()
        {}

        /// <summary>
        /// Initializes a new instance of the AddModifyTimesheetCommandDto
        /// class.
        /// </summary>
        /// <param name="id">The timesheet Id the comment is be related
        /// to.</param>

        /// <param name="confirmedStart">Confirmed start date/time</param>

        /// <param name="confirmedEnd">Confirmed end date/time</param>

        /// <param name="restTime">Confirmed end date/time</param>

        public AddModifyTimesheetCommandDto(string id = default(string), System.DateTime? confirmedStart = default(System.DateTime?), System.DateTime? confirmedEnd = default(System.DateTime?), int? restTime = default(int?))
        {
            // Id is a string, not a number. It is sent exactly as the caller gives it.
            Id = id;
            // Both confirmed times are nullable. Nothing here checks that the end is after the
            // start.
            ConfirmedStart = confirmedStart;
            ConfirmedEnd = confirmedEnd;
            // RestTime is an integer with no unit stated in the code. Null means the rest time was
            // not given.
            RestTime = restTime;
        }

        /// <summary>
        /// The timesheet Id the comment is be related to.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Confirmed start date/time
        /// </summary>
        [JsonProperty(PropertyName = "confirmedStart")]
        public System.DateTime? ConfirmedStart { get; set; }

        /// <summary>
        /// Confirmed end date/time
        /// </summary>
        [JsonProperty(PropertyName = "confirmedEnd")]
        public System.DateTime? ConfirmedEnd { get; set; }

        /// <summary>
        /// Confirmed end date/time
        /// </summary>
        [JsonProperty(PropertyName = "restTime")]
        public int? RestTime { get; set; }

    }
}
