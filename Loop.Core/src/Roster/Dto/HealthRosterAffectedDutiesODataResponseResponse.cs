using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    /// <summary>
    /// HealthRosterAffectedDutiesODataResponseResponse 
    /// </summary>
    public class HealthRosterAffectedDutiesODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterAffectedDutiesODataResponseResponse
        /// </summary>
        public HealthRosterAffectedDutiesODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterAffectedDutiesODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterAffectedDutiesODataResponseResponse(CustomerResultResponseLoopAffectedDuties responseObject = default)
        {
            // Wraps the affected duties result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopAffectedDuties ResponseObject { get; set; }
    }
}
