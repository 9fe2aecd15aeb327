using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// HealthRosterNonEffectiveReasonsODataResponseResponse 
    /// </summary>
    public class HealthRosterNonEffectiveReasonsODataResponseResponse
    {
        /// <summary>
        /// Parameterless constructor for HealthRosterNonEffectiveReasonsODataResponseResponse
        /// </summary>
        public HealthRosterNonEffectiveReasonsODataResponseResponse()
        {
        }

        /// <summary>
        /// Constructor for HealthRosterNonEffectiveReasonsODataResponseResponse
        /// </summary>
        /// <param name="responseObject">responseObject</param>
        public HealthRosterNonEffectiveReasonsODataResponseResponse(CustomerResultResponseLoopNonEffectiveReasons responseObject = default)
        {
            // Wraps the non-effective reasons result under "responseObject"; it stays null when no
            // argument is given or the key is absent.
            this.ResponseObject = responseObject;
        }

        /// <summary>
        /// Json wrapper for ResponseObject
        /// </summary>
        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopNonEffectiveReasons ResponseObject { get; set; }
    }
}
