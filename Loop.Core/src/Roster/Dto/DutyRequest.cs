/*
 * Json.NET data classes around duty requests: a bare id reference, list wrappers for requests, a
 * set of string filters, and a details record for one request. Each class pairs an empty
 * constructor for the serializer with an all-optional one for code. Reference and string fields
 * stay null when their keys are absent. Nothing here validates or converts values, so filters and
 * ids stay as the strings the JSON carries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto
{
    public class DutyRequest
    {
        public DutyRequest() { }
        /// <summary>
        /// new DutyRequest() resolves to the parameterless constructor, not this one, because C#
        /// prefers the overload needing no default arguments. Both leave Id null.
        /// </summary>
        public DutyRequest(string id = null)
        {
            Id = id;
        }

        /// <summary>
        /// Serialised as lowercase "id", the same key EntityReference uses.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }

    public class DutyRequests
    {
        public DutyRequests() { }

        public DutyRequests(IList<LoopDutyRequest> loopDutyRequest = null)
        {
            LoopDutyRequest = loopDutyRequest;
        }

        /// <summary>
        /// The key is singular but holds the full array, and an absent key means a null list, not
        /// an empty one.
        /// </summary>
        [JsonProperty(PropertyName = "loopDutyRequest")]
        public IList<LoopDutyRequest> LoopDutyRequest { get; set; }
    }

    /// <summary>
    /// Every filter, including those ending in ID, is a string. A value passes through exactly as
    /// sent, and none is parsed here.
    /// </summary>
    public class DutyFiltersIdsDutyFiltersIdsV1
    {
        public DutyFiltersIdsDutyFiltersIdsV1() { }

        public DutyFiltersIdsDutyFiltersIdsV1(string shiftType = null, string shiftTypeFilter = null, string fulfillmentTypeFilter = null, string locationTypeIDFilter = null, string locationIDFilter = null, string gradeTypeIDFilter = null, string activityCategoryIDFilter = null, string activityBenchmarkIDFilter = null, string activityTypeIDFilter = null)
        {
            ShiftType = shiftType;
            ShiftTypeFilter = shiftTypeFilter;
            FulfillmentTypeFilter = fulfillmentTypeFilter;
            LocationTypeIDFilter = locationTypeIDFilter;
            LocationIDFilter = locationIDFilter;
            GradeTypeIDFilter = gradeTypeIDFilter;
            ActivityCategoryIDFilter = activityCategoryIDFilter;
            ActivityBenchmarkIDFilter = activityBenchmarkIDFilter;
            ActivityTypeIDFilter = activityTypeIDFilter;
        }

        /// <summary>
        /// ShiftType is a separate key from ShiftTypeFilter, and setting one does not set the
        /// other.
        /// </summary>
        [JsonProperty(PropertyName = "shiftType")]
        public string ShiftType { get; set; }

        [JsonProperty(PropertyName = "shiftTypeFilter")]
        public string ShiftTypeFilter { get; set; }

        [JsonProperty(PropertyName = "fulfillmentTypeFilter")]
        public string FulfillmentTypeFilter { get; set; }

        [JsonProperty(PropertyName = "locationTypeIDFilter")]
        public string LocationTypeIDFilter { get; set; }

        [JsonProperty(PropertyName = "locationIDFilter")]
        public string LocationIDFilter { get; set; }

        [JsonProperty(PropertyName = "gradeTypeIDFilter")]
        public string GradeTypeIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityCategoryIDFilter")]
        public string ActivityCategoryIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityBenchmarkIDFilter")]
        public string ActivityBenchmarkIDFilter { get; set; }

        [JsonProperty(PropertyName = "activityTypeIDFilter")]
        public string ActivityTypeIDFilter { get; set; }
    }

    public class DutyRequestDetails
    {
        public DutyRequestDetails() { }

        /// <summary>
        /// AssignedUnit has no parameter here and is filled only by its setter or by the
        /// "assignedUnit" key. It is distinct from AssignmentUnit despite the similar name.
        /// </summary>
        public DutyRequestDetails(string owningUnit = null, string assignmentUnit = null, int? workTime = null, int? restTime = null, IList<DutyNoteText> notes = null, LocationDetails rosterLocationDetails = null, string denialComments = null, decimal paValue = 0m)
        {
            OwningUnit = owningUnit;
            AssignmentUnit = assignmentUnit;
            WorkTime = workTime;
            RestTime = restTime;
            Notes = notes;
            RosterLocationDetails = rosterLocationDetails;
            DenialComments = denialComments;
            PAValue = paValue;
        }

        [JsonProperty(PropertyName = "owningUnit")]
        public string OwningUnit { get; set; }

        [JsonProperty(PropertyName = "assignmentUnit")]
        public string AssignmentUnit { get; set; }

        [JsonProperty(PropertyName = "assignedUnit")]
        public string AssignedUnit { get; set; }

        /// <summary>
        /// This field is nullable, so a missing key gives null rather than 0. The class does not
        /// fix the unit of the value.
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public int? WorkTime { get; set; }

        [JsonProperty(PropertyName = "restTime")]
        public int? RestTime { get; set; }

        [JsonProperty(PropertyName = "notes")]
        public IList<DutyNoteText> Notes { get; set; }

        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public LocationDetails RosterLocationDetails { get; set; }

        [JsonProperty(PropertyName = "denialComments")]
        public string DenialComments { get; set; }

        /// <summary>
        /// The key is plural ("paValues") while the property is singular and holds one decimal.
        /// Because it is non-nullable, it reads as 0 when the key is missing, and Json.NET throws
        /// on an explicit null.
        /// </summary>
        [JsonProperty(PropertyName = "paValues")]
        public decimal PAValue { get; set; }
    }

    /// <summary>
    /// Requests for one person under "solveZoDutyRequestsOData"; it is null when absent.
    /// </summary>
    public class DutyRequestsForPerson
    {
        public DutyRequestsForPerson() { }

        public DutyRequestsForPerson(IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> solveZoDutyRequestsOData = null)
        {
            SolveZoDutyRequestsOData = solveZoDutyRequestsOData;
        }

        [JsonProperty(PropertyName = "solveZoDutyRequestsOData")]
        public IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> SolveZoDutyRequestsOData { get; set; }
    }
}
