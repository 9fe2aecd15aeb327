using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One resource slot on a duty: the person assigned to it, if any, and its grade, unit, times
    /// and vacancy figures.
    /// </summary>
    public class SolveZoDutyResources
    {
        public SolveZoDutyResources()
        {
        }

        /// <summary>
        /// Every argument defaults to null; AssignedPerson can be null, for example where the slot
        /// has nobody in it.
        /// </summary>
        public SolveZoDutyResources(AssignedPerson assignedPerson = null, string resourceName = null, string grade = null, string resourceUnit = null, string activityFullName = null, string vacancies = null, string vacanciesCount = null, DateTime? startTime = null, DateTime? endTime = null, int? optional = null, int? mandatory = null, bool? hasActivityReference = null, IList<string> resourceNotices = null, string status = null)
        {
            AssignedPerson = assignedPerson;
            ResourceName = resourceName;
            Grade = grade;
            ResourceUnit = resourceUnit;
            ActivityFullName = activityFullName;
            // Vacancies and VacanciesCount are strings, so a count must be parsed before it is
            // compared or summed; a null or non-numeric value has to be handled by the caller.
            Vacancies = vacancies;
            VacanciesCount = vacanciesCount;
            StartTime = startTime;
            EndTime = endTime;
            // Optional and Mandatory are nullable ints, so a missing key gives null, which is
            // different from 0.
            Optional = optional;
            Mandatory = mandatory;
            HasActivityReference = hasActivityReference;
            // ResourceNotices may be null as well as empty.
            ResourceNotices = resourceNotices;
            // Status is the service's raw string; no set of allowed values is enforced here.
            Status = status;
        }

        /// <summary>
        /// Gets or sets assignedPerson
        /// </summary>
        [JsonProperty(PropertyName = "assignedPerson")]
        public AssignedPerson AssignedPerson { get; set; }

        /// <summary>
        /// Gets or sets resourceName
        /// </summary>
        [JsonProperty(PropertyName = "resourceName")]
        public string ResourceName { get; set; }

        /// <summary>
        /// Gets or sets grade
        /// </summary>
        [JsonProperty(PropertyName = "grade")]
        public string Grade { get; set; }

        /// <summary>
        /// Gets or sets resourceUnit
        /// </summary>
        [JsonProperty(PropertyName = "resourceUnit")]
        public string ResourceUnit { get; set; }

        /// <summary>
        /// Gets or sets activityFullName
        /// </summary>
        [JsonProperty(PropertyName = "activityFullName")]
        public string ActivityFullName { get; set; }

        /// <summary>
        /// Gets or sets vacancies
        /// </summary>
        [JsonProperty(PropertyName = "vacancies")]
        public string Vacancies { get; set; }

        /// <summary>
        /// Gets or sets vacanciesCount
        /// </summary>
        [JsonProperty(PropertyName = "vacanciesCount")]
        public string VacanciesCount { get; set; }

        /// <summary>
        /// Gets or sets startTime
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets endTime
        /// </summary>
        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Gets or sets optional
        /// </summary>
        [JsonProperty(PropertyName = "optional")]
        public int? Optional { get; set; }

        /// <summary>
        /// Gets or sets mandatory
        /// </summary>
        [JsonProperty(PropertyName = "mandatory")]
        public int? Mandatory { get; set; }

        /// <summary>
        /// Gets or sets hasActivityReference
        /// </summary>
        [JsonProperty(PropertyName = "hasActivityReference")]
        public bool? HasActivityReference { get; set; }

        /// <summary>
        /// Gets or sets resourceNotices
        /// </summary>
        [JsonProperty(PropertyName = "resourceNotices")]
        public IList<string> ResourceNotices { get; set; }

        /// <summary>
        /// Gets or sets status
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
