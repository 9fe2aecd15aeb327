/*
 * Carries one primary assignment record for JSON exchange: a shift object and its numeric id, a
 * start and end time, and person details kept as plain strings. Each property reads from and
 * writes to the camelCase key named in its attribute.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    public class DutyActivityPrimaryAssignment
    {
        public DutyActivityPrimaryAssignment()
        {
        }

        /// <summary>
        /// Each of the twelve parameters defaults to null and is stored as passed. Nothing checks
        /// that ShiftId matches Shift, or that EndTime falls after StartTime.
        /// </summary>
        public DutyActivityPrimaryAssignment(Shift shift = default, int? shiftId = default, string personName = default, string requirement = default, DateTime? startTime = default, DateTime? endTime = default, string optional = default, string personId = default, string emailAddress = default, string contactNumber = default, string externalIdentity = default, string gradeSpecificationName = default)
        {
            this.Shift = shift;
            ShiftId = shiftId;
            PersonName = personName;
            Requirement = requirement;
            StartTime = startTime;
            EndTime = endTime;
            Optional = optional;
            PersonId = personId;
            EmailAddress = emailAddress;
            ContactNumber = contactNumber;
            ExternalIdentity = externalIdentity;
            GradeSpecificationName = gradeSpecificationName;
        }

        /// <summary>
        /// Shift and ShiftId are set separately, so either one may be null while the other is set.
        /// </summary>
        [JsonProperty(PropertyName = "shift")]
        public Shift Shift { get; set; }

        [JsonProperty(PropertyName = "shiftId")]
        public int? ShiftId { get; set; }

        [JsonProperty(PropertyName = "personName")]
        public string PersonName { get; set; }

        [JsonProperty(PropertyName = "requirement")]
        public string Requirement { get; set; }

        /// <summary>
        /// Nullable, so an absent or null JSON time leaves null here rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Optional is kept as a string, not a bool, so its text is passed through exactly as
        /// received.
        /// </summary>
        [JsonProperty(PropertyName = "optional")]
        public string Optional { get; set; }

        [JsonProperty(PropertyName = "personId")]
        public string PersonId { get; set; }

        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty(PropertyName = "contactNumber")]
        public string ContactNumber { get; set; }

        [JsonProperty(PropertyName = "externalIdentity")]
        public string ExternalIdentity { get; set; }

        [JsonProperty(PropertyName = "gradeSpecificationName")]
        public string GradeSpecificationName { get; set; }
    }
}
