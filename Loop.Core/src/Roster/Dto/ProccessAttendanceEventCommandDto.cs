/*
 * Carries an attendance event command for Newtonsoft.Json, and wraps the CommandResponse returned
 * under the key responseObject.
 */
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class ProccessAttendanceEventCommandDto
    {
        public ProccessAttendanceEventCommandDto() { }
        /// <summary>
        /// All four values are nullable. Under Json.NET's default null handling, an unset value is
        /// written as an explicit null rather than omitted, unless the serializer settings say
        /// otherwise.
        /// </summary>
        public ProccessAttendanceEventCommandDto(DateTime? eventTime = null, int? attendanceEventTypeParameter = null, int? userId = null, bool? allowUnexpectedAttendance = null)
        {
            this.EventTime = eventTime;
            this.AttendanceEventTypeParameter = attendanceEventTypeParameter;
            this.UserId = userId;
            this.AllowUnexpectedAttendance = allowUnexpectedAttendance;
        }
        [JsonProperty(PropertyName = "eventTime")]
        public DateTime? EventTime { get; set; }
        [JsonProperty(PropertyName = "attendanceEventTypeParameter")]
        public int? AttendanceEventTypeParameter { get; set; }
        [JsonProperty(PropertyName = "userId")]
        public int? UserId { get; set; }
        /// <summary>
        /// Null, false and true serialize as three distinct values.
        /// </summary>
        [JsonProperty(PropertyName = "allowUnexpectedAttendance")]
        public bool? AllowUnexpectedAttendance { get; set; }
    }

    public class ProccessAttendanceEventCommandResponseResponse
    {
        public ProccessAttendanceEventCommandResponseResponse() { }
        public ProccessAttendanceEventCommandResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
