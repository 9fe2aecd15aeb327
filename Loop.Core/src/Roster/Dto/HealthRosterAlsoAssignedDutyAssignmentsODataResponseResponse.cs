using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse 
    /// </summary>
    public class HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse
        /// </summary>
        public HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterAlsoAssignedDutyAssignmentsODataResponseResponse(CustomerResultResponseAlsoAssignedDutyAssignments responseObject = default)
        {
            // Wraps the also-assigned duty assignments result under "responseObject"; it stays
            // null when no argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseAlsoAssignedDutyAssignments ResponseObject { get; set; }
    }
}
