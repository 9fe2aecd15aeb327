using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterAnnualLeaveAllocationODataResponseResponse 
    /// </summary>
    public class HealthRosterAnnualLeaveAllocationODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterAnnualLeaveAllocationODataResponseResponse
        /// </summary>
        public HealthRosterAnnualLeaveAllocationODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterAnnualLeaveAllocationODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterAnnualLeaveAllocationODataResponseResponse(CustomerResultResponseLeaveCalendar responseObject = default)
        {
            // The annual leave allocation response carries a leave calendar result type; it stays
            // null unless supplied.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLeaveCalendar ResponseObject { get; set; }
    }
}
