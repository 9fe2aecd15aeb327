using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 counterpart of SolveZoDutyResources with the same members, except that AssignedPerson uses
    /// AssignedPersonAssignedPersonV1.
    /// </summary>
    public class SolveZoDutyResourcesSolveZoDutyResourcesV1
    {
        public SolveZoDutyResourcesSolveZoDutyResourcesV1()
        {
        }

        /// <summary>
        /// Argument list and defaults mirror SolveZoDutyResources; a change to one of these types
        /// should be matched in the other so both bind the same JSON keys.
        /// </summary>
        public SolveZoDutyResourcesSolveZoDutyResourcesV1(AssignedPersonAssignedPersonV1 assignedPerson = null, string resourceName = null, string grade = null, string resourceUnit = null, string activityFullName = null, string vacancies = null, string vacanciesCount = null, DateTime? startTime = null, DateTime? endTime = null, int? optional = null, int? mandatory = null, bool? hasActivityReference = null, IList<string> resourceNotices = null, string status = null)
        {
            // The assigned person type differs from the non-V1 type, so objects of the two
            // resource shapes cannot be copied member for member without converting this value.
            AssignedPerson = assignedPerson;
            ResourceName = resourceName;
            Grade = grade;
            ResourceUnit = resourceUnit;
            ActivityFullName = activityFullName;
            // Vacancy figures arrive as strings and need parsing before arithmetic; null and
            // non-numeric text both have to be handled.
            Vacancies = vacancies;
            VacanciesCount = vacanciesCount;
            StartTime = startTime;
            EndTime = endTime;
            // Nullable ints: null means the key was absent and should not be treated as 0.
            Optional = optional;
            Mandatory = mandatory;
            HasActivityReference = hasActivityReference;
            // ResourceNotices can be null or empty; callers should check both.
            ResourceNotices = resourceNotices;
            Status = status;
        }

        /// <summary>
        /// Gets or sets assignedPerson
        /// </summary>
        [JsonProperty(PropertyName = "assignedPerson")]
        public AssignedPersonAssignedPersonV1 AssignedPerson { get; set; }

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
